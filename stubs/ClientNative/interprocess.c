/*
 * Stands in for what user32 gives two programs of one desktop to find and message each other's windows: the search
 * for a top-level window by its title (FindWindowEx), the process that owns a window (GetWindowThreadProcessId) and
 * a WM_COPYDATA block sent to a window of another program (SendMessage), as the client (Business/Logon/MvpLogin.cs,
 * Business/RaldeRiaAssistant/RaldeRiaManage.cs) and the desktop assistant (frmMain) use them to hand each other
 * the imppralderia: data. Built into libclientnative.so (the client) and libralderianative.so (the assistant); each
 * maps the user32 names to these functions.
 *
 * Under Mono a window handle is an X window id. The window search walks the X root's children and answers, for the
 * first whose title (_NET_WM_NAME, else WM_NAME) equals the one asked, the handle its program knows it by (Mono's
 * client window, the one child of the titled frame). The owner of a window is asked of the X server (its X-Resource
 * extension, through libxcb). WM_COPYDATA goes as Windows hands it on: the block is copied into the receiving program,
 * which gets the message on the window's own thread (Control.Invoke of Mono's NativeWindow.WndProc, reached with the
 * Mono embedding API), and the sender waits for the answer. Each program listens on an abstract Unix socket named
 * after its process id for that; while a sender waits, a message its receiver sends back to it comes over the same
 * connection and is handled on the waiting thread, as Windows does with a message sent back during SendMessage (two
 * programs that each start sending to the other at the same moment wait for each other). X and xcb are opened at run
 * time, so building needs gcc only.
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <pthread.h>
#include <stddef.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/socket.h>
#include <sys/uio.h>
#include <sys/un.h>
#include <unistd.h>

#define HIDDEN __attribute__((visibility("hidden")))
#define WM_COPYDATA 0x004A

typedef unsigned long Window, Atom;
typedef void Display;

static pthread_mutex_t x_lock = PTHREAD_MUTEX_INITIALIZER;

/* ---------------- the window search (X11) ---------------- */

static Display *(*XOpenDisplay)(const char *);
static Window (*XDefaultRootWindow)(Display *);
static int (*XQueryTree)(Display *, Window, Window *, Window *, Window **, unsigned int *);
static int (*XFetchName)(Display *, Window, char **);
static Atom (*XInternAtom)(Display *, const char *, int);
static int (*XGetWindowProperty)(Display *, Window, Atom, long, long, int, Atom, Atom *, int *, unsigned long *,
                                 unsigned long *, unsigned char **);
static int (*XFree)(void *);
static Display *display;

static int open_display(void)
{
    void *lib;
    if (display)
        return 1;
    lib = dlopen("libX11.so.6", RTLD_NOW | RTLD_GLOBAL);
    if (!lib)
        return 0;
#define LOAD(name) *(void **)&name = dlsym(lib, #name)
    LOAD(XOpenDisplay); LOAD(XDefaultRootWindow); LOAD(XQueryTree); LOAD(XFetchName); LOAD(XInternAtom);
    LOAD(XGetWindowProperty); LOAD(XFree);
#undef LOAD
    if (!XOpenDisplay || !XFree)
        return 0;
    display = XOpenDisplay(NULL);
    return display != NULL;
}

/* the window's title, UTF-8 (to be freed with XFree), or NULL */
static char *title_of(Window w)
{
    Atom type = 0;
    int format = 0;
    unsigned long count = 0, after = 0;
    unsigned char *data = NULL;
    char *name = NULL;
    if (XGetWindowProperty(display, w, XInternAtom(display, "_NET_WM_NAME", 0), 0, 1024, 0,
                           XInternAtom(display, "UTF8_STRING", 0), &type, &format, &count, &after, &data) == 0 && data)
    {
        if (count > 0)
            return (char *)data;
        XFree(data);
    }
    return XFetchName(display, w, &name) && name ? name : NULL;
}

/* the one child of a frame (Mono's client window), else the window itself */
static Window handle_of(Window w)
{
    Window root = 0, parent = 0, *children = NULL, handle = w;
    unsigned int count = 0;
    if (XQueryTree(display, w, &root, &parent, &children, &count) && count == 1)
        handle = children[0];
    if (children)
        XFree(children);
    return handle;
}

/* the child of `parent` that holds the handle `w` (w itself, or its frame) */
static Window frame_of(Window w, Window parent)
{
    Window root = 0, up = 0, *children = NULL;
    unsigned int count = 0;
    if (XQueryTree(display, w, &root, &up, &children, &count) && up != parent && up != 0)
        w = up;
    if (children)
        XFree(children);
    return w;
}

HIDDEN void *interprocess_find_window(void *hwndParent, void *hwndChildAfter, const char *lpszWindow)
{
    Window root = 0, parent = 0, *children = NULL, found = 0, top;
    unsigned int count = 0, i = 0;
    pthread_mutex_lock(&x_lock);
    if (open_display())
    {
        top = hwndParent ? (Window)(uintptr_t)hwndParent : XDefaultRootWindow(display);
        if (XQueryTree(display, top, &root, &parent, &children, &count))
        {
            if (hwndChildAfter)
            {
                Window after = frame_of((Window)(uintptr_t)hwndChildAfter, top);
                while (i < count && children[i] != after)
                    i++;
                i++;
            }
            for (; i < count && !found; i++)
            {
                char *title = lpszWindow ? title_of(children[i]) : NULL;
                if (!lpszWindow || (title && strcmp(title, lpszWindow) == 0))
                    found = handle_of(children[i]);
                if (title)
                    XFree(title);
            }
        }
        if (children)
            XFree(children);
    }
    pthread_mutex_unlock(&x_lock);
    return (void *)(uintptr_t)found;
}

/* ---------------- the owner of a window (X-Resource, through xcb) ---------------- */

typedef struct { size_t count; void *ext; uint8_t opcode; uint8_t isvoid; } xcb_protocol_request_t;
typedef struct { uint8_t response_type, pad0; uint16_t sequence; uint32_t length; uint8_t present, major_opcode,
                 first_event, first_error; } xcb_query_extension_reply_t;

static void *xcb;
static uint8_t xres_opcode;
static unsigned int (*xcb_send_request)(void *, int, struct iovec *, const xcb_protocol_request_t *);
static void *(*xcb_wait_for_reply)(void *, unsigned int, void **);

static int open_xres(void)
{
    void *lib;
    void *(*connect)(const char *, int *);
    int (*has_error)(void *);
    unsigned int (*query_extension)(void *, uint16_t, const char *);
    xcb_query_extension_reply_t *(*query_extension_reply)(void *, unsigned int, void **);
    xcb_query_extension_reply_t *reply;
    if (xcb)
        return xres_opcode != 0;
    lib = dlopen("libxcb.so.1", RTLD_NOW);
    if (!lib)
        return 0;
    connect = dlsym(lib, "xcb_connect");
    has_error = dlsym(lib, "xcb_connection_has_error");
    query_extension = dlsym(lib, "xcb_query_extension");
    query_extension_reply = dlsym(lib, "xcb_query_extension_reply");
    *(void **)&xcb_send_request = dlsym(lib, "xcb_send_request");
    *(void **)&xcb_wait_for_reply = dlsym(lib, "xcb_wait_for_reply");
    if (!connect || !has_error || !query_extension || !query_extension_reply || !xcb_send_request || !xcb_wait_for_reply)
        return 0;
    xcb = connect(NULL, NULL);
    if (has_error(xcb))
        return 0;
    reply = query_extension_reply(xcb, query_extension(xcb, 10, "X-Resource"), NULL);
    if (reply && reply->present)
        xres_opcode = reply->major_opcode;
    free(reply);
    return xres_opcode != 0;
}

/* the process id of the program that made the window, 0 if none is known */
HIDDEN int interprocess_window_pid(intptr_t hwnd)
{
    /* XResQueryClientIds (minor 4): one client spec, the window, asking for its process id (XRES_CLIENT_ID_PID_MASK) */
    uint32_t request[4] = { 4 << 8, 1, (uint32_t)hwnd, 2 };
    struct iovec parts[3];
    xcb_protocol_request_t protocol = { 1, NULL, 0, 0 };
    uint8_t *reply, *id;
    void *error = NULL;
    uint32_t n, ids, length;
    int pid = 0;
    pthread_mutex_lock(&x_lock);
    if (hwnd && open_xres())
    {
        protocol.opcode = xres_opcode;
        parts[2].iov_base = request; /* xcb may use the two parts before the request */
        parts[2].iov_len = sizeof request;
        reply = xcb_wait_for_reply(xcb, xcb_send_request(xcb, 1, &parts[2], &protocol), &error);
        if (reply)
        {
            /* reply: 32 bytes (num_ids at 8), then per id: client, mask, length in bytes, the value */
            memcpy(&ids, reply + 8, 4);
            id = reply + 32;
            for (n = 0; n < ids; n++)
            {
                memcpy(&length, id + 8, 4);
                if (((uint32_t *)id)[1] == 2 && length == 4)
                    memcpy(&pid, id + 12, 4);
                id += 12 + length;
            }
            free(reply);
        }
        free(error);
    }
    pthread_mutex_unlock(&x_lock);
    return pid;
}

/* ---------------- WM_COPYDATA between programs ---------------- */

typedef struct { intptr_t dwData; int32_t cbData; void *lpData; } COPYDATASTRUCT;

/* one message on the connection: a block to deliver (kind 1, its cbData bytes follow) or the answer to one (kind 2) */
typedef struct { int32_t kind, cbData; int64_t hwnd, wParam, dwData, result; } packet;

/* the connection of the message this program is handling now, and the process that sent it */
static int serving_fd = -1, serving_pid;

/*
 * The window's handler in this program, on the window's own thread, waited for (Windows' SendMessage): Mono's own
 * XplatUI.SendMessage does not wait when it is called from another thread, so this calls what it calls there,
 * NativeWindow.WndProc(hwnd, msg, wParam, lParam), through Control.Invoke of the window.
 */
static intptr_t deliver(intptr_t hwnd, int msg, intptr_t wParam, intptr_t lParam)
{
#define MONO(name, ...) void *(*name)(__VA_ARGS__) = dlsym(RTLD_DEFAULT, "mono_" #name)
    MONO(threads_enter_gc_unsafe_region, void **);
    MONO(threads_exit_gc_unsafe_region, void *, void **);
    MONO(domain_get, void);
    MONO(get_corlib, void);
    MONO(get_object_class, void);
    MONO(get_intptr_class, void);
    MONO(image_loaded, const char *);
    MONO(class_from_name, void *, const char *, const char *);
    MONO(class_get_method_from_name, void *, const char *, int);
    MONO(class_get_type, void *);
    MONO(type_get_object, void *, void *);
    MONO(method_get_object, void *, void *, void *);
    MONO(runtime_invoke, void *, void *, void **, void **);
    MONO(value_box, void *, void *, void *);
    MONO(array_new, void *, void *, uintptr_t);
    MONO(array_addr_with_size, void *, int, uintptr_t);
    MONO(gc_wbarrier_set_arrayref, void *, void *, void *);
    MONO(object_unbox, void *);
#undef MONO
    void *stackdata, *cookie, *domain, *forms, *control_class, *control, *delegate, *array, *answer = 0, *exc = 0;
    void *args[2], *values[4];
    intptr_t result = 0;
    int i;
    if (!threads_enter_gc_unsafe_region || !threads_exit_gc_unsafe_region || !object_unbox)
        return 0;
    cookie = threads_enter_gc_unsafe_region(&stackdata);
    domain = domain_get();
    forms = image_loaded("System.Windows.Forms");
    control_class = forms ? class_from_name(forms, "System.Windows.Forms", "Control") : 0;
    args[0] = &hwnd;
    control = control_class ? runtime_invoke(class_get_method_from_name(control_class, "FromHandle", 1), 0, args, &exc) : 0;
    if (control && !exc)
    {
        args[0] = type_get_object(domain, class_get_type(class_from_name(forms, "System.Windows.Forms",
                                                                         "XplatUIDriver/WndProc")));
        args[1] = method_get_object(domain, class_get_method_from_name(class_from_name(forms, "System.Windows.Forms",
                                                                                       "NativeWindow"), "WndProc", 4), 0);
        delegate = runtime_invoke(class_get_method_from_name(class_from_name(get_corlib(), "System", "Delegate"),
                                                             "CreateDelegate", 2), 0, args, &exc);
        values[0] = value_box(domain, get_intptr_class(), &hwnd);
        values[1] = value_box(domain, class_from_name(forms, "System.Windows.Forms", "Msg"), &msg);
        values[2] = value_box(domain, get_intptr_class(), &wParam);
        values[3] = value_box(domain, get_intptr_class(), &lParam);
        array = array_new(domain, get_object_class(), 4);
        for (i = 0; i < 4; i++)
            gc_wbarrier_set_arrayref(array, array_addr_with_size(array, sizeof(void *), i), values[i]);
        args[0] = delegate;
        args[1] = array;
        if (delegate && !exc)
            answer = runtime_invoke(class_get_method_from_name(control_class, "Invoke", 2), control, args, &exc);
        if (answer && !exc)
            result = *(intptr_t *)object_unbox(answer);
    }
    threads_exit_gc_unsafe_region(cookie, &stackdata);
    return result;
}

static int transfer(int fd, void *buffer, size_t size, int writing)
{
    size_t done = 0;
    ssize_t n;
    while (done < size)
    {
        n = writing ? write(fd, (char *)buffer + done, size - done) : read(fd, (char *)buffer + done, size - done);
        if (n <= 0)
            return 0;
        done += n;
    }
    return 1;
}

/* delivers the block announced by `p` (read from fd) here and answers the sender `peer` on fd */
static void serve(int fd, int peer, packet *p)
{
    COPYDATASTRUCT cds = { (intptr_t)p->dwData, p->cbData, malloc(p->cbData > 0 ? p->cbData : 1) };
    int outer_fd = serving_fd, outer_pid = serving_pid;
    packet answer = { 2, 0, p->hwnd, 0, 0, 0 };
    if (cds.cbData >= 0 && transfer(fd, cds.lpData, cds.cbData, 0))
    {
        serving_fd = fd;
        serving_pid = peer;
        answer.result = deliver((intptr_t)p->hwnd, WM_COPYDATA, (intptr_t)p->wParam, (intptr_t)&cds);
        serving_fd = outer_fd;
        serving_pid = outer_pid;
    }
    free(cds.lpData);
    transfer(fd, &answer, sizeof answer, 1);
}

static void socket_name(struct sockaddr_un *address, socklen_t *length, int pid)
{
    memset(address, 0, sizeof *address);
    address->sun_family = AF_UNIX;
    /* abstract name (leading NUL): nothing on disk */
    *length = offsetof(struct sockaddr_un, sun_path) + 1 +
              snprintf(address->sun_path + 1, sizeof address->sun_path - 1, "user32-standin-%d", pid);
}

/* SendMessage(hwnd, WM_COPYDATA, wParam, cds): answers what the receiving window's handler returned, 0 if none got it */
HIDDEN intptr_t interprocess_send_copydata(intptr_t hwnd, intptr_t wParam, const COPYDATASTRUCT *cds)
{
    struct sockaddr_un address;
    socklen_t length;
    packet p = { 1, cds ? cds->cbData : 0, hwnd, wParam, cds ? cds->dwData : 0, 0 }, q;
    int pid = interprocess_window_pid(hwnd), fd, own;
    intptr_t result = 0;
    if (pid <= 0 || !cds)
        return 0;
    if (pid == getpid())
        return deliver(hwnd, WM_COPYDATA, wParam, (intptr_t)cds);
    own = !(serving_fd >= 0 && serving_pid == pid);
    fd = own ? socket(AF_UNIX, SOCK_STREAM | SOCK_CLOEXEC, 0) : serving_fd;
    if (fd < 0)
        return 0;
    socket_name(&address, &length, pid);
    if ((!own || connect(fd, (struct sockaddr *)&address, length) == 0) && transfer(fd, &p, sizeof p, 1) &&
        transfer(fd, cds->lpData, cds->cbData, 1))
        while (transfer(fd, &q, sizeof q, 0))
        {
            if (q.kind == 2)
            {
                result = (intptr_t)q.result;
                break;
            }
            serve(fd, pid, &q); /* the receiver sends back to this program before it answers */
        }
    if (own)
        close(fd);
    return result;
}

/*
 * each program's listener: one connection at a time, each bringing one block for one of its windows. From its first
 * connection on, the thread stays known to Mono, in a GC-safe region except while it hands a block on (deliver).
 */
static void *listen_for_copydata(void *unused)
{
    void *(*root_domain)(void) = dlsym(RTLD_DEFAULT, "mono_get_root_domain");
    void *(*thread_attach)(void *) = dlsym(RTLD_DEFAULT, "mono_thread_attach");
    void *(*enter_gc_safe)(void **) = dlsym(RTLD_DEFAULT, "mono_threads_enter_gc_safe_region");
    struct sockaddr_un address;
    socklen_t length;
    struct ucred peer;
    socklen_t peer_length;
    packet p;
    int server = socket(AF_UNIX, SOCK_STREAM | SOCK_CLOEXEC, 0), fd;
    void *stackdata, *attached = NULL;
    (void)unused;
    socket_name(&address, &length, getpid());
    if (server < 0 || bind(server, (struct sockaddr *)&address, length) != 0 || listen(server, 4) != 0 ||
        !root_domain || !thread_attach || !enter_gc_safe)
        return NULL;
    while ((fd = accept4(server, NULL, NULL, SOCK_CLOEXEC)) >= 0)
    {
        if (!attached && (attached = thread_attach(root_domain())) != NULL)
            enter_gc_safe(&stackdata);
        peer_length = sizeof peer;
        if (attached && getsockopt(fd, SOL_SOCKET, SO_PEERCRED, &peer, &peer_length) == 0 &&
            transfer(fd, &p, sizeof p, 0) && p.kind == 1)
            serve(fd, peer.pid, &p);
        close(fd);
    }
    return NULL;
}

__attribute__((constructor)) static void start_listener(void)
{
    pthread_t thread;
    if (pthread_create(&thread, NULL, listen_for_copydata, NULL) == 0)
        pthread_detach(thread);
}

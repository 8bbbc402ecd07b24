/*
 * Stands in for the Windows functions that the client's start-up shell (log-in window, main window, user status,
 * tray notification, hot keys) calls: user32's SetWindowLong, GetWindowLong and FindWindowEx (Business/Logon/Native.cs:
 * the main window's flag and the search for another client window or the desktop assistant's), SendMessage and
 * GetWindowThreadProcessId (Business/RaldeRiaAssistant/RaldeRiaManage.cs), GetLastInputInfo (UserStatusManager: idle
 * time for automatic away), RegisterHotKey and UnregisterHotKey (utils/HotkeyHelper.cs), DestroyIcon (control/MessageNotify.cs),
 * SetForegroundWindow (Business/Logon/MvpLogin.cs), kernel32's GlobalAddAtom and GlobalDeleteAtom (hot key ids), and
 * gdi32's GetDeviceCaps (Core/Plugins/Manager/UCAppPanel.cs: the screen's logical DPI, the standard 96 here),
 * user32's ShowWindow of the message pop-up (Business/MessageAlert/FrmNotify.cs), and shell32's SHGetFileInfo
 * (utils/SystemIcon.cs: a file type's icon, a plain page here).
 * Mapped function by function with Mono's dllmap (dllentry) in the client's config.
 *
 * GetLastInputInfo reports the time of the last keyboard or mouse input on the X display, from the MIT screen-saver
 * extension (libXss, opened at run time: building needs gcc only), as a tick count on the clock of Mono's
 * Environment.TickCount (CLOCK_MONOTONIC_COARSE in milliseconds). Window longs are kept per window handle in this process.
 * FindWindowEx, GetWindowThreadProcessId and SendMessage of WM_COPYDATA (the client and the desktop assistant finding
 * and messaging each other) are those of interprocess.c, built into this library; any other SendMessage goes on to the
 * VNC stand-in (libvncstandin.so beside this library), to which user32's SendMessage was mapped before.
 * RegisterHotKey grabs the key with its modifiers on the root window of the X display (on a connection of its own, with
 * Caps Lock and Num Lock (Mod2, as X's usual keymap has it) on or off); a press is posted to the registering window as
 * WM_HOTKEY with the registered id, as Windows posts it: an X ClientMessage of Mono's posted-message atom
 * (_SWF_PostMessageAtom) sent to the window, which Mono's X11 driver hands on as the message, through the application's
 * message filters, on the window's thread. A combination already registered is refused (0), as is one that another X
 * client has grabbed; UnregisterHotKey releases the grab.
 * The rest are plain: an icon handle made by Icon.FromHandle needs no freeing; an atom is a number taken from a counter.
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <poll.h>
#include <pthread.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>

#define WM_COPYDATA 0x004A

/* interprocess.c */
void *interprocess_find_window(void *hwndParent, void *hwndChildAfter, const char *lpszWindow);
int interprocess_window_pid(intptr_t hwnd);
intptr_t interprocess_send_copydata(intptr_t hwnd, intptr_t wParam, const void *cds);

typedef struct { uint32_t cbSize; uint32_t dwTime; } LASTINPUTINFO;

typedef struct
{
    unsigned long window;
    int state, kind;
    unsigned long til_or_since, idle, eventMask;
} XScreenSaverInfo;

static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;

/* ---------------- window longs ---------------- */

#define MAX_LONGS 256
static struct { intptr_t hwnd; int index; int value; } longs[MAX_LONGS];
static int long_count;

intptr_t SetWindowLong(intptr_t hwnd, int index, int value)
{
    int old = 0;
    int i;
    pthread_mutex_lock(&lock);
    for (i = 0; i < long_count; i++)
        if (longs[i].hwnd == hwnd && longs[i].index == index)
            break;
    if (i < long_count)
        old = longs[i].value;
    else if (long_count < MAX_LONGS)
        i = long_count++;
    else
        i = -1;
    if (i >= 0)
    {
        longs[i].hwnd = hwnd;
        longs[i].index = index;
        longs[i].value = value;
    }
    pthread_mutex_unlock(&lock);
    return old;
}

int GetWindowLong(intptr_t hwnd, int index)
{
    int value = 0, i;
    pthread_mutex_lock(&lock);
    for (i = 0; i < long_count; i++)
        if (longs[i].hwnd == hwnd && longs[i].index == index)
            value = longs[i].value;
    pthread_mutex_unlock(&lock);
    return value;
}

/* ---------------- the windows of other programs (interprocess.c) ---------------- */

void *FindWindowEx(void *parent, void *after, const char *className, const char *windowName)
{
    (void)className;
    return interprocess_find_window(parent, after, windowName);
}

uint32_t GetWindowThreadProcessId(intptr_t hwnd, uint32_t *processId)
{
    int pid = interprocess_window_pid(hwnd);
    if (processId)
        *processId = pid;
    return pid; /* a program's window thread is its main thread, whose id is the process id */
}

/* WM_COPYDATA goes to interprocess.c; any other message to the VNC stand-in beside this library, as before */
intptr_t SendMessage(intptr_t hwnd, int msg, intptr_t wParam, intptr_t lParam)
{
    static intptr_t (*vnc_send)(intptr_t, int, intptr_t, intptr_t);
    Dl_info self;
    char path[4096], *slash;
    if (msg == WM_COPYDATA)
        return interprocess_send_copydata(hwnd, wParam, (const void *)lParam);
    if (!vnc_send && dladdr((void *)SendMessage, &self) && self.dli_fname &&
        snprintf(path, sizeof path, "%s", self.dli_fname) < (int)sizeof path && (slash = strrchr(path, '/')) != 0)
    {
        snprintf(slash + 1, sizeof path - (slash + 1 - path), "libvncstandin.so");
        *(void **)&vnc_send = dlsym(dlopen(path, RTLD_NOW), "SendMessage");
    }
    return vnc_send ? vnc_send(hwnd, msg, wParam, lParam) : 0;
}

/* ---------------- idle time ---------------- */

static void *display;
static void *(*XOpenDisplay)(const char *);
static unsigned long (*XDefaultRootWindow)(void *);
static XScreenSaverInfo *(*XScreenSaverAllocInfo)(void);
static int (*XScreenSaverQueryInfo)(void *, unsigned long, XScreenSaverInfo *);
static int (*XFree)(void *);

static int open_screensaver(void)
{
    void *x11, *xss;
    if (display)
        return 1;
    x11 = dlopen("libX11.so.6", RTLD_NOW | RTLD_GLOBAL);
    xss = dlopen("libXss.so.1", RTLD_NOW);
    if (!x11 || !xss)
        return 0;
    XOpenDisplay = dlsym(x11, "XOpenDisplay");
    XDefaultRootWindow = dlsym(x11, "XDefaultRootWindow");
    XFree = dlsym(x11, "XFree");
    XScreenSaverAllocInfo = dlsym(xss, "XScreenSaverAllocInfo");
    XScreenSaverQueryInfo = dlsym(xss, "XScreenSaverQueryInfo");
    if (!XOpenDisplay || !XDefaultRootWindow || !XFree || !XScreenSaverAllocInfo || !XScreenSaverQueryInfo)
        return 0;
    display = XOpenDisplay(getenv("DISPLAY"));
    return display != 0;
}

#define LAST_INPUT_JITTER 50u
static uint32_t last_input;
static int last_input_known;

int GetLastInputInfo(LASTINPUTINFO *info)
{
    struct timespec now;
    XScreenSaverInfo *ss;
    int ok = 0;
    if (!info || info->cbSize != sizeof(LASTINPUTINFO))
        return 0;
    pthread_mutex_lock(&lock);
    if (open_screensaver() && (ss = XScreenSaverAllocInfo()) != 0)
    {
        if (XScreenSaverQueryInfo(display, XDefaultRootWindow(display), ss))
        {
            uint32_t last;
            clock_gettime(CLOCK_MONOTONIC_COARSE, &now);
            last = (uint32_t)((uint64_t)now.tv_sec * 1000 + now.tv_nsec / 1000000 - ss->idle);
            /* The X server's idle time and this clock are read at different moments, so the same last input comes out a
               millisecond or two apart from call to call; the caller takes any later time for new input (and would undo
               an automatic away). A time within LAST_INPUT_JITTER of the one reported before is that one. */
            if (last_input_known && (uint32_t)(last - last_input) + LAST_INPUT_JITTER <= 2 * LAST_INPUT_JITTER)
                last = last_input;
            last_input = last;
            last_input_known = 1;
            info->dwTime = last;
            ok = 1;
        }
        XFree(ss);
    }
    pthread_mutex_unlock(&lock);
    return ok;
}

/* ---------------- hot keys ---------------- */

#define WM_HOTKEY 0x0312
#define KEY_PRESS 2
#define CLIENT_MESSAGE 33
#define LOCK_MASK 0x02
#define NUM_LOCK_MASK 0x10 /* Mod2 */

typedef struct
{
    int type;
    unsigned long serial;
    int send_event;
    void *display;
    unsigned long window, root, subwindow, time;
    int x, y, x_root, y_root;
    unsigned int state, keycode;
    int same_screen;
} XKeyEvent;

typedef struct
{
    int type;
    unsigned long serial;
    int send_event;
    void *display;
    unsigned long window, message_type;
    int format;
    long l[5];
} XClientMessageEvent;

typedef union { int type; XKeyEvent key; XClientMessageEvent client; long pad[24]; } XEvent;

typedef struct
{
    int type;
    void *display;
    unsigned long resourceid, serial;
    unsigned char error_code, request_code, minor_code;
} XErrorEvent;

#define MAX_HOTKEYS 64
static struct { intptr_t hwnd; uint32_t id, modifiers, vk; int keycode; unsigned int state; } hotkeys[MAX_HOTKEYS];
static int hotkey_count;
static void *hotkey_display;
static unsigned long hotkey_root, post_atom;
static int hotkey_refused;
static unsigned long (*XInternAtom)(void *, const char *, int);
static unsigned char (*XKeysymToKeycode)(void *, unsigned long);
static int (*XGrabKey)(void *, int, unsigned int, unsigned long, int, int, int);
static int (*XUngrabKey)(void *, int, unsigned int, unsigned long);
static int (*XUngrabKeyboard)(void *, unsigned long);
static int (*XSync)(void *, int);
static int (*XPending)(void *);
static int (*XNextEvent)(void *, XEvent *);
static int (*XSendEvent)(void *, unsigned long, int, long, XEvent *);
static int (*XFlush)(void *);
static int (*XConnectionNumber)(void *);
static int (*(*XSetErrorHandler)(int (*)(void *, XErrorEvent *)))(void *, XErrorEvent *);
static int (*previous_error_handler)(void *, XErrorEvent *);

/* an error on the hot keys' connection is a grab another client holds (BadAccess) or a window gone; others go on to
   the handler before (Mono's) */
static int hotkey_error(void *errorDisplay, XErrorEvent *error)
{
    if (errorDisplay != hotkey_display)
        return previous_error_handler ? previous_error_handler(errorDisplay, error) : 0;
    hotkey_refused = 1;
    return 0;
}

/* posts WM_HOTKEY for each registered key press read on the hot keys' connection; called with lock held. The press
   made the grab take the whole keyboard, frozen (keys after it are held by the X server), until the key's release: it
   is let go at once, so that the keys after it (the modifiers' and the key's release) reach the window with the focus,
   as on Windows */
static void deliver_hotkeys(void)
{
    XEvent event, message;
    int i;
    while (XPending(hotkey_display))
    {
        XNextEvent(hotkey_display, &event);
        if (event.type == KEY_PRESS)
            XUngrabKeyboard(hotkey_display, 0 /* CurrentTime */);
        for (i = 0; event.type == KEY_PRESS && i < hotkey_count; i++)
            if ((int)event.key.keycode == hotkeys[i].keycode &&
                (event.key.state & ~(LOCK_MASK | NUM_LOCK_MASK)) == hotkeys[i].state)
            {
                memset(&message, 0, sizeof message);
                message.client.type = CLIENT_MESSAGE;
                message.client.window = (unsigned long)hotkeys[i].hwnd;
                message.client.message_type = post_atom;
                message.client.format = 32;
                message.client.l[0] = (long)hotkeys[i].hwnd;
                message.client.l[1] = WM_HOTKEY;
                message.client.l[2] = hotkeys[i].id;
                message.client.l[3] = (long)(hotkeys[i].modifiers & 0xFFFF) | (long)hotkeys[i].vk << 16;
                XSendEvent(hotkey_display, message.client.window, 0, 0, &message);
            }
    }
    XFlush(hotkey_display);
}

static void *listen_hotkeys(void *unused)
{
    struct pollfd connection;
    (void)unused;
    connection.fd = XConnectionNumber(hotkey_display);
    connection.events = POLLIN;
    for (;;)
    {
        pthread_mutex_lock(&lock);
        deliver_hotkeys();
        pthread_mutex_unlock(&lock);
        poll(&connection, 1, -1);
    }
    return 0;
}

/* opens the hot keys' own X connection and starts the thread reading it; called with lock held */
static int open_hotkeys(void)
{
    void *x11;
    pthread_t listener;
    if (hotkey_display)
        return 1;
    x11 = dlopen("libX11.so.6", RTLD_NOW | RTLD_GLOBAL);
    if (!x11 || !(XOpenDisplay = dlsym(x11, "XOpenDisplay")) || !(XDefaultRootWindow = dlsym(x11, "XDefaultRootWindow")) ||
        !(XInternAtom = dlsym(x11, "XInternAtom")) || !(XKeysymToKeycode = dlsym(x11, "XKeysymToKeycode")) ||
        !(XGrabKey = dlsym(x11, "XGrabKey")) || !(XUngrabKey = dlsym(x11, "XUngrabKey")) || !(XSync = dlsym(x11, "XSync")) ||
        !(XUngrabKeyboard = dlsym(x11, "XUngrabKeyboard")) ||
        !(XPending = dlsym(x11, "XPending")) || !(XNextEvent = dlsym(x11, "XNextEvent")) ||
        !(XSendEvent = dlsym(x11, "XSendEvent")) || !(XFlush = dlsym(x11, "XFlush")) ||
        !(XConnectionNumber = dlsym(x11, "XConnectionNumber")) || !(XSetErrorHandler = dlsym(x11, "XSetErrorHandler")) ||
        !(hotkey_display = XOpenDisplay(getenv("DISPLAY"))))
        return 0;
    hotkey_root = XDefaultRootWindow(hotkey_display);
    post_atom = XInternAtom(hotkey_display, "_SWF_PostMessageAtom", 0);
    previous_error_handler = XSetErrorHandler(hotkey_error);
    pthread_create(&listener, 0, listen_hotkeys, 0);
    pthread_detach(listener);
    return 1;
}

/* the key with and without Caps Lock and Num Lock; grab 1, or ungrab 0 */
static void grab_hotkey(int index, int grab)
{
    static const unsigned int locks[] = { 0, LOCK_MASK, NUM_LOCK_MASK, LOCK_MASK | NUM_LOCK_MASK };
    int i;
    for (i = 0; i < 4; i++)
        if (grab)
            XGrabKey(hotkey_display, hotkeys[index].keycode, hotkeys[index].state | locks[i], hotkey_root, 1,
                     1 /* GrabModeAsync: the pointer */, 0 /* GrabModeSync: the keyboard */);
        else
            XUngrabKey(hotkey_display, hotkeys[index].keycode, hotkeys[index].state | locks[i], hotkey_root);
    XSync(hotkey_display, 0);
}

/* modifiers MOD_ALT 1, MOD_CONTROL 2, MOD_SHIFT 4, MOD_WIN 8 (X's Mod1, Control, Shift, Mod4); a virtual key of a
   letter or digit is its X keysym, F1-F24 (0x70-0x87) are XK_F1 (0xFFBE) on */
int RegisterHotKey(intptr_t hwnd, uint32_t id, uint32_t modifiers, uint32_t vk)
{
    unsigned int state = ((modifiers & 1) ? 0x08 : 0) | ((modifiers & 2) ? 0x04 : 0) | ((modifiers & 4) ? 0x01 : 0) |
                         ((modifiers & 8) ? 0x40 : 0);
    int keycode, i, result = 0;
    pthread_mutex_lock(&lock);
    if (open_hotkeys() && hotkey_count < MAX_HOTKEYS &&
        (keycode = XKeysymToKeycode(hotkey_display, vk >= 0x70 && vk <= 0x87 ? 0xFFBE + vk - 0x70 : vk)) != 0)
    {
        for (i = 0; i < hotkey_count && !(hotkeys[i].keycode == keycode && hotkeys[i].state == state); i++)
            ;
        if (i == hotkey_count)
        {
            hotkeys[i].hwnd = hwnd;
            hotkeys[i].id = id;
            hotkeys[i].modifiers = modifiers;
            hotkeys[i].vk = vk;
            hotkeys[i].keycode = keycode;
            hotkeys[i].state = state;
            hotkey_refused = 0;
            grab_hotkey(i, 1);
            if (hotkey_refused)
                grab_hotkey(i, 0);
            else
            {
                hotkey_count++;
                result = 1;
            }
        }
        deliver_hotkeys();
    }
    pthread_mutex_unlock(&lock);
    return result;
}

int UnregisterHotKey(intptr_t hwnd, uint32_t id)
{
    int i, result = 0;
    pthread_mutex_lock(&lock);
    for (i = 0; i < hotkey_count; i++)
        if (hotkeys[i].hwnd == hwnd && hotkeys[i].id == id)
        {
            grab_hotkey(i, 0);
            hotkeys[i] = hotkeys[--hotkey_count];
            deliver_hotkeys();
            result = 1;
            break;
        }
    pthread_mutex_unlock(&lock);
    return result;
}

/* ---------------- icons, foreground ---------------- */

int DestroyIcon(intptr_t icon) { (void)icon; return 1; }

int SetForegroundWindow(intptr_t hwnd) { (void)hwnd; return 1; }

/* ---------------- atoms ---------------- */

static uint32_t next_atom = 0xC000;

uint32_t GlobalAddAtom(const void *name)
{
    uint32_t atom;
    (void)name;
    pthread_mutex_lock(&lock);
    atom = next_atom++;
    pthread_mutex_unlock(&lock);
    return atom;
}

uint32_t GlobalDeleteAtom(uint32_t atom) { (void)atom; return 0; }

/* gdi32: the app panel asks only for the screen's logical pixels per inch (LOGPIXELSX); other indexes are not asked. */
int GetDeviceCaps(intptr_t hdc, int index)
{
    (void)hdc;
    return index == 88 ? 96 : 0;
}

/* ---------------- showing a window ---------------- */

/*
 * user32 ShowWindow of the message pop-up (Business/MessageAlert/FrmNotify.cs, called on the window's own thread):
 * SW_HIDE (0) hides the window, any other command shows it, through the window's own Control.Visible in Mono's
 * Windows Forms, so the form knows it is shown and hides again by itself. The call comes from a P/Invoke, where the
 * thread runs outside the runtime: it re-enters the runtime for the call. The handle may come as a 32-bit int (an X
 * window id fits). Answers whether the window was visible before.
 */
int ShowWindow(intptr_t hwnd, int nCmdShow)
{
    void *(*enter)(void **) = dlsym(RTLD_DEFAULT, "mono_threads_enter_gc_unsafe_region");
    void (*leave)(void *, void **) = dlsym(RTLD_DEFAULT, "mono_threads_exit_gc_unsafe_region");
    void *(*image_loaded)(const char *) = dlsym(RTLD_DEFAULT, "mono_image_loaded");
    void *(*class_from_name)(void *, const char *, const char *) = dlsym(RTLD_DEFAULT, "mono_class_from_name");
    void *(*method_from_name)(void *, const char *, int) = dlsym(RTLD_DEFAULT, "mono_class_get_method_from_name");
    void *(*runtime_invoke)(void *, void *, void **, void **) = dlsym(RTLD_DEFAULT, "mono_runtime_invoke");
    void *(*unbox)(void *) = dlsym(RTLD_DEFAULT, "mono_object_unbox");
    void *stackdata, *cookie, *image, *klass, *from_handle, *get_visible, *set_visible, *control, *was, *exc = 0;
    intptr_t window = (intptr_t)(uint32_t)hwnd;
    uint8_t visible = (short)nCmdShow != 0;
    int result = 0;
    void *args[1];
    if (!enter || !leave || !image_loaded || !class_from_name || !method_from_name || !runtime_invoke || !unbox)
        return 0;
    cookie = enter(&stackdata);
    image = image_loaded("System.Windows.Forms");
    klass = image ? class_from_name(image, "System.Windows.Forms", "Control") : 0;
    from_handle = klass ? method_from_name(klass, "FromHandle", 1) : 0;
    get_visible = klass ? method_from_name(klass, "get_Visible", 0) : 0;
    set_visible = klass ? method_from_name(klass, "set_Visible", 1) : 0;
    args[0] = &window;
    control = from_handle && get_visible && set_visible ? runtime_invoke(from_handle, 0, args, &exc) : 0;
    if (control && !exc)
    {
        was = runtime_invoke(get_visible, control, 0, &exc);
        result = was && !exc && *(uint8_t *)unbox(was);
        args[0] = &visible;
        runtime_invoke(set_visible, control, args, &exc);
    }
    leave(cookie, &stackdata);
    return result;
}

/* shell32: the file-type icon of a chat's file (utils/SystemIcon.cs: SHGFI_ICON, small or large). Under Mono an icon
   handle is a GDI+ bitmap (libgdiplus, already loaded by System.Drawing), so the icon is a plain page drawn into a new
   bitmap of the asked size: white, with a grey border. Only hIcon of the SHFILEINFO is filled. */
int SHGetFileInfo(const void *path, uint32_t attributes, void *info, uint32_t size, uint32_t flags)
{
    static int (*create)(int, int, int, int, void *, void **);
    static int (*set_pixel)(void *, int, int, uint32_t);
    void *gdip, *bitmap = 0;
    int side = (flags & 0x1) ? 16 : 32, x, y;
    (void)path; (void)attributes;
    if (!info || size < sizeof(void *) || !(flags & 0x100))
        return 0;
    if (!create)
    {
        gdip = dlopen("libgdiplus.so.0", RTLD_NOW);
        if (!gdip)
            gdip = dlopen("libgdiplus.so", RTLD_NOW);
        if (!gdip)
            return 0;
        set_pixel = dlsym(gdip, "GdipBitmapSetPixel");
        create = dlsym(gdip, "GdipCreateBitmapFromScan0");
    }
    if (!create || !set_pixel || create(side, side, 0, 0x26200A /* 32bpp ARGB */, 0, &bitmap) != 0)
        return 0;
    for (y = side / 8; y < side; y++)
        for (x = side / 8; x < side - side / 8; x++)
            set_pixel(bitmap, x, y, (x == side / 8 || y == side / 8 || x == side - side / 8 - 1 || y == side - 1)
                ? 0xFF808080u : 0xFFFFFFFFu);
    *(void **)info = bitmap;
    return 1;
}

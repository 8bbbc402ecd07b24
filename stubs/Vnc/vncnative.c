/*
 * Stands in for the VNC engines that the client's remote desktop (vnc/) starts as processes, the sharing server tvnserver
 * and the viewer vncviewer, and for the Windows functions it drives them with: kernel32's CreateProcess,
 * WaitForSingleObject, GetExitCodeProcess and CloseHandle (vnc/WinVncdll.cs, vnc/VncViewerdll.cs), user32's
 * FindWindow and SendMessage (vnc/VncUtil.cs). Mapped function by function with Mono's dllmap (dllentry) in the
 * client's config: CreateProcess takes UTF-8 strings (CharSet.Auto under Mono), FindWindow UTF-16 (CharSet.Unicode).
 *
 * A plain stand-in, with no desktop shared and no picture: a started server reports back at once as tvnserver does,
 * with WM_SERVER_STARTED (1624) posted to the chat window whose handle is its command line; a started viewer
 * ("<chat window> <address> <caption>") reports that it has connected with WM_VIEWER_STARTED (1324). Each runs until
 * its window (FindWindow "TvnWindowsApplicationClass" or "VNCviewer") is sent WM_CLOSE; WaitForSingleObject waits for
 * that. Any other window message goes to the client's window through Mono's Windows Forms (XplatUI.PostMessage),
 * reached with the Mono embedding API of the running process.
 *
 * It also stands in for the user32 window functions that the call windows call (FrmAudioChatTips, FrmVideoChatTips,
 * FrmMultiAVChatTips, FrmVideoChat, the multi-party panels): ShowWindow shows or hides the window through
 * XplatUI.SetVisible; SetActiveWindow and SetWindowPos (bringing a window to the top) do nothing here.
 */
#include <dlfcn.h>
#include <pthread.h>
#include <stdint.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

#define WM_CLOSE 0x0010
#define WM_VIEWER_STARTED 1324
#define WM_SERVER_STARTED 1624

enum { NONE, SERVER, VIEWER, KINDS };

typedef struct { intptr_t hProcess, hThread; int dwProcessId, dwThreadId; } PROCESS_INFORMATION;

/* one stand-in process of each kind: its handle (0 when none has run), whether it still runs, and its window */
static struct { intptr_t handle; int running; } procs[KINDS];
static intptr_t next_handle = 0x5e00;
static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static pthread_cond_t changed = PTHREAD_COND_INITIALIZER;

/* the window token FindWindow gives for a running stand-in process */
#define WINDOW_OF(kind) ((intptr_t)(0x7e00 + (kind)))

/* Calls a static method of Mono's System.Windows.Forms.XplatUI (the argument values by pointer); 1 when it ran. */
static int xplatui(const char *name, int count, void **args)
{
    void *(*get_root_domain)(void) = dlsym(RTLD_DEFAULT, "mono_get_root_domain");
    void *(*thread_attach)(void *) = dlsym(RTLD_DEFAULT, "mono_thread_attach");
    void *(*image_loaded)(const char *) = dlsym(RTLD_DEFAULT, "mono_image_loaded");
    void *(*class_from_name)(void *, const char *, const char *) = dlsym(RTLD_DEFAULT, "mono_class_from_name");
    void *(*method_from_name)(void *, const char *, int) = dlsym(RTLD_DEFAULT, "mono_class_get_method_from_name");
    void *(*runtime_invoke)(void *, void *, void **, void **) = dlsym(RTLD_DEFAULT, "mono_runtime_invoke");
    void *image, *klass, *method, *exc = 0;
    if (!get_root_domain || !thread_attach || !image_loaded || !class_from_name || !method_from_name || !runtime_invoke)
        return 0;
    thread_attach(get_root_domain());
    image = image_loaded("System.Windows.Forms");
    klass = image ? class_from_name(image, "System.Windows.Forms", "XplatUI") : 0;
    method = klass ? method_from_name(klass, name, count) : 0;
    if (!method)
        return 0;
    runtime_invoke(method, 0, args, &exc);
    return exc == 0;
}

/* Posts a window message to a window of the client (XplatUI.PostMessage). */
static int post_message(intptr_t hwnd, int msg, intptr_t wParam, intptr_t lParam)
{
    void *args[4] = { &hwnd, &msg, &wParam, &lParam };
    return xplatui("PostMessage", 4, args);
}

/* An ASCII copy of a UTF-16 string (the class names FindWindow is given are ASCII). */
static char *ascii(const uint16_t *w)
{
    size_t n = 0, i = 0;
    char *s;
    if (w == 0)
        return 0;
    while (w[n])
        n++;
    s = malloc(n + 1);
    for (; i < n; i++)
        s[i] = w[i] < 0x80 ? (char)w[i] : '?';
    s[n] = 0;
    return s;
}

static int kind_of(const char *name)
{
    const char *base = name ? strrchr(name, '\\') : 0;
    base = base ? base + 1 : name;
    if (base && strcasecmp(base, "tvnserver.dll") == 0)
        return SERVER;
    if (base && strcasecmp(base, "vncviewer.dll") == 0)
        return VIEWER;
    return NONE;
}

static int create_process(const char *application, const char *commandLine, PROCESS_INFORMATION *info)
{
    int kind = kind_of(application);
    intptr_t window = commandLine ? (intptr_t)strtoll(commandLine, 0, 10) : 0;
    if (kind == NONE || info == 0)
        return 0;
    pthread_mutex_lock(&lock);
    procs[kind].handle = next_handle;
    next_handle += 2;
    procs[kind].running = 1;
    info->hProcess = procs[kind].handle;
    info->hThread = procs[kind].handle + 1;
    info->dwProcessId = (int)(procs[kind].handle & 0xffff);
    info->dwThreadId = info->dwProcessId + 1;
    pthread_mutex_unlock(&lock);
    post_message(window, kind == SERVER ? WM_SERVER_STARTED : WM_VIEWER_STARTED, 0, 0);
    return 1;
}

int CreateProcess(const char *application, const char *commandLine, void *processAttributes, void *threadAttributes,
                  int inheritHandles, int creationFlags, const char *environment, const char *currentDirectory,
                  void *startupInfo, PROCESS_INFORMATION *info)
{
    return create_process(application, commandLine, info);
}

/* Waits (without a time limit, as the client asks) until the stand-in process of the handle ends. */
uint32_t WaitForSingleObject(intptr_t handle, uint32_t milliseconds)
{
    int kind;
    (void)milliseconds;
    pthread_mutex_lock(&lock);
    for (kind = SERVER; kind < KINDS; kind++)
        if (procs[kind].handle == handle)
            while (procs[kind].handle == handle && procs[kind].running)
                pthread_cond_wait(&changed, &lock);
    pthread_mutex_unlock(&lock);
    return 0; /* WAIT_OBJECT_0 */
}

int GetExitCodeProcess(intptr_t handle, uint32_t *exitCode)
{
    (void)handle;
    if (exitCode)
        *exitCode = 0;
    return 1;
}

int CloseHandle(intptr_t handle) { (void)handle; return 1; }

static intptr_t find_window(const char *className)
{
    int kind = NONE, running;
    if (className && strcmp(className, "TvnWindowsApplicationClass") == 0)
        kind = SERVER;
    else if (className && strcmp(className, "VNCviewer") == 0)
        kind = VIEWER;
    if (kind == NONE)
        return 0;
    pthread_mutex_lock(&lock);
    running = procs[kind].running;
    pthread_mutex_unlock(&lock);
    return running ? WINDOW_OF(kind) : 0;
}

intptr_t FindWindowW(const uint16_t *className, const uint16_t *windowName)
{
    char *name = ascii(className);
    intptr_t window = find_window(name);
    (void)windowName;
    free(name);
    return window;
}

static int send_message(intptr_t hwnd, int msg, uintptr_t wParam, uintptr_t lParam)
{
    int kind;
    for (kind = SERVER; kind < KINDS; kind++)
        if (hwnd == WINDOW_OF(kind))
        {
            if (msg == WM_CLOSE)
            {
                pthread_mutex_lock(&lock);
                procs[kind].running = 0;
                pthread_cond_broadcast(&changed);
                pthread_mutex_unlock(&lock);
            }
            return 0;
        }
    if (hwnd != 0)
        post_message(hwnd, msg, (intptr_t)wParam, (intptr_t)lParam);
    return 0;
}

int SendMessage(intptr_t hwnd, int msg, uint32_t wParam, uint32_t lParam) { return send_message(hwnd, msg, wParam, lParam); }

/* ShowWindow: SW_HIDE (0) hides the window, any other command shows it; SW_SHOWNOACTIVATE (4) and SW_SHOWNA (8)
 * without activating it. Answers whether the call could be made. Some callers pass the handle as a 32-bit int: under
 * Mono a window handle is an X window id, which fits in 32 bits, so only those are read. */
int ShowWindow(intptr_t hwnd, int nCmdShow)
{
    intptr_t window = (intptr_t)(uint32_t)hwnd;
    uint8_t visible = nCmdShow != 0, activate = nCmdShow != 0 && nCmdShow != 4 && nCmdShow != 8;
    void *args[3] = { &window, &visible, &activate };
    return xplatui("SetVisible", 3, args);
}

intptr_t SetActiveWindow(intptr_t hwnd) { (void)hwnd; return 0; }

int SetWindowPos(intptr_t hwnd, intptr_t hwndInsertAfter, int x, int y, int cx, int cy, uint32_t flags)
{
    (void)hwnd; (void)hwndInsertAfter; (void)x; (void)y; (void)cx; (void)cy; (void)flags;
    return 1;
}

/*
 * Stands in for the functions of Windows' own user32.dll that the desktop assistant IMPP.RaldeRia.exe
 * (015: frmMain, Utils.Native) calls: ShowWindow, FindWindowEx and SendMessage. Mapped in
 * IMPP.RaldeRia.exe.config with Mono's dllmap.
 *
 * ShowWindow is called on a form of the calling program itself (the tip form that frmMain creates
 * but never shows): through Mono's embedding API it sets that control's Visible, as Windows'
 * WM_SHOWWINDOW makes WinForms do, so Mono creates, lays out and paints it.
 * Under Mono a window handle is its X window id: FindWindowEx walks the root's (or the parent's)
 * children after hwndChildAfter and answers the first whose title (_NET_WM_NAME, else WM_NAME)
 * equals lpszWindow (UTF-8; the class name is not compared). SendMessage is a plain stand-in: a
 * WM_COPYDATA block can't be handed to another process's message loop, so nothing is sent (0).
 * libX11 is opened at run time, so building needs gcc only (no -dev package).
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <stdint.h>
#include <string.h>

typedef unsigned long XID;
typedef XID Window, Atom;
typedef void Display;
#define SW_HIDE 0
#define AnyPropertyType 0

static Display *(*XOpenDisplay)(const char *);
static Window (*XDefaultRootWindow)(Display *);
static int (*XQueryTree)(Display *, Window, Window *, Window *, Window **, unsigned int *);
static int (*XFetchName)(Display *, Window, char **);
static Atom (*XInternAtom)(Display *, const char *, int);
static int (*XGetWindowProperty)(Display *, Window, Atom, long, long, int, Atom, Atom *, int *,
                                 unsigned long *, unsigned long *, unsigned char **);
static int (*XFree)(void *);
static int (*XFlush)(Display *);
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
    LOAD(XGetWindowProperty); LOAD(XFree); LOAD(XFlush);
#undef LOAD
    if (!XFlush)
        return 0;
    display = XOpenDisplay(NULL);
    return display != NULL;
}

/* Mono's embedding API, exported by the running mono */
typedef void *(*image_loaded_t)(const char *);
typedef void *(*class_from_name_t)(void *, const char *, const char *);
typedef void *(*method_from_name_t)(void *, const char *, int);
typedef void *(*runtime_invoke_t)(void *, void *, void **, void **);

int ShowWindow(void *hWnd, int nCmdShow)
{
    image_loaded_t image_loaded = (image_loaded_t)dlsym(RTLD_DEFAULT, "mono_image_loaded");
    class_from_name_t class_from_name = (class_from_name_t)dlsym(RTLD_DEFAULT, "mono_class_from_name");
    method_from_name_t method_from_name = (method_from_name_t)dlsym(RTLD_DEFAULT, "mono_class_get_method_from_name");
    runtime_invoke_t invoke = (runtime_invoke_t)dlsym(RTLD_DEFAULT, "mono_runtime_invoke");
    void *image, *control_class, *control, *args[1];
    unsigned char visible = nCmdShow != SW_HIDE;
    if (!image_loaded || !class_from_name || !method_from_name || !invoke)
        return 0;
    image = image_loaded("System.Windows.Forms");
    control_class = image ? class_from_name(image, "System.Windows.Forms", "Control") : NULL;
    if (!control_class)
        return 0;
    args[0] = &hWnd;
    control = invoke(method_from_name(control_class, "FromHandle", 1), NULL, args, NULL);
    if (!control)
        return 0;
    args[0] = &visible;
    invoke(method_from_name(control_class, "set_Visible", 1), control, args, NULL);
    return 1;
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

void *FindWindowEx(void *hwndParent, void *hwndChildAfter, const char *lpszClass, const char *lpszWindow)
{
    Window root = 0, parent = 0, *children = NULL, found = 0;
    unsigned int count = 0, i = 0;
    if (!open_display())
        return NULL;
    if (!XQueryTree(display, hwndParent ? (Window)(uintptr_t)hwndParent : XDefaultRootWindow(display),
                    &root, &parent, &children, &count))
        return NULL;
    if (hwndChildAfter)
    {
        while (i < count && children[i] != (Window)(uintptr_t)hwndChildAfter)
            i++;
        i++;
    }
    for (; i < count && !found; i++)
    {
        char *title = lpszWindow ? title_of(children[i]) : NULL;
        if (!lpszWindow || (title && strcmp(title, lpszWindow) == 0))
            found = children[i];
        if (title)
            XFree(title);
    }
    if (children)
        XFree(children);
    return (void *)(uintptr_t)found;
}

intptr_t SendMessage(void *hWnd, int msg, int wParam, void *lParam)
{
    return 0;
}

/*
 * Stands in for the functions of Windows' own user32.dll that the desktop assistant IMPP.RaldeRia.exe
 * (015: frmMain, Utils.Native) calls: ShowWindow, FindWindowEx and SendMessage. Mapped in
 * IMPP.RaldeRia.exe.config with Mono's dllmap.
 *
 * Under Mono a form's handle is its X window. ShowWindow maps (or, for SW_HIDE, unmaps) the window
 * and its ancestors up to the root and raises the top one: the tip form that frmMain creates but
 * never shows appears without taking the focus. FindWindowEx walks the root's (or the parent's)
 * children after hwndChildAfter and answers the first whose title (_NET_WM_NAME, else WM_NAME)
 * equals lpszWindow (UTF-8; the class name is not compared). SendMessage is a plain stand-in: a
 * WM_COPYDATA block can't be handed to another process's message loop, so nothing is sent (0).
 * libX11 is opened at run time, so building needs gcc only (no -dev package).
 */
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
static int (*XMapWindow)(Display *, Window);
static int (*XUnmapWindow)(Display *, Window);
static int (*XRaiseWindow)(Display *, Window);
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
    LOAD(XOpenDisplay); LOAD(XDefaultRootWindow); LOAD(XQueryTree); LOAD(XMapWindow);
    LOAD(XUnmapWindow); LOAD(XRaiseWindow); LOAD(XFetchName); LOAD(XInternAtom);
    LOAD(XGetWindowProperty); LOAD(XFree); LOAD(XFlush);
#undef LOAD
    if (!XFlush)
        return 0;
    display = XOpenDisplay(NULL);
    return display != NULL;
}

static Window parent_of(Window w, Window *root)
{
    Window parent = 0, *children = NULL;
    unsigned int count = 0;
    if (!XQueryTree(display, w, root, &parent, &children, &count))
        return 0;
    if (children)
        XFree(children);
    return parent;
}

int ShowWindow(void *hWnd, int nCmdShow)
{
    Window w = (Window)(uintptr_t)hWnd, root = 0, parent;
    if (!open_display() || !w)
        return 0;
    for (;;)
    {
        parent = parent_of(w, &root);
        if (nCmdShow != SW_HIDE)
            XMapWindow(display, w);
        if (!parent || parent == root)
            break;
        w = parent;
    }
    if (nCmdShow == SW_HIDE)
        XUnmapWindow(display, w);
    else
        XRaiseWindow(display, w);
    XFlush(display);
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

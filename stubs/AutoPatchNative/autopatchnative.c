/*
 * Stands in for the few functions of Windows' own user32.dll and gdi32.dll that AutoPatch.exe
 * (NativeMethods) calls to draw its layered window: GetDC, ReleaseDC, CreateCompatibleDC,
 * DeleteDC, CreateDIBSection, SelectObject, DeleteObject, UpdateLayeredWindow, SendMessage,
 * ReleaseCapture, SetActiveWindow. Mapped in AutoPatch.exe.config with Mono's dllmap.
 *
 * Under Mono, System.Drawing takes an HDC to be a libgdiplus Graphics. So a memory DC here holds a
 * byte copy of the libgdiplus Graphics of the bitmap selected into it: Graphics.FromHdc(dc) then
 * draws into that bitmap, whose pixels are the DIB section's own buffer. UpdateLayeredWindow puts
 * those pixels on a child X window that covers the form (its background pixmap, so X repaints it),
 * with the alpha left out (the page over black). Everything else is a plain stand-in.
 * libgdiplus and libX11 are opened at run time, so building needs gcc only (no -dev packages).
 */
#include <dlfcn.h>
#include <stddef.h>
#include <malloc.h>
#include <stdint.h>
#include <stdlib.h>
#include <string.h>

#define PixelFormat32bppPARGB 0x000E200B
#define DC_COPY_MAX 4096

typedef int (*CreateBitmapFromScan0_t)(int, int, int, int, unsigned char *, void **);
typedef int (*GetImageGraphicsContext_t)(void *, void **);
typedef int (*DeleteGraphics_t)(void *);
typedef int (*DisposeImage_t)(void *);

/* the few Xlib calls used, from libX11.so.6 */
typedef unsigned long XID;
typedef XID Window, Pixmap, Drawable;
typedef void Display, Visual, XImage, *GC;
#define ZPixmap 2
static Display *(*XOpenDisplay)(const char *);
static int (*XDefaultScreen)(Display *);
static Visual *(*XDefaultVisual)(Display *, int);
static int (*XDefaultDepth)(Display *, int);
static Window (*XCreateSimpleWindow)(Display *, Window, int, int, unsigned, unsigned, unsigned, unsigned long, unsigned long);
static int (*XMapWindow)(Display *, Window);
static int (*XResizeWindow)(Display *, Window, unsigned, unsigned);
static Pixmap (*XCreatePixmap)(Display *, Drawable, unsigned, unsigned, unsigned);
static int (*XFreePixmap)(Display *, Pixmap);
static XImage *(*XCreateImage)(Display *, Visual *, unsigned, int, int, char *, unsigned, unsigned, int, int);
static GC (*XCreateGC)(Display *, Drawable, unsigned long, void *);
static int (*XPutImage)(Display *, Drawable, GC, XImage *, int, int, int, int, unsigned, unsigned);
static int (*XFreeGC)(Display *, GC);
static int (*XFree)(void *);
static int (*XSetWindowBackgroundPixmap)(Display *, Window, Pixmap);
static int (*XClearWindow)(Display *, Window);
static int (*XFlush)(Display *);

static int load_x11(void)
{
    void *lib;
    if (XFlush)
        return 1;
    lib = dlopen("libX11.so.6", RTLD_NOW | RTLD_GLOBAL);
    if (!lib)
        return 0;
#define LOAD(name) *(void **)&name = dlsym(lib, #name)
    LOAD(XOpenDisplay); LOAD(XDefaultScreen); LOAD(XDefaultVisual); LOAD(XDefaultDepth);
    LOAD(XCreateSimpleWindow); LOAD(XMapWindow); LOAD(XResizeWindow); LOAD(XCreatePixmap);
    LOAD(XFreePixmap); LOAD(XCreateImage); LOAD(XCreateGC); LOAD(XPutImage); LOAD(XFreeGC);
    LOAD(XFree); LOAD(XSetWindowBackgroundPixmap); LOAD(XClearWindow); LOAD(XFlush);
#undef LOAD
    return XFlush != NULL;
}

static CreateBitmapFromScan0_t pCreateBitmapFromScan0;
static GetImageGraphicsContext_t pGetImageGraphicsContext;
static DeleteGraphics_t pDeleteGraphics;
static DisposeImage_t pDisposeImage;

typedef struct {
    void *gpbitmap;          /* libgdiplus bitmap over bits */
    unsigned char *bits;     /* 32 bpp, premultiplied BGRA, top-down */
    int width, height;
} DibSection;

typedef struct {
    DibSection *selected;    /* bitmap selected into the DC */
    void *graphics;          /* libgdiplus Graphics of that bitmap, whose bytes follow */
    unsigned char copy[DC_COPY_MAX];
} MemoryDc;

typedef struct {
    Window parent, child;
    Pixmap pixmap;
    int width, height;
} LayeredWindow;

static Display *display;
static LayeredWindow windows[16];
static int window_count;
static int screen_dc;

static int load_gdiplus(void)
{
    void *lib;
    if (pCreateBitmapFromScan0)
        return 1;
    lib = dlopen("libgdiplus.so.0", RTLD_NOW | RTLD_GLOBAL);
    if (!lib)
        lib = dlopen("libgdiplus.so", RTLD_NOW | RTLD_GLOBAL);
    if (!lib)
        return 0;
    pGetImageGraphicsContext = (GetImageGraphicsContext_t)dlsym(lib, "GdipGetImageGraphicsContext");
    pDeleteGraphics = (DeleteGraphics_t)dlsym(lib, "GdipDeleteGraphics");
    pDisposeImage = (DisposeImage_t)dlsym(lib, "GdipDisposeImage");
    pCreateBitmapFromScan0 = (CreateBitmapFromScan0_t)dlsym(lib, "GdipCreateBitmapFromScan0");
    return pCreateBitmapFromScan0 != NULL;
}

static MemoryDc *dc_of(void *hdc)
{
    return (MemoryDc *)((unsigned char *)hdc - offsetof(MemoryDc, copy));
}

/* ---- user32 ---- */

void *GetDC(void *hwnd)
{
    return &screen_dc;
}

int ReleaseDC(void *hwnd, void *hdc)
{
    return 1;
}

int ReleaseCapture(void)
{
    return 1;
}

/* The window move loop (WM_SYSCOMMAND) and activation belong to the window system here. */
intptr_t SendMessage(void *hwnd, int msg, int wparam, int lparam)
{
    return 0;
}

void *SetActiveWindow(void *hwnd)
{
    return NULL;
}

/* ---- gdi32 ---- */

void *CreateCompatibleDC(void *hdc)
{
    MemoryDc *dc = calloc(1, sizeof(MemoryDc));
    return dc ? dc->copy : NULL;
}

static void release_graphics(MemoryDc *dc)
{
    if (dc->graphics)
        pDeleteGraphics(dc->graphics);
    dc->graphics = NULL;
}

int DeleteDC(void *hdc)
{
    MemoryDc *dc;
    if (!hdc || hdc == &screen_dc)
        return 0;
    dc = dc_of(hdc);
    release_graphics(dc);
    free(dc);
    return 1;
}

/* BITMAPINFOHEADER: biSize, biWidth, biHeight, biPlanes, biBitCount, ... (only 32 bpp is asked for) */
typedef struct {
    int32_t biSize, biWidth, biHeight;
    int16_t biPlanes, biBitCount;
    int32_t biCompression, biSizeImage, biXPelsPerMeter, biYPelsPerMeter, biClrUsed, biClrImportant;
} BitmapInfoHeader;

void *CreateDIBSection(void *hdc, BitmapInfoHeader *info, int usage, int *bits, void *section, int offset)
{
    DibSection *dib;
    int width = info->biWidth, height = info->biHeight < 0 ? -info->biHeight : info->biHeight;
    if (width <= 0 || height <= 0 || !load_gdiplus())
        return NULL;
    dib = calloc(1, sizeof(DibSection));
    dib->width = width;
    dib->height = height;
    dib->bits = calloc((size_t)width * height, 4);
    if (pCreateBitmapFromScan0(width, height, width * 4, PixelFormat32bppPARGB, dib->bits, &dib->gpbitmap) != 0) {
        free(dib->bits);
        free(dib);
        return NULL;
    }
    return dib;
}

void *SelectObject(void *hdc, void *object)
{
    MemoryDc *dc;
    DibSection *old;
    if (!hdc || hdc == &screen_dc)
        return NULL;
    dc = dc_of(hdc);
    old = dc->selected;
    release_graphics(dc);
    memset(dc->copy, 0, DC_COPY_MAX);
    dc->selected = (DibSection *)object;
    if (dc->selected && pGetImageGraphicsContext(dc->selected->gpbitmap, &dc->graphics) == 0) {
        size_t size = malloc_usable_size(dc->graphics);
        memcpy(dc->copy, dc->graphics, size < DC_COPY_MAX ? size : DC_COPY_MAX);
    }
    return old;
}

int DeleteObject(void *object)
{
    DibSection *dib = (DibSection *)object;
    if (!dib)
        return 0;
    pDisposeImage(dib->gpbitmap);
    free(dib->bits);
    free(dib);
    return 1;
}

typedef struct { int32_t x, y; } Point;
typedef struct { int32_t cx, cy; } Size;

static LayeredWindow *window_for(Window parent)
{
    int i;
    for (i = 0; i < window_count; i++)
        if (windows[i].parent == parent)
            return &windows[i];
    if (window_count == (int)(sizeof(windows) / sizeof(windows[0])))
        return NULL;
    memset(&windows[window_count], 0, sizeof(LayeredWindow));
    windows[window_count].parent = parent;
    return &windows[window_count++];
}

int UpdateLayeredWindow(void *hwnd, void *hdcDst, Point *pptDst, Size *psize, void *hdcSrc, Point *pptSrc,
                        int crKey, void *pblend, int flags)
{
    MemoryDc *dc;
    DibSection *dib;
    LayeredWindow *w;
    XImage *image;
    GC gc;
    int screen;
    if (!hdcSrc || hdcSrc == &screen_dc)
        return 0;
    dc = dc_of(hdcSrc);
    dib = dc->selected;
    if (!dib)
        return 0;
    if (!display && load_x11())
        display = XOpenDisplay(NULL);
    if (!display)
        return 0;
    w = window_for((Window)(uintptr_t)hwnd);
    if (!w)
        return 0;
    screen = XDefaultScreen(display);
    if (!w->child) {
        w->child = XCreateSimpleWindow(display, w->parent, 0, 0, dib->width, dib->height, 0, 0, 0);
        XMapWindow(display, w->child);
    }
    if (w->width != dib->width || w->height != dib->height) {
        if (w->pixmap)
            XFreePixmap(display, w->pixmap);
        w->pixmap = XCreatePixmap(display, w->child, dib->width, dib->height, XDefaultDepth(display, screen));
        w->width = dib->width;
        w->height = dib->height;
        XResizeWindow(display, w->child, dib->width, dib->height);
    }
    image = XCreateImage(display, XDefaultVisual(display, screen), XDefaultDepth(display, screen), ZPixmap, 0,
                         (char *)dib->bits, dib->width, dib->height, 32, dib->width * 4);
    gc = XCreateGC(display, w->pixmap, 0, NULL);
    XPutImage(display, w->pixmap, gc, image, 0, 0, 0, 0, dib->width, dib->height);
    XFreeGC(display, gc);
    XFree(image); /* the structure only: the pixels stay the DIB section's */
    XSetWindowBackgroundPixmap(display, w->child, w->pixmap);
    XClearWindow(display, w->child);
    XFlush(display);
    return 1;
}

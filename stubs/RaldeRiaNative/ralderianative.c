/*
 * Stands in for the functions of Windows' own user32.dll that the desktop assistant IMPP.RaldeRia.exe
 * (frmMain, Utils.Native) calls: ShowWindow, FindWindowEx and SendMessage. Mapped in
 * IMPP.RaldeRia.exe.config with Mono's dllmap.
 *
 * ShowWindow is called on a form of the calling program itself (the tip form that frmMain creates
 * but never shows): through Mono's embedding API it sets that control's Visible, as Windows'
 * WM_SHOWWINDOW makes WinForms do, so Mono creates, lays out and paints it.
 * FindWindowEx (by the window's title, UTF-8; the class name is not compared) and SendMessage of
 * WM_COPYDATA to the client's window are those of ../ClientNative/interprocess.c, built into this
 * library too; no other message is sent to another program here (0).
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <stddef.h>
#include <stdint.h>

#define SW_HIDE 0
#define WM_COPYDATA 0x004A

/* ../ClientNative/interprocess.c */
void *interprocess_find_window(void *hwndParent, void *hwndChildAfter, const char *lpszWindow);
intptr_t interprocess_send_copydata(intptr_t hwnd, intptr_t wParam, const void *cds);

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

void *FindWindowEx(void *hwndParent, void *hwndChildAfter, const char *lpszClass, const char *lpszWindow)
{
    (void)lpszClass;
    return interprocess_find_window(hwndParent, hwndChildAfter, lpszWindow);
}

intptr_t SendMessage(void *hWnd, int msg, int wParam, void *lParam)
{
    return msg == WM_COPYDATA ? interprocess_send_copydata((intptr_t)hWnd, wParam, lParam) : 0;
}

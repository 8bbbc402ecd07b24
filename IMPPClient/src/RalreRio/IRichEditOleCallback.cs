/*
 * Managed declaration of the RichEdit IRichEditOleCallback COM interface. The control calls it
 * when it needs object storage and when it decides on insertion, clipboard data, drag-and-drop and
 * context menus.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
namespace RalreRio
{
    /// <summary>
    /// ComImport on an IUnknown-based interface binds calls to vtable slots in declaration order,
    /// so these methods must keep this exact order and count.
    /// </summary>
    [ComVisible(true), ComImport]
    [Guid("00020D03-0000-0000-C000-000000000046")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IRichEditOleCallback
    {

        /// <summary>
        /// PreserveSig returns each HRESULT as an int instead of throwing, so implementations
        /// signal success by returning 0 (S_OK).
        /// </summary>
        [PreserveSig]
        [return: MarshalAs(UnmanagedType.I4)]
        int GetNewStorage(out IStorage IStorge);
        [PreserveSig]
        [return: MarshalAs(UnmanagedType.I4)]
        int GetInPlaceContext(IntPtr lplpFrame, IntPtr lplpDoc, IntPtr lpFrameInfo);
        [PreserveSig]
        [return: MarshalAs(UnmanagedType.I4)]
        int ShowContainerUI(int fShow);
        [PreserveSig]
        [return: MarshalAs(UnmanagedType.I4)]
        int QueryInsertObject(ref Guid lpclsid, IntPtr lpstg, int cp);
        [PreserveSig]
        [return: MarshalAs(UnmanagedType.I4)]
        int DeleteObject(IOleObject lpOleObj);
        [PreserveSig]
        [return: MarshalAs(UnmanagedType.I4)]
        int QueryAcceptData(System.Windows.Forms.IDataObject lpdataobj, IntPtr lpcfFormat, int reco, int fReally, IntPtr hMetaPict);
        [PreserveSig]
        [return: MarshalAs(UnmanagedType.I4)]
        int ContextSensitiveHelp(int fEnterMode);
        [PreserveSig]
        [return: MarshalAs(UnmanagedType.I4)]
        int GetClipboardData([In, Out] ref CHARRANGE lpchrg, int reco, out IDataObject lplpdataobj);
        /// <summary>
        /// pdwEffect is passed by ref, so an implementation can change the drop effect the control
        /// uses.
        /// </summary>
        [PreserveSig]
        [return: MarshalAs(UnmanagedType.I4)]
        int GetDragDropEffect(bool fDrag, int grfKeyState, ref int pdwEffect);
        [PreserveSig]
        [return: MarshalAs(UnmanagedType.I4)]
        int GetContextMenu(int seltyp, out IOleObject lpoleobj, ref CHARRANGE lpchrg, IntPtr lphmenu);
    }
}

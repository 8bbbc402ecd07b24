using System;
using System.Runtime.InteropServices;

namespace RalreRio
{
    /// <summary>
    /// The OLE object interface, as IRichEditOleCallback names it. Nothing calls its methods:
    /// the box has no native RichEdit OLE under it, so only the type is declared.
    /// </summary>
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("00000112-0000-0000-C000-000000000046")]
    public interface IOleObject
    {
    }

    /// <summary>
    /// The structured-storage interface, as IRichEditOleCallback names it; its methods are not called.
    /// </summary>
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("0000000B-0000-0000-C000-000000000046")]
    public interface IStorage
    {
    }

    /// <summary>
    /// A range of character positions, first to last (exclusive), as RichEdit reports it.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct CHARRANGE
    {
        public int cpMin;
        public int cpMax;
    }

    /// <summary>
    /// One object embedded in a ChatRichTextBox: its character position and an IUnknown pointer to
    /// the control, which callers turn back into the control with Marshal.GetObjectForIUnknown.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct REOBJECT
    {
        public int cp;
        public IntPtr poleobj;
    }
}

/*
 * IUnknown and STGMEDIUM declarations used for COM interop.
 */
using System;
using System.Runtime.InteropServices;
namespace RalreRio
{
    /// <summary>
    /// QueryInterface, AddRef and Release must stay in IUnknown's vtable order.
    /// </summary>
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("00000000-0000-0000-C000-000000000046")]
    public interface IUnknown
    {
        [PreserveSig]
        int QueryInterface(ref Guid riid, out IntPtr ppvObject);
        [PreserveSig]
        int AddRef();
        [PreserveSig]
        int Release();
    }
    /// <summary>
    /// tymed tells which medium unionmember holds.
    /// </summary>
    [ComVisible(false)]
    public struct STGMEDIUM
    {
        public int tymed;
        public IntPtr unionmember;
        public IntPtr pUnkForRelease;
    }
}

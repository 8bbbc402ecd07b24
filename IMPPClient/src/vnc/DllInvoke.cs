/*
 * Loads a native DLL by path and hands out typed delegates for its exports. The library is freed
 * by FreeLib or by the finalizer.
 */
using System;
using System.Runtime.InteropServices;

namespace IMPP.Client.vnc
{
    public class DllInvoke
    {
        private IntPtr hLib;
        public DllInvoke(string DLLPath)
        {
            hLib = LoadLibrary(DLLPath);
        }

        ~DllInvoke()
        {
            FreeLibrary(hLib);
        }

        /// <summary>
        /// Looks up the export by name and wraps its address in a delegate of type t, which must
        /// match the native signature.
        /// </summary>
        public Delegate Invoke(string APIName, Type t)
        {

            IntPtr api = GetProcAddress(hLib, APIName);
            return Marshal.GetDelegateForFunctionPointer(api, t);
        }

        public IntPtr getHandle()
        {
            return hLib;
        }

        /// <summary>
        /// Suppresses the finalizer so the same handle is not freed a second time.
        /// </summary>
        public bool FreeLib()
        {
            GC.SuppressFinalize(this);
            return FreeLibrary(hLib);
        }

        [DllImport("kernel32.dll", EntryPoint = "LoadLibrary")]
        private static extern IntPtr LoadLibrary(String path);
        [DllImport("kernel32.dll", EntryPoint = "GetProcAddress")]
        private static extern IntPtr GetProcAddress(IntPtr lib, String funcName);
        [DllImport("kernel32.dll", EntryPoint = "FreeLibrary")]
        private static extern bool FreeLibrary(IntPtr lib);

    }

}

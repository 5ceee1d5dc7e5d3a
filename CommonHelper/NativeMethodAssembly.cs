/*
 * Declares kernel32 functions that load a native library, look up an exported function's address
 * from the returned handle, and free the library. The handle from LoadLibrary or LoadLibraryEx
 * goes to GetProcAddress and then to FreeLibrary.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace CommonHelper
{
    public static class NativeMethodAssembly
    {
        [SuppressUnmanagedCodeSecurity]
        [DllImport("kernel32.dll", EntryPoint="LoadLibraryEx")]
        public static extern IntPtr LoadLibraryEx(string dllFilePath, IntPtr hFile, uint dwFlags);

        /// <summary>
        /// The path is marshalled as an ANSI string.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint="LoadLibrary")]
        public static extern IntPtr LoadLibrary([MarshalAs(UnmanagedType.LPStr)] string lpLibFileName);

        [SuppressUnmanagedCodeSecurity]
        [DllImport("kernel32.dll", EntryPoint="FreeLibrary")]
        public static extern void FreeLibrary(IntPtr hLib);

        /// <summary>
        /// CharSet.Ansi is needed because GetProcAddress takes only ANSI function names.
        /// </summary>
        [SuppressUnmanagedCodeSecurity]
        [DllImport("kernel32.dll", EntryPoint="GetProcAddress", CharSet=CharSet.Ansi)]
        public static extern IntPtr GetProcAddress(IntPtr hLibrary, string methodName);

    }
}

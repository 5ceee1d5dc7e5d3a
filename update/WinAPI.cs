using System;
using System.Runtime.InteropServices;

namespace update
{
    public class WinAPI
    {
        #region 内存数组写入内存
        [DllImport("kernel32.dll")]
        public static extern IntPtr CreateFileMapping(IntPtr hFile, uint lpAttributes, uint flProtect, uint dwMaximumSizeHigh, uint dwMaximumSizeLow, string lpName);
     
        [DllImport("kernel32.dll")]
        public static extern IntPtr MapViewOfFile(IntPtr hFileMappingObject, uint dwDesiredAccess, uint dwFileOffsetHight, uint dwFileOffsetLow, uint dwNumberOfBytesToMap);
        
        [DllImport("kernel32.dll")]
        public static extern int UnmapViewOfFile(IntPtr lpBaseAddress);
        
        [DllImport("kernel32.dll")]
        public static extern IntPtr OpenFileMapping(int dwDesiredAccess, bool bInheritHandle, string lpName);

        [DllImport("kernel32", EntryPoint = "CloseHandle")]
        public static extern int CloseHandle(IntPtr hObject);

        public static void WriteByteToMemory(byte[] write, IntPtr _intPtr)
        {
            Marshal.Copy(write, 0, _intPtr, write.Length);
        }
        #endregion
    }
}

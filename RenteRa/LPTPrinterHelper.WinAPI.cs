using System;
using System.Runtime.InteropServices;

namespace RenteRa
{
    public partial class LPTPrinterHelper
    {
        private static void Initialize(object obj)
        {
        }
    }

    /// <summary>
    /// 并口打印用到的 kernel32 文件函数
    /// </summary>
    internal static class LPTWinAPI
    {
        [DllImport("kernel32.dll", SetLastError = true, CharSet = CharSet.Auto)]
        public static extern int CreateFile(string lpFileName, uint dwDesiredAccess, uint dwShareMode, IntPtr lpSecurityAttributes, uint dwCreationDisposition, uint dwFlagsAndAttributes, IntPtr hTemplateFile);

        [DllImport("kernel32.dll", SetLastError = true)]
        public static extern bool WriteFile(int hFile, byte[] lpBuffer, int nNumberOfBytesToWrite, ref uint lpNumberOfBytesWritten, IntPtr lpOverlapped);

        [DllImport("kernel32.dll", SetLastError = true)]
        public static extern bool CloseHandle(int hObject);
    }
}

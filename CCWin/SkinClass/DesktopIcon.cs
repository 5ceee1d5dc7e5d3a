/*
 * Reads the names and screen positions of the desktop icons by reaching into the list view hosted
 * by the shell's desktop window. Both public lookups walk the same window chain to that list view.
 * They open its owning process and reserve one block of memory inside it. For each item, a request
 * is written into that block, the list view is messaged to fill it, and the answer is copied back.
 * The remote block and the process handle are released in a finally clause, so a failure mid-loop
 * still frees them. GetSysVer stands apart and only reports the running OS version.
 */
using System;
using System.Drawing;
using System.Text;
using System.Runtime.InteropServices;

namespace CCWin.SkinClass
{
    public class DesktopIcon
    {
        /// <summary>
        /// Mirrors the native list-view item record field by field. Sequential layout keeps the
        /// field order and offsets the receiving process reads, and its size also fixes where the
        /// text area starts in the remote block.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct ListItemBuffer//鍒楄〃椤瑰眰鏂?
        {
            public int Mask;
            public int Item;
            public int SubItem;
            public int State;
            public int StateMask;
            public IntPtr TextBuffer;
            public int TextMax;
        }
        /// <summary>
        /// Value placed in Mask of every item request made by both lookups.
        /// </summary>
        private int m = 1;
        [DllImport("user32.DLL", EntryPoint = "SendMessage")]
        private static extern int SendMessage(IntPtr hWnd, uint msg, int wParam, int lParam);
        [DllImport("user32.DLL", EntryPoint = "SendMessage")]
        private static extern int SendMessage(IntPtr hWnd, uint msg, int wParam, IntPtr lParam);
        [DllImport("user32.DLL", EntryPoint = "FindWindow")]
        private static extern IntPtr FindWindow(string lpClassName, string lpWindowName);
        [DllImport("user32.DLL", EntryPoint = "FindWindowEx")]
        private static extern IntPtr FindWindowEx(
            IntPtr parentHandle,
            IntPtr childAfter,
            string className,
            string windowTitle
        );
        [DllImport("user32.DLL", EntryPoint = "GetWindowThreadProcessId")]
        private static extern uint GetWindowThreadProcessId(
            IntPtr hWnd,
            out uint lpdwProcessId
        );
        [DllImport("kernel32.dll", EntryPoint = "OpenProcess")]
        private static extern IntPtr OpenProcess(
            uint dwDesiredAccess,
            bool bInheritHandle,
            uint dwProcessId
        );
        [DllImport("kernel32.dll", EntryPoint = "VirtualAllocEx")]
        private static extern IntPtr VirtualAllocEx(
            IntPtr hProcess,
            IntPtr lpAddress,
            uint dwSize,
            uint flAllocationType,
            uint flProtect
        );
        [DllImport("kernel32.dll", EntryPoint = "VirtualFreeEx")]
        private static extern bool VirtualFreeEx(
            IntPtr hProcess,
            IntPtr lpAddress,
            uint dwSize,
            uint dwFreeType
        );
        [DllImport("kernel32.dll", EntryPoint = "CloseHandle")]
        private static extern bool CloseHandle(IntPtr hObject);
        [DllImport("kernel32.dll", EntryPoint = "WriteProcessMemory")]
        private static extern bool WriteProcessMemory(
            IntPtr hProcess,
            IntPtr lpBaseAddress,
            IntPtr lpBuffer,
            int nSize,
            ref uint lpNumberOfBytesWritten
        );
        [DllImport("kernel32.dll", EntryPoint = "ReadProcessMemory")]
        private static extern bool ReadProcessMemory(
            IntPtr hProcess,
            IntPtr lpBaseAddress,
            IntPtr lpBuffer,
            int nSize,
            ref uint lpNumberOfBytesWritten

        );
        /// <summary>
        /// Returns the list view's reply unchanged; callers use it as the number of items to walk.
        /// </summary>
        private int GetItemCount(IntPtr listHandle)
        {
            return SendMessage(listHandle, 4100u, 0, 0);
        }
        /// <summary>
        /// pointBuffer must be an address inside the list view's own process, because the list view
        /// writes the position there; a nonzero reply is taken as success.
        /// </summary>
        private bool GetItemPosition(IntPtr listHandle, int index, IntPtr pointBuffer)
        {
            return SendMessage(listHandle, 4112u, index, pointBuffer) != 0;
        }
        /// <summary>
        /// Formats Environment.OSVersion.Version as major.minor.build.revision text.
        /// </summary>
        public string GetSysVer()
        {
            string s = Environment.OSVersion.Version.ToString();
            return s;
        }
        public string[] GetIcoName() //鑾峰彇鎵€鏈夋闈㈠浘鏍囩殑鍚嶇О
        {

            string[] icoName;
            IntPtr ptr2 = IntPtr.Zero;//鐩爣绐楀彛鍙ユ烆?
            int count;//label涓暟
            // Each step searches beneath the handle found by the step before it: shell window,
            // then its view, then the list view holding the icons.
            ptr2 = FindWindow("Progman", null);
            ptr2 = FindWindowEx(ptr2, IntPtr.Zero, "SHELLDLL_DefView", null);
            ptr2 = FindWindowEx(ptr2, IntPtr.Zero, "SysListView32", null);


            count = GetItemCount(ptr2);

            uint lpdwProcessId;//杩涚▼id
            // The owning process id is needed because the request and its text area must live in
            // that process's memory for the list view to fill them.
            GetWindowThreadProcessId(ptr2, out lpdwProcessId);

            icoName = new string[count];
            IntPtr hProcess = OpenProcess(56u, false, lpdwProcessId);
            IntPtr buffer;
            // One 4096-byte block serves every item. The request record sits at its start and the
            // text is read from just past it, so the record plus 256 text bytes fit inside it.
            buffer = VirtualAllocEx(hProcess, IntPtr.Zero, 4096u, 12288u, 4u);
            try
            {
                for (int i = 0; i < count; i++)
                {
                    byte[] array;
                    array = new byte[256];
                    ListItemBuffer[] lvitem = new ListItemBuffer[1];
                    lvitem[0].Mask = this.m;
                    lvitem[0].Item = i;
                    lvitem[0].SubItem = 0;
                    lvitem[0].TextMax = array.Length;
                    // Points into the remote block, not at array, because the list view copies the
                    // name into memory of its own process.
                    lvitem[0].TextBuffer = (IntPtr)(buffer.ToInt64() + Marshal.SizeOf(typeof(ListItemBuffer)));
                    uint lpNumberOfBytesWritten = 0u;
                    // Pinning keeps both arrays in place while their raw addresses are handed to
                    // the memory copy calls.
                    GCHandle lvitemHandle = GCHandle.Alloc(lvitem, GCHandleType.Pinned);
                    GCHandle arrayHandle = GCHandle.Alloc(array, GCHandleType.Pinned);
                    WriteProcessMemory(hProcess, buffer, Marshal.UnsafeAddrOfPinnedArrayElement(lvitem, 0), Marshal.SizeOf(typeof(ListItemBuffer)), ref lpNumberOfBytesWritten);
                    SendMessage(ptr2, 4171u, i, buffer);
                    // After this call lpNumberOfBytesWritten holds how many bytes were read back,
                    // at most 256, and that count bounds the decoding below.
                    ReadProcessMemory(hProcess, (IntPtr)(buffer.ToInt64() + Marshal.SizeOf(typeof(ListItemBuffer))), Marshal.UnsafeAddrOfPinnedArrayElement(array, 0), array.Length, ref lpNumberOfBytesWritten);
                    lvitemHandle.Free();
                    arrayHandle.Free();
                    // Bytes are decoded as UTF-16 and trailing NUL characters are dropped; for
                    // example, a 5-letter name followed by NUL padding decodes to just those 5
                    // letters.
                    string text = Encoding.Unicode.GetString(array, 0, (int)lpNumberOfBytesWritten).TrimEnd(new char[1]);
                    icoName[i] = text;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Runs whether the loop finished or threw, so the block reserved in the other
                // process and the process handle are given back on every path.
                VirtualFreeEx(hProcess, buffer, 0u, 32768u);
                CloseHandle(hProcess);
            }

            return icoName;
        }
        /// <summary>
        /// Scans every item with the same text-reading steps as GetIcoName, and reads the position
        /// of each item whose name equals icoName exactly.
        /// </summary>
        public Point GetIcoPoint(string icoName)//鏍规嵁鍥炬爣鍚嶇О鑾峰彇浣嶇疆
        {
            IntPtr ptr;//鐩爣绐楀彛鍙ユ烆?
            int count;//label涓暟
            ptr = FindWindow("Progman", null);
            ptr = FindWindowEx(ptr, IntPtr.Zero, "SHELLDLL_DefView", null);
            ptr = FindWindowEx(ptr, IntPtr.Zero, "SysListView32", null);


            count = GetItemCount(ptr);
            uint lpdwProcessId;//杩涚▼id
            GetWindowThreadProcessId(ptr, out lpdwProcessId);

            IntPtr hProcess = OpenProcess(56u, false, lpdwProcessId);
            IntPtr buffer;
            buffer = VirtualAllocEx(hProcess, IntPtr.Zero, 4096u, 12288u, 4u);

            Point[] point;
            // Kept as a one-element array so it can be pinned and filled by ReadProcessMemory. If
            // no name matches, it stays at (0, 0); with duplicate names, the last match wins.
            point = new Point[1];
            try
            {
                for (int i = 0; i < count; i++)
                {
                    byte[] array;
                    array = new byte[256];
                    ListItemBuffer[] lvitem = new ListItemBuffer[1];
                    lvitem[0].Mask = this.m;
                    lvitem[0].Item = i;
                    lvitem[0].SubItem = 0;
                    lvitem[0].TextMax = array.Length;
                    lvitem[0].TextBuffer = (IntPtr)(buffer.ToInt64() + Marshal.SizeOf(typeof(ListItemBuffer)));
                    uint lpNumberOfBytesWritten = 0u;
                    GCHandle lvitemHandle = GCHandle.Alloc(lvitem, GCHandleType.Pinned);
                    GCHandle arrayHandle = GCHandle.Alloc(array, GCHandleType.Pinned);
                    WriteProcessMemory(hProcess, buffer, Marshal.UnsafeAddrOfPinnedArrayElement(lvitem, 0), Marshal.SizeOf(typeof(ListItemBuffer)), ref lpNumberOfBytesWritten);
                    SendMessage(ptr, 4171u, i, buffer);
                    ReadProcessMemory(hProcess, (IntPtr)(buffer.ToInt64() + Marshal.SizeOf(typeof(ListItemBuffer))), Marshal.UnsafeAddrOfPinnedArrayElement(array, 0), array.Length, ref lpNumberOfBytesWritten);
                    lvitemHandle.Free();
                    arrayHandle.Free();
                    string text = Encoding.Unicode.GetString(array, 0, (int)lpNumberOfBytesWritten).TrimEnd(new char[1]);
                    if (text == icoName)
                    {
                        // The position is written at the start of the remote block, over the
                        // request record, which is rewritten on the next pass anyway.
                        this.GetItemPosition(ptr, i, buffer);
                        GCHandle pointHandle = GCHandle.Alloc(point, GCHandleType.Pinned);
                        // Copies Marshal.SizeOf(Point) bytes, the two int coordinates, into
                        // point[0].
                        ReadProcessMemory(hProcess, buffer, Marshal.UnsafeAddrOfPinnedArrayElement(point, 0), Marshal.SizeOf(typeof(Point)), ref lpNumberOfBytesWritten);
                        pointHandle.Free();

                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                VirtualFreeEx(hProcess, buffer, 0u, 32768u);
                CloseHandle(hProcess);
            }

            return point[0];
        }
    }
}

/*
 * Sends bytes straight to a Windows printer through winspool.drv. Callers pass RawPrint a printer
 * name and either a byte array or a slice of a byte list. The bytes first go through Unescape,
 * which turns text "\xHH" sequences into the single bytes they name, and the result is written as
 * one document with one page. The spooler calls run in the order open, start document, start page,
 * write, end page, end document, close, and each end call runs only when its matching start
 * succeeded.
 */
using GlobalParams;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace CommonHelper
{
    public class PrinterHookWinAPI
    {

        //STRUCTURE USED BY THE API DECLARATION

        #region "STRUCTURES"

        [StructLayout(LayoutKind.Sequential)]
        public class DOCINFOA
        {
            /// <summary>
            /// StartDocPrinter reads these fields in order at level 1, so their order must not
            /// change; each is marshalled as an ANSI string pointer.
            /// </summary>
            [MarshalAs(UnmanagedType.LPStr)]
            public string pDocName;

            [MarshalAs(UnmanagedType.LPStr)]
            public string pOutputFile;

            [MarshalAs(UnmanagedType.LPStr)]
            public string pDataType;
        }

        #endregion

        //API CAL DECLARATION

        #region "API DECLARATION"

        [DllImport("winspool.drv", EntryPoint = "ClosePrinter")]
        public static extern bool ClosePrinter(IntPtr hPrinter);

        [DllImport("winspool.drv", EntryPoint = "EndDocPrinter")]
        public static extern bool EndDocPrinter(IntPtr hPrinter);

        [DllImport("winspool.drv", EntryPoint = "EndPagePrinter")]
        public static extern bool EndPagePrinter(IntPtr hPrinter);

        [DllImport("winspool.drv", SetLastError = true)]
        public static extern IntPtr FindFirstPrinterChangeNotification(IntPtr hPrinter, int fdwFlags, int fdwOptions, IntPtr pPrinterNotifyOptions);

        [DllImport("winspool.drv", SetLastError = true)]
        public static extern IntPtr FindNextPrinterChangeNotification(IntPtr hChange, ref Int32 pdwChange, IntPtr pPrinterNotifyOptions, IntPtr pPrinterNotifyInfo);

        [DllImport("winspool.drv", EntryPoint = "OpenPrinter")]
        public static extern bool OpenPrinter(string szPrinter, out IntPtr hPrinter, IntPtr pd);

        /// <summary>
        /// Level 1 must be used with DOCINFOA, because its three string fields are the layout that
        /// level expects.
        /// </summary>
        [DllImport("winspool.drv", EntryPoint = "StartDocPrinter", CharSet = CharSet.Ansi, ExactSpelling = false, CallingConvention = CallingConvention.StdCall)]
        public static extern bool StartDocPrinter(IntPtr hPrinter, Int32 level, [In, MarshalAs(UnmanagedType.LPStruct)] DOCINFOA di);

        [DllImport("winspool.drv", EntryPoint = "StartPagePrinter")]
        public static extern bool StartPagePrinter(IntPtr hPrinter);

        [DllImport("winspool.drv", EntryPoint = "WritePrinter")]
        public static extern bool WritePrinter(IntPtr hPrinter, byte[] pBytes, Int32 dwCount, out Int32 dwWritten);

        #endregion

        //CONSTANTS DECLARATION

        #region "Constants"

        public static int dwChange = 256;


        #endregion

        //SENDS BYTES TO PRINTER USING DIRECT WINAPI CALL

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool RawPrint(string printer, List<byte> buf, int offset, int count)
        {
            // A null or empty printer name returns false before the list is touched.
            if (string.IsNullOrEmpty(printer))
                return false;

            // GetRange throws if offset or count fall outside the list. For example, offset 2 and
            // count 3 on a 10-byte list send bytes 2 to 4.
            var data = buf.GetRange(offset, count).ToArray();
            return RawPrint(printer, data);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool RawPrint(string printer, byte[] buf)
        {
            if (string.IsNullOrEmpty(printer))
                return false;

            // Escapes are resolved before the printer is opened, so the printer gets the decoded
            // bytes and the decoded length.
            byte[] data = Unescape(buf);
            int written = 0;
            IntPtr hPrinter = new IntPtr(0);
            DOCINFOA di = new DOCINFOA();
            bool success = false;

            try
            {
                di.pDocName = "Printer Data Document";
                di.pDataType = StringResources.GetString(2916);

                // If the printer cannot be opened, none of the document calls run and success
                // stays false.
                bool opened = OpenPrinter(printer.Normalize(), out hPrinter, IntPtr.Zero);
                if (opened)
                {
                    if (StartDocPrinter(hPrinter, 1, di))
                    {
                        if (StartPagePrinter(hPrinter))
                        {
                            // success reflects only WritePrinter: a failed start call leaves it
                            // false, and the results of the end calls are ignored.
                            success = WritePrinter(hPrinter, data, data.Length, out written);
                            EndPagePrinter(hPrinter);
                        }
                        EndDocPrinter(hPrinter);
                    }
                    // Close runs whenever the open succeeded, even if later steps failed.
                    ClosePrinter(hPrinter);
                }

                if (!success)
                {
                    Marshal.GetLastWin32Error();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return success;
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public static System.Collections.Generic.List<byte> Unescape(System.Collections.Generic.List<byte> dat)
        {
            byte[] hexChars = Encoding.ASCII.GetBytes("0123456789abcdefABCDEF");
            // Count is read again on every pass because each conversion shrinks the list by three;
            // stopping before Count - 3 keeps indices i+1 to i+3 in range.
            for (int i = 0; i < dat.Count - 3; i++)
            {
                if (dat[i] == '\\' && (dat[i + 1] == 'x' || dat[i + 1] == 'X'))
                {
                    // Lowercase and uppercase hex digits are accepted here, so both "\x4f" and
                    // "\x4F" convert.
                    if (Array.IndexOf(hexChars, dat[i + 2]) >= 0 && Array.IndexOf(hexChars, dat[i + 3]) >= 0)
                    {
                        var hex = Encoding.ASCII.GetString(dat.ToArray(), i + 2, 2);
                        byte c;
                        if (byte.TryParse(hex, System.Globalization.NumberStyles.HexNumber, null, out c))
                        {
                            // Example: '\', 'x', '4', '1' become the byte 0x41. The first three
                            // are removed, which shifts '1' to index i, and it is then
                            // overwritten. The loop moves past it, so a backslash produced here
                            // never starts a new escape.
                            dat.RemoveRange(i, 3);
                            dat[i] = c;
                        }
                    }
                }
            }
            // The list passed in is changed in place and returned.
            return dat;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static byte[] Unescape(byte[] dat)
        {
            List<byte> dt = new List<byte>();
            // Copying into a new list keeps the caller's array unchanged.
            dt.AddRange(dat);

            return (byte[])Unescape(dt).ToArray();
        }
    }
}

/*
 * Sends raw bytes to a parallel-port printer by opening the port as a file for each job, writing
 * the whole buffer and closing it again. The port name starts empty and is set through Model, and
 * Open and Close do nothing.
 */
using System;
using System.Collections.Generic;
using System.Text;
using CommonHelper;
using Microsoft.Win32.SafeHandles;




using Gma.QrCodeNet.Encoding;
using System.Management;
using GlobalParams;

namespace RenteRa
{
    public partial class LPTPrinterHelper : IPrinterHelper
    {
        private string _Printer;
        private object _Model;
        public bool Print(string data, Encoding _Encode)
        {
            byte[] byteData = PrinterContent.GetByte(data, _Encode);
            return this.Print(byteData);
        }
        public bool Print(byte[] data)
        {
            string printer = this._Printer;
            // Opens for write access only (0x40000000) with OPEN_EXISTING (3) and no sharing; the
            // path is the table prefix followed by the port name, such as LPT1.
            int handle = LPTWinAPI.CreateFile(StringTable.Get(260) + printer, 1073741824u, 0u, IntPtr.Zero, 3u, 0u, IntPtr.Zero);
            // -1 is the invalid-handle result, so a port that cannot be opened returns false
            // without writing.
            if (handle == -1)
            {
                return false;
            }
            uint written = 0u;
            LPTWinAPI.WriteFile(handle, data, data.Length, ref written, IntPtr.Zero);
            LPTWinAPI.CloseHandle(handle);
            // A short write, for example 100 of 120 bytes, reports failure.
            return data.Length == written;
        }

        /// <summary>
        /// 获得打印机列表
        /// </summary>
        /// <returns></returns>
        public List<string> GetPrinterList()
        {
            return new List<string>() { "LPT1" ,"LPT2" ,"LPT3" };
        }
        /// <summary>
        /// 打开打印机
        /// </summary>
        /// <returns></returns>
        public bool Open()
        {
            return true;
        }
        /// <summary>
        /// 关闭打印机
        /// </summary>
        /// <returns></returns>
        public bool Close()
        {
            return true;
        }

        /// <summary>
        /// 其它参数
        /// </summary>
        public object Model
        {
            set
            {
                if (!(value is string))
                {
                    throw new Exception(StringTable.Get(308));
                }
                _Model = value;
                // The same string is kept as the port name used by Print.
                _Printer = (string)value;
            }
            get { return _Model; }
        }
        public LPTPrinterHelper()
        {
            _Printer = "";
            Initialize(this);
        }
    }
}

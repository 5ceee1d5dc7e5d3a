/*
 * Sends raw bytes to a Windows printer named through the Model property, checking the printer's
 * state first through WMI. The Model setter stores the name that Open and Print read, so it must
 * be set first; until then both return false. Print(string) turns text into bytes with the given
 * encoding and hands them to Print(byte[]). That overload checks the printer with
 * GetPrinterOnlineState and then writes through the spooler in one open, document, page and write
 * sequence. No printer handle is kept between calls, so Close has nothing to release.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Management;
using System.Runtime.InteropServices;
using RenteRa;
using CommonHelper;
using LogFileHelper;
namespace RenteRa
{
    /// <summary>
    /// 方式零 发送打印内容到指定的打印机
    /// </summary>
    public class DriverPrinterHelper:IPrinterHelper
    {
        #region 私有变量
        /// <summary>
        /// Target printer name, set only through the Model setter and empty until then.
        /// </summary>
        private string priterName;
        private object model;
        #endregion
        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public DriverPrinterHelper()
        {
            priterName = "";
            model = "";
        }

        #endregion
        #region 外部函数接口
        /// <summary>
        /// 监测打印机是否在线
        /// </summary>
        /// <param name="printerName">打印机名称</param>
        /// <returns>true在线false不在线</returns>
        public bool GetPrinterOnlineState(string printerName)
        {
            // Starts as true and changes only when a printer with the given name is found or the
            // query throws, so a name that matches no Win32_Printer entry is reported as online.
            bool PrinterIsOnline = true;
            try
            {
                string defaultPrinterName = string.Empty;
                bool printerStatusOk = false;
                // Connects to the local machine's default WMI namespace before querying the
                // Win32_Printer class.
                ManagementScope oMS = new ManagementScope();
                oMS.Connect();
                ObjectQuery oQuery = new ObjectQuery("select * from Win32_Printer ");
                ManagementObjectSearcher oSearcher = new ManagementObjectSearcher(oQuery);
                foreach (ManagementObject oItem in oSearcher.Get())
                {
                    // Names are compared after upper-casing and trimming, so " office printer "
                    // matches "OFFICE PRINTER".
                    if (printerName.ToUpper().Trim() != oItem["Name"].ToStringNew().ToUpper().Trim())
                    {
                        continue;
                    }
                    defaultPrinterName = oItem["Name"].ToString().ToLower();
                    // Many drivers report the status as "Unknown" while ready, so only an error
                    // status or offline work counts as not online.
                    printerStatusOk = !oItem["Status"].ToStringNew().Trim().ToLower().Equals("error") && !Convert.ToBoolean(oItem["WorkOffline"]);
                    break;
                }
                // Only a matched printer sets defaultPrinterName, so this check separates a found
                // printer from one that was not found.
                if (false == string.IsNullOrWhiteSpace(defaultPrinterName))
                {
                    PrinterIsOnline = printerStatusOk;
                }
            }
            catch (Exception ex)
            {
                // Any WMI failure, including a refused connection, is logged and treated as
                // offline.
                LoggerManagerHelp.AddInfo("GetPrinterOnlineState", ex);
                PrinterIsOnline = false;
            }
            return PrinterIsOnline;
        }

        /// <summary>
        /// 输出打印机列表
        /// </summary>
        /// <returns>返回打印机格式</returns>
        public List<string> GetPrinterList()
        {
            List<string> list = new List<string>();
            using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("select * from Win32_Printer"))
            {
                foreach (ManagementObject item in searcher.Get())
                {
                    // Entries without a Name are skipped; the list keeps WMI's order and may be
                    // empty.
                    if (item != null && item["Name"] != null)
                    {
                        list.Add(item["Name"].ToString());
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// 显示打印消息
        /// </summary>
        /// <param name="data">显示内容</param>
        /// <returns>成功true失败false</returns>
        public bool Print(string data,Encoding _Encode)
        {
            byte[] rawData = PrinterContent.GetByte(data, _Encode);
            return Print(rawData);
        }

        /// <summary>
        /// 显示打印机消息
        /// </summary>
        /// <param name="data">数据流</param>
        /// <returns>成功true失败false</returns>
        public bool Print(byte[] data)
        {
            string m_PrinterName = priterName;
            int dwWritten = 0;
            IntPtr hPrinter;
            PrinterHookWinAPI.DOCINFOA docInfo;
            bool iResult = false;
            // Fails early when Model was never set, because OpenPrinter needs a name.
            if (string.IsNullOrWhiteSpace(m_PrinterName))
            {
                LoggerManagerHelp.AddFatal("Useless Printer!");
                return false;
            }
            if (false == GetPrinterOnlineState(m_PrinterName)) {
                LoggerManagerHelp.AddFatal("GetPrinterOnlineState");
                return false;
            }
            hPrinter = new IntPtr(0);
            docInfo = new PrinterHookWinAPI.DOCINFOA();
            docInfo.pDocName = "funnyPrinter";
            // RAW makes the spooler pass the bytes to the printer unchanged, so the data must
            // already be in the printer's own command language.
            docInfo.pDataType = "RAW";
            // Each End or Close call sits inside the branch whose Start or Open call succeeded, so
            // only what was opened gets closed; if any step fails, iResult stays false.
            if (PrinterHookWinAPI.OpenPrinter(m_PrinterName.Normalize(), out hPrinter, IntPtr.Zero))
            {
                if (PrinterHookWinAPI.StartDocPrinter(hPrinter, 1, docInfo))
                {
                    if (PrinterHookWinAPI.StartPagePrinter(hPrinter))
                    {
                        // Success reflects only the WritePrinter call; the results of the End
                        // calls are not checked.
                        iResult = PrinterHookWinAPI.WritePrinter(hPrinter, data, data.Length, out dwWritten);
                        PrinterHookWinAPI.EndPagePrinter(hPrinter);
                    }
                    PrinterHookWinAPI.EndDocPrinter(hPrinter);
                }
                PrinterHookWinAPI.ClosePrinter(hPrinter);
            }
            if (iResult == false)
            {
                Marshal.GetLastWin32Error();
            }
            return iResult;
        }

        /// <summary>
        /// 打开打印机
        /// 
        /// </summary>
        /// <returns>成功true失败false</returns>
        public bool Open()
        {
            if (string.IsNullOrWhiteSpace(priterName))
            {
                return false;
            }

            return GetPrinterOnlineState(priterName);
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
        /// 打印型号或名称
        /// </summary>
        /// <returns>品牌、型号</returns>
        public object Model
        {
            get
            {
                return model;
            }
            set
            {
                // Only strings are accepted, and the same value becomes both the returned model
                // and the printer name that Open and Print use.
                if (value is string)
                {
                    priterName = (string)value;
                    this.model = value;
                }
                else
                {
                    throw new Exception("打印机参数错误");
                }
            }
        }
        #endregion
    }
}

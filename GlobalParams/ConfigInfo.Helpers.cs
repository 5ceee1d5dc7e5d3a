using System;
using System.Text;
using System.Windows.Forms;
using LogFileHelper;
using M_Model;

namespace GlobalParams
{
    /// <summary>
    /// 配置文件的读写辅助及默认值设置
    /// </summary>
    public partial class ConfigInfo
    {
        /// <summary>
        /// 配置文件路径
        /// </summary>
        internal static string IniFilePath { get { return iniFilePath; } }

        /// <summary>
        /// 配置项的值，缺少时为 null
        /// </summary>
        internal static string GetSetUpIniValue(string nodeName) { return GetSetUpIni2(nodeName); }

        internal static string GetSetUpIni2Value(string nodeName) { return GetSetUpIni2(nodeName); }

        internal static int GetSetUpIniInt(string nodeName, int _default) { return GetSetUpIni(nodeName, _default); }

        internal static void SetSetUpIniInt(string nodeName, int nodeValue) { SetSetUpIni(nodeName, nodeValue); }

        internal static void SetSysSetValue(string nodeName, string nodeValue) { SetSetUpIni(nodeName, nodeValue); }

        internal static void SetSysSetValue(string nodeName, int nodeValue) { SetSetUpIni(nodeName, nodeValue); }

        /// <summary>
        /// 程序启动目录
        /// </summary>
        internal static object GetAppStartPath()
        {
            return GlobalStatic.AppStartPath;
        }

        /// <summary>
        /// 配置文件目录（GlobalStatic.AppData），不存在时创建
        /// </summary>
        internal static object GetConfigDirectory()
        {
            object path = GlobalStatic.AppData;
            if (!DirectoryExists(path))
            {
                EnsureDirectory(path);
            }
            return path;
        }

        /// <summary>
        /// 重新从文件装载配置
        /// </summary>
        private static void ReloadSetUp()
        {
            cachedSetUpDocument = null;
        }

        internal static bool IsNullOrWhiteSpace(string value) { return string.IsNullOrWhiteSpace(value); }

        internal static bool AreStringsEqual(string first, string second) { return string.Equals(first, second); }

        internal static string TrimText(string value) { return value?.Trim(); }

        internal static bool StartsWithText(string value, string start) { return value.StartsWith(start); }

        internal static string ConcatToString(object value) { return string.Concat(value); }

        internal static int ToGlobalInt(string value) { return value.ToIntGlobal(); }

        internal static object GetEncoding(string name) { return Encoding.GetEncoding(name); }

        internal static void LogInfo(object message)
        {
            LoggerManagerHelp.AddInfo((string)message);
        }

        internal static void LogFatal(object message, object exception)
        {
            LoggerManagerHelp.AddFatal((string)message, (Exception)exception);
        }

        internal static void SetHotKeyKey(M_HotKey hotKey, Keys key) { hotKey.Key = key; }

        internal static void SetRealKeyModifier(M_HotKey hotKey, Keys key) { hotKey.RealKeyModifier = key; }

        internal static void SetKeyModifier(M_HotKey hotKey, KeyModifiers modifier) { hotKey.KeyModifier = modifier; }

        internal static string GetRefundMoneyTemplate() { return GlobalStatic.RefundMoneyTemplate; }

        internal static string GetPaySuccessTemplate() { return GlobalStatic.PaySuccessTemplate; }

        internal static string GetShiftTemplate() { return GlobalStatic.ShiftTemplate; }

        internal static string GetSumStasticsTemplate() { return GlobalStatic.SumStasticsTemplate; }

        internal static int GetHttpWebRequestTimeout() { return GlobalStatic.HttpWebRequestTimeout; }

        internal static void SetHttpWebRequestTimeout(int value) { GlobalStatic.HttpWebRequestTimeout = value; }

        internal static void SetIsFirstLogin(bool value) { GlobalStatic.IsFirstLogin = value; }

        internal static void SetNeverUpdate(bool value) { GlobalStatic.NeverUpdate = value; }

        internal static void SetLogHttpPostRaw(bool value) { GlobalStatic.LogHttpPostRaw = value; }

        internal static void SetCodeReturnRegex(string value) { GlobalStatic.CodeReturnRegex = value; }

        internal static void SetIgnoreScanCodeRegex(string value) { GlobalStatic.IgnoreScanCodeRegex = value; }

        internal static void SetSuspendProcessName(string value) { GlobalStatic.SuspendProcessName = value; }

        internal static void SetHideWelbenoWatingPngs(bool value) { GlobalStatic.HideWelbenoWatingPngs = value; }

        #region 默认值
        internal static void SetIgnoreVersion(string value) { GlobalStatic.IgnoreVersion = value; }
        internal static void SetVersionUpdate(string value) { GlobalStatic.VersionUpdate = value; }
        internal static void SetProxyIP(string value) { GlobalStatic.ProxyIP = value; }
        internal static void SetIsRecordPWD(bool value) { GlobalStatic.IsRecordPWD = value; }
        internal static void SetIsAutoLogin(bool value) { GlobalStatic.IsAutoLogin = value; }
        internal static void SetScanCodeAutoMoneyPage(bool value) { GlobalStatic.ScanCodeAutoMoneyPage = value; }
        internal static void SetReceiveMoneyPageScanCodeAutoReceive(bool value) { GlobalStatic.ReceiveMoneyPageScanCodeAutoReceive = value; }
        internal static void SetEnableUsbScanCode(bool value) { GlobalStatic.EnableUsbScanCode = value; }
        internal static void SetScanCodeTimeOut(int value) { GlobalStatic.ScanCodeTimeOut = value; }
        internal static void SetEnableSerialPortScanCode(bool value) { GlobalStatic.EnabelSerialPortScanCode = value; }
        internal static void SetSerialPortScanCodeName(string value) { GlobalStatic.SerialPortScanCodeName = value; }
        internal static void SetReceiveMoneyHotKeys(M_HotKey value) { GlobalStatic.KeysReceiveMoeny = value; }
        internal static void SetKeysOrderDetail(M_HotKey value) { GlobalStatic.KeysOrderDetail = value; }
        internal static void SetKeyJiaojieban(M_HotKey value) { GlobalStatic.KeyJiaojieban = value; }
        internal static void SetKeyHideShowKeyBoard(M_HotKey value) { GlobalStatic.KeyHideShowKeyBoard = value; }
        internal static void SetKeyReFundPage(M_HotKey value) { GlobalStatic.KeyReFundPage = value; }
        internal static void SetKeySumPage(M_HotKey value) { GlobalStatic.KeySumPage = value; }
        internal static void SetKeyCloseForm(M_HotKey value) { GlobalStatic.KeyCloseForm = value; }
        internal static void SetReceiveMoneyHotKey(M_HotKey value) { GlobalStatic.KeyReceiveMoeny = value; }
        internal static void SetKeyOpenSet(M_HotKey value) { GlobalStatic.KeyOpenSet = value; }
        internal static void SetKeyDetailPort(M_HotKey value) { GlobalStatic.KeyDetailPort = value; }
        internal static void SetKeyNumberTwo(M_HotKey value) { GlobalStatic.KeyNumberTwo = value; }
        internal static void SetIsProtectProcess(bool value) { GlobalStatic.IsProtectProcess = value; }
        internal static void SetIsXuanfuSizeType(int value) { GlobalStatic.IsXuanfuSizeType = value; }
        internal static void SetIsStartVoliceService(bool value) { GlobalStatic.IsStartVoliceService = value; }
        internal static void SetSoundType(int value) { GlobalStatic.SoundType = value; }
        internal static void SetReceiveSuccessAutoClose(bool value) { GlobalStatic.ReceiveSuccessAutoClose = value; }
        internal static void SetPrinterType(M_PrinterType value) { GlobalStatic.PrinterType = value; }
        internal static void SetLptNumber(string value) { GlobalStatic.LPTNumber = value; }
        internal static void SetPrinterPort(int value) { GlobalStatic.PrinterPort = value; }
        internal static void SetPrinterIp(string value) { GlobalStatic.PrinterIP = value; }
        internal static void SetPayPrinterTime(int value) { GlobalStatic.PayPrinterTime = value; }
        internal static void SetRefundPrinterEnable(bool value) { GlobalStatic.RefundPrinterEnable = value; }
        internal static void SetRefundPrinterTime(int value) { GlobalStatic.RefundPrinterTime = value; }
        internal static void SetCloseFormAutoTime(decimal value) { GlobalStatic.CloseFormAutoTime = value; }
        internal static void SetPrinterEncoding(object value) { GlobalStatic.PrinterEncodeing = (Encoding)value; }
        internal static void SetIsPayWayBill(bool value) { GlobalStatic.IsPayWayBill = value; }
        internal static void SetCurrentMoneyRec(M_RecoginzeMoneyType value) { GlobalStatic.CurrentMoneyRec = value; }
        internal static void SetOcrX(int value) { GlobalStatic.OCRX = value; }
        internal static void SetOcrY(int value) { GlobalStatic.OCRY = value; }
        internal static void SetOcrWidth(int value) { GlobalStatic.OCRWidth = value; }
        internal static void SetOcrHeight(int value) { GlobalStatic.OCRHeight = value; }
        internal static void SetOcrMillSecond(int value) { GlobalStatic.OCRMillSecond = value; }
        internal static void SetLedSerialPortMoney(string value) { GlobalStatic.LedSerialPortMoney = value; }
        #endregion
    }
}

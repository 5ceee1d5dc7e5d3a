using System.IO;
using M_Model;

namespace GlobalParams
{
    public partial class GlobalStatic
    {
        private static int httpWebRequestTimeout;

        /// <summary>
        /// HTTP 请求超时（毫秒）
        /// </summary>
        public static int HttpWebRequestTimeout
        {
            get { return httpWebRequestTimeout; }
            set { httpWebRequestTimeout = value; }
        }

        private static string suspendProcessName;

        /// <summary>
        /// 需要挂起的进程名
        /// </summary>
        public static string SuspendProcessName
        {
            get { return suspendProcessName; }
            set { suspendProcessName = value; }
        }

        private static bool hideWelbenoWatingPngs;

        /// <summary>
        /// 是否隐藏等待图片
        /// </summary>
        public static bool HideWelbenoWatingPngs
        {
            get { return hideWelbenoWatingPngs; }
            set { hideWelbenoWatingPngs = value; }
        }

        internal static void SetIgnoreVersion(string value) { IgnoreVersion = value; }

        /// <summary>
        /// 快捷键的保存形式
        /// </summary>
        internal static string ReadHotKeyCode(M_HotKey _hotKey) { return Exetension.GetHotKeyCode(_hotKey); }

        internal static void SetHotKeyTag(M_HotKey _hotKey, string tag) { _hotKey.Tag = tag; }

        internal static void SetHotKeyCommand(M_HotKey _hotKey, EnumCommand command) { _hotKey.Command = command; }

        internal static object GetPrinterTemplatePath() { return ConfigInfo.PrinterTemplatePath; }

        internal static bool FileExists(object path) { return ConfigInfo.FileExists(path); }

        internal static object ReadFileText(object path) { return File.ReadAllText((string)path); }

        internal static void WriteFileText(object path, object text) { File.WriteAllText((string)path, (string)text); }

        internal static void SetOverContent(object ticketSet, object text) { ((M_TicketSet)ticketSet).OverContent = (string)text; }

        internal static object GetOverContent(object ticketSet) { return ((M_TicketSet)ticketSet).OverContent; }

        internal static void SetPrinterShopName(object ticketSet, object text) { ((M_TicketSet)ticketSet).PrinterShopName = (string)text; }

        internal static object GetPrinterShopName(object ticketSet) { return ((M_TicketSet)ticketSet).PrinterShopName; }

        internal static void SetPayItemName(object item, object name) { ((M_PayTicketSetItem)item).Name = (string)name; }

        internal static object GetPayItemName(object item) { return ((M_PayTicketSetItem)item).Name; }

        internal static void SetPayItemChecked(object item, bool value) { ((M_PayTicketSetItem)item).Checked = value; }

        internal static bool GetPayItemChecked(object item) { return ((M_PayTicketSetItem)item).Checked; }
    }
}

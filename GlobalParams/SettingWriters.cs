using System;
using LogFileHelper;

namespace GlobalParams
{
    /// <summary>
    /// 以 INI 方式（节、键）读写设置；设置存储只有一层，节名不分组
    /// </summary>
    public static class IniFileHelper
    {
        public static void IniWriteValue(string section, string key, string value)
        {
            ConfigInfo.SetSetUpIni(key, value);
        }

        public static void IniWriteValue(string section, string key, int value)
        {
            ConfigInfo.SetSetUpIni(key, value);
        }

        public static string IniReadValue(string section, string key)
        {
            return ConfigInfo.GetSetUpIni(key);
        }
    }

    /// <summary>
    /// 应用设置项
    /// </summary>
    public static class ConfigAppSet
    {
        public const string AppSetName = "AppSet";

        public enum AppSetItemSet
        {
            IgnoreVersion,
            ProxyIP,
            UserName,
            UserPwd,
            _LoginInfo,
            IsRecordPWD,
            IsAutoLogin,
            ScanCodeAutoMoneyPage,
            ReceiveMoneyPageScanCodeAutoReceive,
            EnableUsbScanCode,
            EnableInspireScanCode
        }

        /// <summary>
        /// 设置项在存储中的名称
        /// </summary>
        public static string GetEnmuPrivateValue(this Enum value, Type type)
        {
            return Enum.GetName(type, value);
        }
    }

    public static class StringHelper
    {
        /// <summary>
        /// 两个字符串是否不同
        /// </summary>
        public static bool Compare(string oldValue, string newValue)
        {
            return !string.Equals(oldValue, newValue);
        }
    }

    /// <summary>
    /// 设置修改记录
    /// </summary>
    public static class XmlLog
    {
        public static void WriteLog(string name, string value)
        {
            LoggerManagerHelp.AddInfo(name + ":" + value);
        }

        public static void WriteLog(string name, int value)
        {
            WriteLog(name, value.ToString());
        }
    }

    /// <summary>
    /// 全局配置文件
    /// </summary>
    public static class Config
    {
        public static string GlobalString { get { return ConfigInfo.IniFilePath; } }
    }

    /// <summary>
    /// 写配置文件节点；全局配置文件（Config.GlobalString）的节点由设置存储写入
    /// </summary>
    public static class XMLHelper
    {
        public static void WriteElement(string file, string name, string value)
        {
            ConfigInfo.SetSetUpIni(name, value);
        }

        public static void WriteElement(string file, string name, int value)
        {
            ConfigInfo.SetSetUpIni(name, value);
        }
    }

    /// <summary>
    /// 系统配置
    /// </summary>
    public static class GlobalSetting_
    {
        public static void WriteSystemConfig(string name, string value)
        {
            ConfigInfo.SetSetUpIni(name, value);
        }

        public static void WriteSystemConfig(string name, int value)
        {
            ConfigInfo.SetSetUpIni(name, value);
        }
    }
}

using System;
using System.IO;
using System.Windows.Forms;

namespace LogFileHelper
{
    /// <summary>
    /// 分级日志：每次调用在程序目录的 Log 文件夹中追加一行（时间、级别、消息、异常）
    /// </summary>
    public static class LoggerManagerHelp
    {
        private static readonly object lockObj = new object();

        public static void AddInfo(string message) { Write("INFO", message, null); }
        public static void AddInfo(string message, Exception ex) { Write("INFO", message, ex); }
        public static void AddWarn(string message) { Write("WARN", message, null); }
        public static void AddWarn(string message, Exception ex) { Write("WARN", message, ex); }
        public static void AddError(string message, Exception ex) { Write("ERROR", message, ex); }
        public static void AddFatal(string message) { Write("FATAL", message, null); }
        public static void AddFatal(string message, Exception ex) { Write("FATAL", message, ex); }

        private static void Write(string level, string message, Exception ex)
        {
            try
            {
                string dir = Path.Combine(Application.StartupPath, "Log");
                Directory.CreateDirectory(dir);
                string line = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " [" + level + "] " + message
                    + (ex == null ? "" : " " + ex) + Environment.NewLine;
                lock (lockObj)
                {
                    File.AppendAllText(Path.Combine(dir, DateTime.Now.ToString("yyyyMMdd") + ".log"), line);
                }
            }
            catch
            {
            }
        }
    }
}

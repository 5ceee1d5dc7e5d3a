using System;
using System.IO;
using System.Windows.Forms;

namespace Log
{
    /// <summary>
    /// 看门狗日志：在程序旁的同名 .log 文件中追加带时间的一行
    /// </summary>
    public static class LogFile
    {
        private static readonly object lockObj = new object();

        public static void WriteLog(string message)
        {
            try
            {
                lock (lockObj)
                {
                    File.AppendAllText(Path.ChangeExtension(Application.ExecutablePath, ".log"),
                        DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " " + message + Environment.NewLine);
                }
            }
            catch
            {
            }
        }
    }
}

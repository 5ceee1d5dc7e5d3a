using System;
using System.IO;
using System.Windows.Forms;

namespace update
{
    static class Program
    {
        /// <summary>
        /// 看门狗入口：记录路径，开启停止通道，运行隐藏的守护窗体
        /// </summary>
        [STAThread]
        static void Main()
        {
            GlobalParam.ExecutablePath = Application.ExecutablePath;
            string sysTem = Path.Combine(Application.StartupPath, "sys.tem");
            string temLog = Path.Combine(Application.StartupPath, "tem.log");
            GlobalParam.WatchFileNamePath = File.Exists(sysTem) ? sysTem : File.Exists(temLog) ? File.ReadAllText(temLog) : "";
            WatchCommand.Start();
            Application.Run(new Form2());
        }
    }
}

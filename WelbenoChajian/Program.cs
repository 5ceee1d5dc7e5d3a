using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using CCWin;
using CommonHelper;
using GlobalParams;
using LogFileHelper;
using TeltaBex;

namespace WelbenoChajian
{
    static class Program
    {
        /// <summary>
        /// 共享本程序PID的内存映射（随进程存活）
        /// </summary>
        private static SimpleMMF simpleMMF;

        /// <summary>
        /// 语音播放服务
        /// </summary>
        private static SoundHelper soundHelper;

        /// <summary>
        /// 主程序入口：装载配置，共享PID，启动配置中开启的服务，运行主窗体
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            GlobalStatic.AppStartFile = Application.ExecutablePath;
            GlobalStatic.AppData = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "WelbenoChajian");
            try
            {
                ConfigInfo.InitalParm();
            }
            catch (Exception ex)
            {
                LoggerManagerHelp.AddError("系统参数装载中止", ex);
            }
            try
            {
                simpleMMF = new SimpleMMF();
                simpleMMF.WriteWelbenoChajianPID(Process.GetCurrentProcess().Id);
            }
            catch (Exception ex)
            {
                LoggerManagerHelp.AddError("写入PID失败", ex);
            }
            if (GlobalStatic.IsProtectProcess)
            {
                StartWatchDog();
            }
            if (GlobalStatic.IsStartVoliceService)
            {
                soundHelper = new SoundHelper();
                soundHelper.StartPlay();
            }
            Application.Run(new Skin_Metro { Text = "WelbenoChajian" });
        }

        /// <summary>
        /// 启动看门狗：把本程序路径写入它旁边的 tem.log，它未运行时启动它
        /// </summary>
        private static void StartWatchDog()
        {
            try
            {
                File.WriteAllText(Path.Combine(Application.StartupPath, "tem.log"), Application.ExecutablePath);
                if (Process.GetProcessesByName("update").Length == 0)
                {
                    Process.Start(Path.Combine(Application.StartupPath, "update.exe"));
                }
            }
            catch (Exception ex)
            {
                LoggerManagerHelp.AddError("启动看门狗失败", ex);
            }
        }
    }
}

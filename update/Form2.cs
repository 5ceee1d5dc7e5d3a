namespace update
{
    using System;
    using System.Windows.Forms;
    using Log;
    using System.IO;
    using System.Threading;
    using System.Diagnostics;

    public class Form2 : Form
    {
        #region 容器定义
        private System.ComponentModel.IContainer components = null;

        #endregion

        public Form2()
        {
            InitializeComponent();
        }
        private void Form2_Load(object sender, EventArgs e)
        {
            Action action = null;
            SetVisibleCore(false);
            try
            {
                BeginInvoke(action ?? delegate
                {
                    try
                    {
                        this.Hide();
                    }
                    catch { }
                });
                DoStart();
            }
            catch
            {
                
            }
        }
        private void DoStart()
        {
            LaunchState state = new LaunchState();
            state.filePathWelbenoChajian = Path.Combine(GlobalParam.ApplicationStartPath, "sys.tem");
            if (!File.Exists(state.filePathWelbenoChajian))
            {
                state.filePathWelbenoChajian = "";
            }
            string pathListFile = Path.Combine(Application.StartupPath, "tem.log");
            if (string.IsNullOrWhiteSpace(state.filePathWelbenoChajian) && File.Exists(pathListFile))
            {
                state.filePathWelbenoChajian = File.ReadAllText(pathListFile);
            }
            if (string.IsNullOrWhiteSpace(state.filePathWelbenoChajian) || !File.Exists(state.filePathWelbenoChajian))
            {
                LogFile.WriteLog("主程序目录中的tem.log为空。未启动.");
                return;
            }
            state.name = Path.GetFileNameWithoutExtension(state.filePathWelbenoChajian);//获取文件名
            state._millSecond = 1000;
            state._LastTick = Environment.TickCount - 2 * state._millSecond;
            state.checkedCount = 0;
            Thread checkPro = new Thread(new ThreadStart(state.WatchProcesses));
            checkPro.IsBackground = true;
            checkPro.Start();
        }
        #region 代码

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 261);
            this.Name = "Form2";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "小康猫";
            this.WindowState= FormWindowState.Minimized;

            this.Load += new System.EventHandler(this.Form2_Load);
            this.ResumeLayout(false);

        }
        #endregion

        private sealed class LaunchState
        {
            public string filePathWelbenoChajian;
            public string name;
            public int _millSecond;
            public int _LastTick;
            public int checkedCount;

            public void WatchProcesses()
            {
                do
                {
                    if (Environment.TickCount - _LastTick < _millSecond)
                    {
                        Thread.Sleep(10);
                        continue;
                    }
                    _LastTick = Environment.TickCount;
                    if (ProcessHelper.ProcessIsExist(name))
                    {
                        checkedCount = 0;
                        continue;
                    }
                    checkedCount++;
                    LogFile.WriteLog("慢病未启动，检测次数：" + checkedCount + "次");
                    if (checkedCount < 3)
                    {
                        continue;
                    }
                    Process[] processesItem = Process.GetProcesses();
                    for (int i = 0; i < processesItem.Length; i++)
                    {
                        Process process_Item = processesItem[i];
                        // 列出后已退出的进程，Mono 下读它的名称会抛出异常：一并忽略
                        try
                        {
                            if (process_Item.StartInfo != null && process_Item.ProcessName.Contains("BlockingProcess"))
                            {
                                process_Item.Kill();
                            }
                        }
                        catch
                        {
                        }
                        process_Item.Dispose();
                    }
                    ProcessHelper.StartProcess(filePathWelbenoChajian, "");
                    LogFile.WriteLog("慢病启动-完成");
                }
                while (true);
            }
        }

        #endregion
    }
}

using System;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace update
{
    /// <summary>
    /// 调用7z执行解压缩操作
    /// </summary>
    public class ZipFileHelper
    {
        public static bool Unzip(string UnzipPath, string pathzipFile)
        {
            if (File.Exists(pathzipFile))
            {
                try
                {
                    if (Directory.Exists(UnzipPath))
                    {
                        Directory.Delete(UnzipPath, true);
                    }
                }
                catch (Exception)
                {
                }
            }
            else
            {
                return false;
            }
            string temppath = Path.Combine(global::update.GlobalParam.ApplicationStartPath, "7z.exe");
            if (File.Exists(temppath))
            {
                File.Delete(temppath);
            }
            File.WriteAllBytes(temppath, update.Properties.Resources.GetByteResource());
            Directory.CreateDirectory(UnzipPath);
            string[] parm = new string[] { "x \"", pathzipFile, "\" -o\"", UnzipPath, "\" -aoa" };
            string pathzz = string.Concat(parm);

            // 命令行执行7z解压缩文件
            ProcessStartInfo processStartInfo = new ProcessStartInfo();
            processStartInfo.FileName = temppath;
            processStartInfo.Arguments = pathzz;
            processStartInfo.UseShellExecute = false;
            processStartInfo.RedirectStandardOutput = true;
            processStartInfo.RedirectStandardError = true;
            Process pProcess = new Process();
            pProcess.StartInfo = processStartInfo;

            pProcess.EnableRaisingEvents = true;
            pProcess.OutputDataReceived += new DataReceivedEventHandler(p_OutputDataReceived);
            pProcess.Exited += new EventHandler(zErrorDataReceived);
            pProcess.ErrorDataReceived += new DataReceivedEventHandler(p_ErrorDataReceived);
            pProcess.Start();

            pProcess.BeginOutputReadLine();
            pProcess.BeginErrorReadLine();
            pProcess.WaitForExit();
            Console.WriteLine("外部程序退出,退出码:");
            if (pProcess.ExitCode == 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        #region 执行CMD命令行的部分方法
        private static void p_ErrorDataReceived(object sender, DataReceivedEventArgs e)
        {
            string zErrorText = e.Data;
        }

        private static void p_OutputDataReceived(object sender, DataReceivedEventArgs e)
        {
            string zText = e.Data;
            Console.WriteLine("error:" + zText);
        }
        private static void zErrorDataReceived(object sender, EventArgs e)
        {
            e.ToString();
        }
        #endregion
    }

}

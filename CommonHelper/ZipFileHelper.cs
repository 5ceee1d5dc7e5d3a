/*
 * Extracts an archive by running 7z.exe from the application start directory as a child process
 * and reports success from its exit code. The target directory is optionally wiped, then recreated
 * if missing. The call blocks until the tool exits.
 */
using System.IO;
using System.Diagnostics;
using System.Security.Principal;
using GlobalParams;

namespace CommonHelper
{
	public static class ZipFileHelper
	{
    /// <summary> 解压文件(zip) 
    /// </summary> 
    /// <param name="pathzipFile">压缩文件</param> 
    /// <param name="UnzipPath">解压文件存放路径 例如C:\unzip\ </param> 
    public static bool Unzip(string UnzipPath, string pathzipFile, bool isDeleteDir = true)
		{
            // Returns false before touching the target directory when the archive is missing.
            if (!File.Exists(pathzipFile))
            {
                return false;
            }

            if (Directory.Exists(UnzipPath))
            {
                if (isDeleteDir)
                {
                    // Recursive delete clears earlier extractions; when isDeleteDir is false,
                    // existing files stay and -aos leaves them unchanged.
                    Directory.Delete(UnzipPath, true);
                }
            }

            string cmdPath = Path.Combine(GlobalStatic.AppStartPath, "7z.exe");

            if (!Directory.Exists(UnzipPath))
            {
                Directory.CreateDirectory(UnzipPath);
            }

            System.Diagnostics.Process proc = new System.Diagnostics.Process();

            // 7-Zip arguments: x extracts with full paths, -aos skips existing files, -o sets the
            // output directory with no space; quotes keep paths with spaces intact.
            string cmd = ("x" +
                 " " + "\"" + pathzipFile + "\"" +
                 " " + "-aos" +
                 " " + "-o" + "\"" + UnzipPath + "\"");

            System.Diagnostics.ProcessStartInfo psi = new System.Diagnostics.ProcessStartInfo();
            psi.FileName = cmdPath;
            psi.Arguments = cmd;
            //不显示exe程序窗口
            psi.UseShellExecute = false;
            psi.RedirectStandardOutput = true;
            psi.RedirectStandardError = true;

            proc.StartInfo = psi;

            proc.Exited += (e, o) =>
            {
                var s = o.ToString();
            };

            proc.OutputDataReceived += delegate (object sender, DataReceivedEventArgs e)
            {
                var output = e.Data;
            };

            proc.ErrorDataReceived += delegate (object sender, DataReceivedEventArgs e)
            {
                var output = e.Data;
            };

            //允许触发exit事件
            proc.EnableRaisingEvents = true;
            proc.Start();

            // Both redirected pipes are read asynchronously so they keep draining; the handlers
            // discard each line.
            proc.BeginOutputReadLine();
            proc.BeginErrorReadLine();

            proc.WaitForExit();

            // Only exit code 0 counts as success; any warning or error code returns false.
            return proc.ExitCode == 0;
        }
    }
}

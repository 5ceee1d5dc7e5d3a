/*
 * Starts the newest matching assembly found under the launcher's folder. Main takes a named mutex
 * and quits if another launcher already holds it. When NeedsElevation reports a non-administrator
 * on NT 6 or later, Main relaunches itself with a resource-supplied verb. Otherwise it sorts
 * version-named subfolders newest first, asks GetStartExe to scan each one, and falls back to the
 * startup folder itself. StartProcess runs whatever was found, and any exception is written to a
 * file beside the executable.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Security.Principal;
using System.Threading;
using System.Windows.Forms;
using CommonHelper.SingleClass;
namespace SingleInstanceLauncher
{
	internal static class StartupLauncher
	{
        [STAThread]
		private static void Main(string[] args)
		{
			bool forceShowUI = false;
			// When the first argument contains a resource-supplied token, StartProcess adds a
			// resource-supplied argument to the child it starts.
			if (args.Length > 0 && args[0].ToLower().Contains(StringResources.GetString(94)))
			{
				forceShowUI = true;
			}
			try
			{
				bool createdNew;
				// The mutex is created owned, so it stays held until this process ends; the sleep
				// at the end keeps it held for three seconds after the launch.
				Mutex mutex = new Mutex(true, StringResources.GetString(106), out createdNew);
				if (!createdNew)
				{
					return;
				}
				if (NeedsElevation())
				{
					StartProcess(Application.ExecutablePath, forceShowUI, StringResources.GetString(168));
					return;
				}
                string startExe = string.Empty;
                // startExe starts empty, so this search always runs.
                if (string.IsNullOrWhiteSpace(startExe) || !File.Exists(startExe))
                {
                    List<string> revisions = UtilitySingle.GetRevisionList(Application.StartupPath);
                    for (int i = 0; i < revisions.Count; i++)
                    {
                        for (int j = i + 1; j < revisions.Count; j++)
                        {
                            if (UtilitySingle.CompareVersion(revisions[j], revisions[i]))
                            {
                                string temp = revisions[i];
                                revisions[i] = revisions[j];
                                revisions[j] = temp;
                            }
                        }
                    }
                    foreach (string item in revisions)
                    {
                        if(UtilitySingle.GetStartExe(ref startExe,Path.Combine(Application.StartupPath,item)))
                            break;
                    }
                }
                if (string.IsNullOrWhiteSpace(startExe) || !File.Exists(startExe))
                {
                    UtilitySingle.GetStartExe(ref startExe, Application.StartupPath);
                }
                // If no folder held a match, the run ends without any message.
                if (string.IsNullOrWhiteSpace(startExe) || !File.Exists(startExe))
                    return;

                StartProcess(startExe, forceShowUI);
                Thread.Sleep(3000);
			}
			catch (Exception ex)
			{
				try
				{
					// Writes the message and stack trace to a file whose name comes from string
					// resources; a failed write is swallowed, so the launcher still exits quietly.
					File.WriteAllText(Path.Combine(Application.StartupPath, StringResources.GetString(182)),  ex.Message + "\r\n" + ex.StackTrace);
				}
				catch
				{
				}
			}
		}
		public static bool NeedsElevation()
		{
			WindowsIdentity identity;
            WindowsPrincipal principal;
			if(Environment.OSVersion.Platform==PlatformID.Win32NT && Environment.OSVersion.Version.Major>= 6)
			{
				identity = WindowsIdentity.GetCurrent();
				principal = new WindowsPrincipal(identity);
			}
            else
            {
                return false;
            }
			// A non-elevated administrator token under UAC normally does not report the
			// Administrators role, so that case also returns true.
			if(!principal.IsInRole(WindowsBuiltInRole.Administrator))
			{
				return true;
			}
			return false;
		}

        public static void StartProcess(object fileName, bool passArguments, string verb = "")
		{
			ProcessStartInfo startInfo = null;
			
				startInfo = new ProcessStartInfo();
				// The object argument must be a string or the cast throws; an empty verb starts
				// the file normally.
				startInfo.FileName = (string)fileName;
           
			if (passArguments)
			{
				startInfo.Arguments = StringResources.GetString(236);
			}
            
			startInfo.Verb = verb;
			Process.Start(startInfo);
		}
	}
}

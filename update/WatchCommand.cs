namespace update
{
    using System;
    using System.IO;
    using System.Diagnostics;
    public class WatchCommand
    {
        public static void Start()
        {
            string path;
            string path2;
            FileSystemWatcher watcher;
            if (string.IsNullOrWhiteSpace(GlobalParam.WatchFileDir))
            {
                return;
            }
            path = Path.Combine(GlobalParam.WatchFileDir, GetResourceString(220));
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }//如果文件夹不存在,则新建
            path2 = Path.Combine(path, "pss.txt");
            if (File.Exists(path2))
            {
                File.Delete(path2);
            }//删除文件
            watcher = new FileSystemWatcher();
            watcher.Path = path;
            watcher.Filter = "pss.txt";  //设定监控文件
            watcher.EnableRaisingEvents = true;
            watcher.NotifyFilter = NotifyFilters.FileName
                | NotifyFilters.DirectoryName
                | NotifyFilters.Attributes
                | NotifyFilters.Size
                | NotifyFilters.LastWrite
                | NotifyFilters.LastAccess
                | NotifyFilters.CreationTime
                | NotifyFilters.Security;
            // 设定是否监控子文件夹
            watcher.IncludeSubdirectories = false;
            watcher.Changed += new FileSystemEventHandler(OnProcess);
        }
        private static void OnProcess(object source, FileSystemEventArgs e)
        {
            string watchDir = Path.Combine(GlobalParam.WatchFileDir, GetResourceString(220));
            string watchFilePath = Path.Combine(watchDir, "pss.txt");
            Process[] p;
            string filename;
            if (!File.Exists(watchFilePath))
            {
                return;
            }
            GlobalParam.IsCloseWatchDog = true;
            p = Process.GetProcesses();
            filename = Path.GetFileNameWithoutExtension(GlobalParam.WatchFileNamePath);
            foreach (var item in p)
            {
                if (ProcessHelper.IsProgram(item, filename))
                {
                    item.Kill();
                    break;
                }
            }
            File.Delete(watchFilePath);
            Environment.Exit(0);
        }
        private static string GetResourceString(int index)
        {
            return StringResources.StringTable.GetString(index);
        }
    }
}

using System;
using System.Diagnostics;
using System.IO;

namespace update
{
    public static class ProcessHelper
    {
        /// <summary>
        /// 该名称的程序是否在运行
        /// </summary>
        public static bool ProcessIsExist(string name)
        {
            foreach (Process process in Process.GetProcesses())
            {
                try
                {
                    if (IsProgram(process, name))
                    {
                        return true;
                    }
                }
                finally
                {
                    process.Dispose();
                }
            }
            return false;
        }

        /// <summary>
        /// 进程是否为该名称的程序（Mono 下托管程序的进程名是 mono 的，程序文件在它的模块中）
        /// </summary>
        public static bool IsProgram(Process process, string name)
        {
            try
            {
                if (string.Equals(process.ProcessName, name, StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }
                if (process.ProcessName.StartsWith("mono", StringComparison.OrdinalIgnoreCase))
                {
                    foreach (ProcessModule module in process.Modules)
                    {
                        if (string.Equals(Path.GetFileNameWithoutExtension(module.ModuleName), name, StringComparison.OrdinalIgnoreCase))
                        {
                            return true;
                        }
                    }
                }
            }
            catch
            {
            }
            return false;
        }

        /// <summary>
        /// 启动程序
        /// </summary>
        public static void StartProcess(string path, string args)
        {
            Process.Start(path, args);
        }
    }
}

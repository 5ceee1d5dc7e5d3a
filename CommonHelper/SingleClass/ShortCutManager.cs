/*
 * Finds Windows shortcut (.lnk) files in the user's desktop, the Start Menu, and the all-users
 * desktop, and creates or deletes such files. Each folder scan ends in SetShortCutInfo, which
 * loads every .lnk through the WSH COM shell to read its target. It then applies an optional
 * keyword filter and adds each target only once to a list that the caller supplies. Creation goes
 * through CreateShortCut, which replaces any file with the same name and reports success or
 * failure as a bool instead of throwing.
 */
using IWshRuntimeLibrary;
using System;

using System.Collections.Generic;

using System.Linq;

using System.Text;

using System.Runtime.InteropServices;

using System.IO;



namespace CommonHelper.SingleClass

{

    /// <summary>

    /// 快捷方式管理类

    /// </summary>

    public class ShortCutManager

    {



        #region 创建快捷方式



        /// <summary>

        /// 获取当前用户桌面的物理磁盘目录，

        /// 而不是“我的文档\桌面”目录

        /// </summary>

        [DllImport("shfolder.dll", CharSet = CharSet.Auto)]

          private static extern int SHGetFolderPath(IntPtr hwndOwner, int nFolder, IntPtr hToken, int dwFlags, StringBuilder lpszPath);





        /// <summary>

        /// 获取所有用户的桌面的物理磁盘目录

        /// </summary>

        public static string GetAllUsersDesktopFolderPath()

        {

            // 260 characters is the usual Windows MAX_PATH buffer; casting CommonDesktopDirectory
            // works because SpecialFolder values equal the shell's CSIDL codes.
            StringBuilder sb = new StringBuilder(260);

            SHGetFolderPath(IntPtr.Zero, (int)Environment.SpecialFolder.CommonDesktopDirectory, IntPtr.Zero, 0, sb);

            return sb.ToString();

        }



        public static List<ShortCutModel> GetAllShortCut(string[] pars)

        {

            // Each source deduplicates only its own results by target, so one target can appear
            // once per source in the merged list.
            List<ShortCutModel> temp = GetDesktopShortCut(pars);

            temp.AddRange(GetStartMenuShortCut(pars));

            temp.AddRange(GetAllShortCut(  GetAllUsersDesktopFolderPath(), pars));

            return temp;

        }



        /// <summary>

        /// 获取用户桌面和开始菜单下的葫芦侠快捷方式

        /// </summary>

        public static List<ShortCutModel> GetWelbenoShortCut()

        {

            // Keeps shortcuts whose name, .lnk path or target contains ".exe" or the keyword. The
            // all-users desktop is not searched here.
            string[] parsms = new string[] { ".exe", "葫芦侠" };

            var temp = GetDesktopShortCut(parsms);

            temp.AddRange(GetStartMenuShortCut(parsms));

            return temp;

        }







        /// <summary>

        /// 获取用户桌面上的快捷方式

        /// </summary>

        public static List<ShortCutModel> GetDesktopShortCut(string[] parsms = null)

        {

            string desktopPath = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);

            return GetAllShortCut(desktopPath, parsms);

        }



        /// <summary>

        /// 获取用户开始菜单下的快捷方式

        /// </summary>

        public static List<ShortCutModel> GetStartMenuShortCut(string[] parsms = null)

        {

            string StartMenuPath = Environment.GetFolderPath(Environment.SpecialFolder.StartMenu);

            List<ShortCutModel> results = GetAllShortCut(StartMenuPath, parsms);







            // After the root, each subfolder whose path lacks the excluded marker is scanned, plus
            // one level below it. Programs\Tools\x.lnk is found, but Programs\Tools\Sub\y.lnk is
            // not.
            DirectoryInfo root = new DirectoryInfo(StartMenuPath);



            foreach (DirectoryInfo d in root.GetDirectories())

            {

                if (Directory.Exists(d.FullName) && !d.FullName.Contains("WeChat"))

                {

                    results.AddRange(GetAllShortCut(d.FullName, parsms));

                    foreach (DirectoryInfo d2 in d.GetDirectories())

                    {

                        results.AddRange(GetAllShortCut(d2.FullName, parsms));

                    }







                }

            }



            return results;

        }



        /// <summary>

        /// 获取目录下的快捷方式

        /// </summary>

        /// <param name="path">目录</param>

        /// <param name="parsms">过滤条件（名称、快捷方式路径或目标路径匹配上其中1个即保留）</param>

        public static List<ShortCutModel> GetAllShortCut(string path, string[] parsms = null)

        {

            List<ShortCutModel> result = new List<ShortCutModel>();

            // Only .lnk files directly in this folder are read. Directory.GetFiles throws if the
            // folder is missing.
            string[] files = Directory.GetFiles(path, "*.lnk");

            foreach (string file in files)

            {

                SetShortCutInfo(file, parsms, result);

            }

            return result;

        }



        /// <summary>
        /// The object parameters are cast back to string and string[] below.
        /// </summary>
        private static void SetShortCutInfo(object file, object parsms, List<ShortCutModel> result)

        {

            ShortCutModel canshu = new ShortCutModel()

            {

                Name = Path.GetFileNameWithoutExtension(file.ToString()),

                Filepath = file.ToString()

            };



            WshShell shell = new WshShell();

            // CreateShortcut on an existing path opens that .lnk for reading; nothing is written
            // unless Save is called.
            IWshShortcut shortcut = (IWshShortcut)shell.CreateShortcut(file.ToString());

            canshu.FileTargetPath = shortcut.TargetPath;

            string nn = shortcut.FullName;

            // A null or empty filter keeps every shortcut.
            if (parsms != null && (parsms as string[]).Length > 0)

            {

                // Both sides are upper-cased, so matching ignores case, and one hit among the
                // parameters is enough. With parameter "exe", target "C:\App\run.EXE" matches.
                if ((parsms as string[]).Where(pp => canshu.Name.ToUpper().Contains(pp.ToUpper()) || canshu.Filepath.ToUpper().Contains(pp.ToUpper()) || canshu.FileTargetPath.ToUpper().Contains(pp.ToUpper())).Count() < 1)

                {

                    return;

                }

            }

            // A shortcut is dropped if an earlier one in this list has the exact same target
            // string, so the first file found wins.
            if (result.Where(x => x.FileTargetPath == canshu.FileTargetPath).Count() <= 0)

            {

                result.Add(canshu);

            }

        }







        /// <summary>

        /// 在当前用户桌面创建快捷方式

        /// </summary>

        /// <param name="shortName">快捷方式名称</param>

        /// <param name="exePath">快捷方式对应的应用程序路径</param>

        public static bool CreateDesktopShortCut(string shortName, string exePath)

        {

            string desktopPath = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);

            return CreateShortCut(desktopPath, shortName,exePath);



        }



        /// <summary>

        /// 创建快捷方式

        /// </summary>

        /// <param name="filePath">快捷方式所在文件夹</param>

        /// <param name="shortName">快捷方式名称</param>

        /// <param name="targetPath">快捷方式对应的应用程序路径</param>

        /// <returns>bool</returns>

        public static bool CreateShortCut(string filePath, string shortName, string targetPath)

        {
            WshShell shell =default;
            IWshShortcut shortcut = default;
            try

            {

                filePath = Path.Combine(filePath, shortName + ".lnk");   //快捷方式文件路径
                // Removing the old file makes the save start fresh. File.Delete does nothing when
                // the file is absent.
                System.IO.File.Delete(filePath);
                shell = new WshShellClass();
                shortcut = (IWshShortcut)shell.CreateShortcut(filePath);
                shortcut.TargetPath = targetPath;   //快捷方式所指向的目标路径
                shortcut.WindowStyle = 1; //    //目标应用程序的窗口状态分为三种       
                                          //1.Normal 正常大小的窗口
                                          //3.Maximized 最大化窗口
                                          //7.Minimized 最小化 窗口
                shortcut.Description = shortName;   //描述
                shortcut.Arguments = "";    //启动参数
                // This is the process's current directory, not the target's folder.
                shortcut.WorkingDirectory = Environment.CurrentDirectory;   //起始位置
                shortcut.Save();

                return true;
            }

            catch (Exception)

            {

                // Any failure, including COM errors, becomes false, and the exception is
                // discarded.
                return false;

            }

        }





        /// <summary>

        /// 创建快捷方式

        /// </summary>

        /// <param name="filePath">快捷方式文件路径</param>

        /// <param name="targetPath">快捷方式对应的应用程序路径</param>

        /// <returns>bool</returns>

        public static bool CreateShortCut(string filePath, string targetPath)

        {

            // "C:\Links\App.lnk" splits into folder "C:\Links" and name "App". A path with no
            // backslash makes Substring throw here, outside the inner try.
            string short_name = filePath.Substring(0, filePath.LastIndexOf('\\'));

            string sc_name = Path.GetFileNameWithoutExtension(filePath);



            if (CreateShortCut(short_name, sc_name, targetPath))

                return true;



            return false;

        }



        /// <summary>

        /// 删除快捷方式

        /// </summary>

        /// <returns>bool</returns>

        public static bool DeleteDesktopShortCut(ShortCutModel _path)

        {

            string file_path = _path.Filepath;

            string sc_filepath = file_path;

            // Any path in the model is deleted, not only desktop ones. The result is true whether
            // or not the file existed.
            if (System.IO.File.Exists(sc_filepath))

            {

                System.IO.File.Delete(sc_filepath);

            }

            return true;

        }

        #endregion

    }

}

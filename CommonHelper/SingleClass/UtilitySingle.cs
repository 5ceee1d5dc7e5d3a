using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Reflection;

namespace CommonHelper.SingleClass
{
    /// <summary>
    /// 工具类
    /// </summary>
    public class UtilitySingle
    {
        /// <summary>
        /// 工具 字符串转换为整数
        /// </summary>
        /// <param name="str">待转换的字符串</param>
        /// <param name="_default">当格式转换出现异常时，可提供一个默认值（默认值为0）</param>
        /// <returns>返回整数</returns>
        public static int ToInt(string str, int _default = 0)
        {
            int num = 0;
            bool isNum = false;
            isNum = int.TryParse(str, out num);
            if (!isNum)
            {
                //如果没有成功转换字符串
                num = _default;
            }
            return num;
        }
        /// <summary>
        /// 工具 字符比较版本大小
        /// </summary>
        /// <param name="ver1">版本1</param>
        /// <param name="ver2">版本2</param>
        /// <returns>true为1比2新</returns>
        public static bool CompareVersion(string ver1, string ver2)
        {
            string[] v2;
            int n = 0;
            bool isNew = false;
            // A null argument makes Split throw; the empty catch turns that into false.
            try
            {
                string[] v1 = ver1.Split(new string[] { "." }, StringSplitOptions.RemoveEmptyEntries);
                v2 = ver2.Split(new string[] { "." }, StringSplitOptions.RemoveEmptyEntries);
                // As many parts as the longer version has are compared, so "1.2.1" vs "1.2" gives true.
                for (; n < Math.Max(v1.Length, v2.Length); n++)
                {
                    // Positions past the end of either version are treated as 0, so
                    // "1.2" vs "1.2.5" gives false. Missing or non-numeric parts on either side
                    // read as 0 through ToInt, so "1.x" compares like "1.0".
                    int p1 = v1.Length > n ? ToInt(v1[n]) : 0;
                    int p2 = v2.Length > n ? ToInt(v2[n]) : 0;
                    if (p2 > p1)
                    {
                        break;
                    }
                    // The first differing part decides; "1.10" vs "1.9" gives true because 10
                    // > 9 as numbers, not as text.
                    if (p2 < p1)
                    {
                        isNew = true;
                        break;
                    }
                }
            }
            catch { }
            return isNew;
        }

        /// <summary>
        /// 工具 释放控件的所有资源
        /// </summary>
        /// <param name="ctrl">控件</param>
        public static void DisposeControls(Control ctrl)
        {
            List<Control> _comlist = null;
            if (ctrl == null || ctrl.IsDisposed)
            {
                return;
            }
            _comlist = new List<Control>();
            foreach (Control _control in ctrl.Controls)
            {
                _comlist.Add(_control);
            }
            // The children are copied out first because disposing a control removes it from its
            // parent's collection, which would change the list while foreach walks it.
            ctrl.Controls.Clear();
            foreach (Control _control in _comlist)
            {
                _control.Dispose();
            }
        }

        /// <summary>
        /// 工具 获取目录下所有补丁
        /// </summary>
        /// <param name="path">目录</param>
        /// <returns>补丁列表</returns>
        public static List<string> GetRevisionList(string path)
        {
            string[] dirs = Directory.GetDirectories(path);
            string strVersion = null;
            List<string> strReturn = new List<string>();
            for (int i = 0; i < dirs.Length; i++)
            {
                strVersion = Path.GetFileName(dirs[i]);
                // Only folder names made of digits alone count as patches, such as "105"; "v105"
                // or "1.0" are left out.
                if (Regex.IsMatch(strVersion, @"^\d+$"))
                {
                    strReturn.Add(strVersion);
                }
            }
            return strReturn;
        }

        /// <summary>
        /// 工具 获取主控执行文件路径
        /// </summary>
        /// <param name="filePathWelbenoChajian">存储主控执行文件路径</param>
        /// <param name="str">搜索路径</param>
        public static bool GetStartExe(ref string filePathWelbenoChajian, string str)
        {
            bool isStarEXE = false;
            string[] files = Directory.GetFiles(str, "*.exe");
            string file;
            for (int i = 0; i < files.Length; i++)
            {
                file = files[i];
                if (!File.Exists(file))
                {
                    continue;
                }
                try
                {
                    // LoadFile keeps each file loaded for the life of the process, and files that
                    // are not .NET assemblies throw and are skipped by the empty catch.
                    if (string.Equals("WelbenoChajian", Assembly.LoadFile(file).GetName().Name, StringComparison.CurrentCultureIgnoreCase))
                    {
                        filePathWelbenoChajian = file;
                        isStarEXE = true;
                        // The first matching file in the order GetFiles returns them wins.
                        break;
                    }
                }
                catch { }
            }
            return isStarEXE;
        }
    }
}

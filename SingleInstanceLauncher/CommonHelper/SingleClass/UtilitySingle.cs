/*
 * Helpers for the launcher: they parse integers with a fallback, compare dotted version strings
 * numerically, list subfolders whose names are four-part versions, and search one folder for a
 * file whose loaded assembly has a fixed name. In Main, GetRevisionList supplies the folder names,
 * CompareVersion orders them, and GetStartExe scans them one by one. DisposeControls is a separate
 * WinForms cleanup helper, and none of the methods keep state between calls.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
namespace CommonHelper.SingleClass
{
    public class UtilitySingle
    {
        /// <summary>
        /// Falls back to _default for null, empty, non-numeric or out-of-range text, so "12a" gives
        /// 0 unless another default is passed.
        /// </summary>
        public static int ToInt(string str, int _default = 0)
        {
            int iValue;
            bool bResult;
            bResult = int.TryParse(str, out iValue);
            if (!bResult)
            {
                iValue = _default;
            }
            return iValue;
        }

        /// <summary>
        /// Returns true only when ver1 is strictly newer than ver2, comparing part by part as
        /// integers. For example, "1.10" against "1.9" compares 10 with 9, so the result is true,
        /// and equal versions give false. Non-numeric parts count as 0, and a null argument makes
        /// Split throw, which the empty catch turns into false.
        /// </summary>
        public static bool CompareVersion(string ver1, string ver2)
        {
            bool result = false;

            try
            {
                string[] vers = ver1.Split(new string[] { "." }, StringSplitOptions.RemoveEmptyEntries);
                string[] vers2 = ver2.Split(new string[] { "." }, StringSplitOptions.RemoveEmptyEntries);

                for (int i = 0; i < Math.Max(vers.Length, vers2.Length); i++)
                {
                    // Positions past the end of either version are treated as 0.
                    int part = vers.Length > i ? ToInt(vers[i], 0) : 0;
                    int part2 = vers2.Length > i ? ToInt(vers2[i], 0) : 0;
                    if (part2 > part)
                    {
                        break;
                    }
                    if (part2 < part)
                    {
                        result = true;
                        break;
                    }
                }
            }
            catch
            {

            }

            return result;
        }

        /// <summary>
        /// Disposes only the direct children, never ctrl itself. The children are copied to a list
        /// and the collection is cleared first, so nothing is disposed while the Controls
        /// collection is being enumerated.
        /// </summary>
        public static void DisposeControls(Control ctrl)
        {
            if (ctrl == null || ctrl.IsDisposed)
            {
                return;
            }
            List<Control> disposeCtls = new List<Control>();
            foreach (Control c in ctrl.Controls)
            {
                disposeCtls.Add(c);
            }
            ctrl.Controls.Clear();
            foreach (Control c in disposeCtls)
            {
                c.Dispose();
            }
        }
        public static List<string> GetRevisionList(string path)
        {
            string[] di = Directory.GetDirectories(path);
            string dirName = null;

            List<string> lst = new List<string>();
            for (int i = 0; i < di.Length; i++)
            {
                dirName = di[i].Substring(di[i].LastIndexOf('\\') + 1);
                if (Regex.IsMatch(dirName, @"^\d{1,}\.\d{1,}\.\d{1,}\.\d{1,}$"))
                {
                    lst.Add(dirName);
                }
            }
            return lst;
        }
        /// <summary>
        /// Returns the first matching file whose assembly name is WelbenoChajian, compared without
        /// regard to case. On false, filePathWelbenoChajian is left unchanged.
        /// </summary>
        public static bool GetStartExe(ref string filePathWelbenoChajian, string str)
        {
            bool flag = false;
            // Searches only the top level of str, using a file pattern fetched from string
            // resources.
            string[] array = Directory.GetFiles(str, StringResources.GetString(54));
            string[] array2 = array;
            int num = 0;
            while (true)
            {
                if (num < array2.Length)
                {
                    string text = array2[num];
                    if (File.Exists(text))
                    {
                        // LoadFile throws for files that are not .NET assemblies or cannot be
                        // loaded; the empty catch skips them, and the loop moves on to the next
                        // file.
                        try
                        {
                            if (string.Equals("WelbenoChajian", Assembly.LoadFile(text).GetName().Name, StringComparison.CurrentCultureIgnoreCase))
                            {
                                flag = true;
                                filePathWelbenoChajian = text;
                                break;
                            }
                        }
                        catch
                        {
                        }
                    }
                    num++;
                    continue;
                }
                return flag;
            }
            return flag;
        }
    }
}

/*
 * Reads program settings from the XML setup document: the list of payment ways, integer settings
 * with a fallback, and the stored login name and password. GetPayWays takes the child element
 * names under one node, and if there are none it writes three fixed entries through SetSetUpPayWay
 * and scans again. A recursive folder copy helper sits alongside.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.IO;
using System.Windows.Forms;


namespace GlobalParams
{
    /// <summary>
    /// 列出配置文件的配置参数。
    /// </summary>
    public partial class ConfigInfo
    {
        /// <summary>
        /// 支付方式
        /// </summary> 
        public static string[] GetPayWays
        {
            get
            {                
                List<string> nodeVal = new List<string>();

                XmlDocument _xmlDoc = GetAllSetUpIni;
                // The child elements' names, not their text or attributes, become the returned pay
                // ways.
                XmlNode PayWays = _xmlDoc.SelectSingleNode(LookupText(382));
                if (PayWays != null)
                {
                    foreach (XmlNode xn in PayWays.ChildNodes)
                    {
                        nodeVal.Add(xn.Name);
                    }
                }

                // An empty list after the first scan, whether the node is missing or has no
                // children, triggers the fixed defaults. The document is fetched again so the
                // second scan sees what those calls stored. If it still finds nothing, an empty
                // array is returned.
                if (nodeVal.Count <= 0)
                {
                    //静态数据
                    SetSetUpPayWay(LookupText(574), LookupText(600), LookupText(666), LookupText(676));
                    SetSetUpPayWay(LookupText(688), LookupText(710), LookupText(742), LookupText(676));
                    SetSetUpPayWay(LookupText(750), LookupText(778), LookupText(808), LookupText(818));

                    _xmlDoc = GetAllSetUpIni;
                    PayWays = _xmlDoc.SelectSingleNode(LookupText(382));
                    if (PayWays != null)
                    {
                        foreach (XmlNode xn in PayWays.ChildNodes)
                        {
                            nodeVal.Add(xn.Name);
                        }
                    }
                }
                return nodeVal.ToArray();
            }
        }

        /// <summary>
        /// 取配置文件中配置项的值。
        /// </summary>
        /// <param name="nodeName">配置项的名称。</param>
        /// <param name="_default">缺省值</param>
        /// <returns>配置项的值。</returns>
        public static int GetSetUpIni(string nodeName,int _default)
        {
            string nodeVal;
            int Value;

            nodeVal = GetSetUpIniValue(nodeName);
            // Convert.ToInt32 gives 0 for a null string and throws FormatException for non-numeric
            // text.
            Value = Convert.ToInt32(nodeVal);
            // A stored 0 is treated the same as a missing value. For example, "0" or null returns
            // _default, while "5" returns 5.
            if (Value == 0)
                Value = _default;

            return Value;
        }
        public static void CopyFolder(string strFromPath, string strToPath)
        {
            //如果源文件夹不存在，则返回
            if (!Directory.Exists(strFromPath))
            {
                return;
            }
            //取得要拷贝的文件夹名
            string strFolderName = strFromPath.Substring(strFromPath.LastIndexOf("\\") + 1, strFromPath.Length - strFromPath.LastIndexOf("\\") - 1);
            //如果目标文件夹中没有源文件夹则在目标文件夹中创建源文件夹
            if (!Directory.Exists(strToPath + "\\" + strFolderName))
            {
                Directory.CreateDirectory(strToPath + "\\" + strFolderName);
            }
            //创建数组保存源文件夹下的文件名
            string[] strFiles = Directory.GetFiles(strFromPath);
            for (int i = 0; i < strFiles.Length; i++)
            {
                //循环拷贝文件
                string strFileName = strFiles[i].Substring(strFiles[i].LastIndexOf("\\") + 1, strFiles[i].Length - strFiles[i].LastIndexOf("\\") - 1);
                // Existing files at the destination are overwritten.
                File.Copy(strFiles[i], strToPath + "\\" + strFolderName + "\\" + strFileName, true);
            }
            //创建DirectoryInfo实例
            DirectoryInfo dirInfo = new DirectoryInfo(strFromPath);
            //取得源文件夹下的所有子文件夹名称
            DirectoryInfo[] ZipDirectory = dirInfo.GetDirectories();
            for (int j = 0; j < ZipDirectory.Length; j++)
            {
                //获取子文件夹名
                string SourceFolderName = ZipDirectory[j].ToString();
                string SourceFolderPath = strFromPath + "\\" + SourceFolderName;
                //把得到的子文件夹当成新的源文件夹，从头开始新一轮的拷贝
                CopyFolder(SourceFolderPath, strToPath + "\\" + strFolderName);//递归
            }
        }
        /// <summary>
        /// 系统登录。
        /// </summary>
        public static void InitalLogin()
        {
            // Values already set in GlobalStatic are kept. Only empty ones are filled from the
            // setup document.
            if (string.IsNullOrEmpty(GlobalStatic._UserName))
                GlobalStatic._UserName = GetSetUpIniValue("UserName");

            if (string.IsNullOrEmpty(GlobalStatic._UserPwd))
                GlobalStatic._UserPwd = GetSetUpIniValue("UserPwd");
        }
    }
}

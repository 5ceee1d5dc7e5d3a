/*
 * Keeps the program's settings in one XML document with a SetLog root, held in a static cache and
 * loaded on first use from the file at iniFilePath. If that file will not load, the backup file is
 * copied over it and loaded instead; if that also fails, or the main file is absent, an empty
 * SetLog document is created. Readers and writers all work on the same cached instance.
 * SetSetUpIni and SetSetUpPayWay edit it in place and then call Save, which writes the main file
 * and then the backup while holding fileLock. The two window positions are kept in static fields
 * and written to the document as "X,Y" text when they change.
 */
using System;
using System.Diagnostics;
using System.Xml;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Threading;
namespace GlobalParams
{
    public partial class ConfigInfo
    {
        /// <summary>
        /// 重点打票窗体返回位置
        /// </summary>
        private static Point originPoint = new Point();
        /// <summary>
        /// 接钞点位窗体返回位置
        /// </summary>
        private static Point defaultPoint = new Point();
        /// <summary>
        /// Path of the backup copy that Save rewrites each time and that GetAllSetUpIni copies over
        /// the main file when the main file fails to load.
        /// </summary>
        private static string backupIniPath;
        /// <summary>
        /// 存储数据xml文件名称
        /// </summary>
        private static string iniFilePath;
        /// <summary>
        /// 所有配置文件
        /// </summary>
        private static XmlDocument cachedSetUpDocument = null;
        /// <summary>
        /// 对象锁——保护静态对象的创建
        /// </summary>
        private static object cacheLock = new object();
        /// <summary>
        /// 是否保存
        /// </summary>
        public static bool IsSave = true;
        /// <summary>
        /// Serializes Save's two file writes; it is separate from cacheLock, which guards only the
        /// creation of the cached document.
        /// </summary>
        private static object fileLock = new object();
        private static string configFileName;
        private static string defaultFileName;
        private static string bankNameText;
        private static string auxiliaryText;

        /// <summary>
        /// The path is rebuilt on every read, and the folder under the startup directory is created
        /// if it is absent, so callers always receive an existing directory.
        /// </summary>
        public static string PrinterTemplatePath
        {
            get
            {
                string sValue = Path.Combine(Application.StartupPath, "模板路径");
                if (!Directory.Exists(sValue))
                {
                    Directory.CreateDirectory(sValue);
                }
                return sValue;
            }
        }

        /// <summary>
        /// Works like PrinterTemplatePath, for the 数据保存路径 folder.
        /// </summary>
        public static string DataSavePath
        {
            get
            {
                string sValue = Path.Combine(Application.StartupPath, "数据保存路径");
                if (!Directory.Exists(sValue))
                {
                    Directory.CreateDirectory(sValue);
                }
                return sValue;
            }
        }

        /// <summary>
        /// 重点打票窗体返回位置
        /// </summary>
        public static Point StartPoint
        {
            get
            {
                return originPoint;
            }
            set
            {
                // The first comparison skips ToScreenPoint and any write when the new value
                // already equals the stored point. The second comparison, made after conversion,
                // skips the file write when the converted point equals the stored one, but the
                // field is still assigned.
                if (value.X != originPoint.X || value.Y != originPoint.Y)
                {
                    value = ToScreenPoint(value);
                    if (value.X != originPoint.X || value.Y != originPoint.Y)
                    {
                        // The point is stored as text, so (120, 45) becomes "120,45". The getter
                        // returns only the in-memory field and never reads this value back.
                        SetSetUpIni(nameof(StartPoint), value.X + "," + value.Y);
                    }
                    originPoint = value;
                }
            }
        }
        /// <summary>
        /// 接钞点位窗体返回位置
        /// </summary>
        public static Point MoneyReceivePoint
        {
            get
            {
                return defaultPoint;
            }
            set
            {
                // Same two-step comparison as StartPoint, applied to defaultPoint.
                if (value.X != defaultPoint.X || value.Y != defaultPoint.Y)
                {
                    value = ToScreenPoint(value);
                    if (value.X != defaultPoint.X || value.Y != defaultPoint.Y)
                    {
                        SetSetUpIni(nameof(MoneyReceivePoint), value.X + "," + value.Y);
                    }
                    defaultPoint = value;
                }
            }
        }
        /// <summary>
        /// 获取配置文件的所有节点
        /// </summary>
        public static XmlDocument GetAllSetUpIni
        {
            get
            {
                // Double-checked lock: the unlocked read lets later calls skip the lock once the
                // document is cached; the second check under the lock keeps two threads from both
                // loading or rebuilding it. The document is cached only once it is loaded.
                if (cachedSetUpDocument != null)
                {
                    return cachedSetUpDocument;
                }
                bool lockTaken = false;
                try
                {
                    // The ref lockTaken form lets the finally block release the lock only if it
                    // was actually acquired.
                    Monitor.Enter(cacheLock, ref lockTaken);
                    if (cachedSetUpDocument == null)
                    {
                        if (File.Exists(iniFilePath))
                        {
                            try
                            {
                                XmlDocument loaded = new XmlDocument();
                                // The document is loaded into a local and cached only after Load
                                // succeeds, so the unlocked read above never sees a half-loaded
                                // document.
                                loaded.Load(iniFilePath);
                                cachedSetUpDocument = loaded;
                            }
                            catch (Exception ex)
                            {
                                LogError("PID:" + Process.GetCurrentProcess().Id + " 装载配置文件出错：", ex);
                                if (File.Exists(backupIniPath))
                                {
                                    try
                                    {
                                        // Overwrites the failed main file with the backup and
                                        // reloads it. If the copy or the reload throws, an empty
                                        // document replaces both.
                                        File.Copy(backupIniPath, iniFilePath, true);
                                        XmlDocument loaded = new XmlDocument();
                                        loaded.Load(iniFilePath);
                                        cachedSetUpDocument = loaded;
                                    }
                                    catch
                                    {
                                        // The bare catch logs ex, which is the exception from the
                                        // main file, not the one from the backup.
                                        LogError("PID:" + Process.GetCurrentProcess().Id + " 装载备份配置文件出错：", ex);
                                        ///装载数据文件的同时，如果初始化配置文件也不存在，系统将进行初始化
                                        GetAllSetUpIni_new();
                                    }
                                }
                                else
                                {
                                    ///装载数据文件的同时，如果初始化配置文件也不存在，系统将进行初始化
                                    GetAllSetUpIni_new();
                                }
                            }
                        }
                        else
                        {

                            // With no main file, an empty document is created, saved and cached.
                            GetAllSetUpIni_new();

                        }
                    }
                    // Every caller gets this same instance, so any change a caller makes is
                    // visible to all readers before it is saved.
                    return cachedSetUpDocument;
                }
                finally
                {
                    if (lockTaken) Monitor.Exit(cacheLock);
                }
            }

        }
        /// <summary>
        /// 重新创建配置文件
        /// </summary>
        private static void GetAllSetUpIni_new()
        {
            XmlElement myRoot;
            // 当没有有效配置文件的时候动态创建
            XmlDocument created = new XmlDocument();
            // Every lookup in this class starts from the SetLog root element created here.
            myRoot = created.CreateElement("SetLog");
            created.AppendChild(myRoot);
            // The document is cached before Save runs, so it stays in use even when Save fails or
            // IsSave is false. This method runs while cacheLock is held, and Save then takes
            // fileLock.
            cachedSetUpDocument = created;
            Save(cachedSetUpDocument);
            LogInfo("PID:" + Process.GetCurrentProcess().Id + " 缺少配置文件，请退出系统重新登陆！");
        }
        /// <summary>
        /// 动态修改配置文件节点的值
        /// </summary>
        /// <param name="nodeName"></param>
        /// <param name="nodeValue"></param>
        public static void SetSetUpIni(string nodeName, int nodeValue)
        {

            SetSetUpIni(nodeName, nodeValue.ToString());
        }

        /// <summary>
        /// 动态修改配置文件节点的值
        /// </summary>
        /// <param name="nodeName"></param>
        /// <param name="nodeValue"></param>
        public static void SetSetUpIni(string nodeName, string nodeValue)
        {
            XmlDocument doc = GetAllSetUpIni;
            // nodeName goes straight into the XPath, so it must be a valid element name. The first
            // matching child of SetLog is updated, and one is appended when none exists.
            XmlNode bom = doc.SelectSingleNode("//SetLog/" + nodeName);
            if (bom == null)
            {
                XmlNode root = doc.SelectSingleNode("//SetLog");
                bom = doc.CreateElement(nodeName);
                root.AppendChild(bom);
            }
            // Setting InnerText replaces any existing child content of the element with the new
            // text.
            bom.InnerText = nodeValue;
            // The result of Save is only logged; the caller is not told when the write fails.
            bool isCreate = Save(doc);

            string sInfo = "PID:" + Process.GetCurrentProcess().Id +
                    " settinginfo value:" + nodeValue +
                    " nodeName:" + nodeName +
                    " iscreate=" + (isCreate ? "true" : "false") +
                    ";"
                    ;
            LogInfo(sInfo);
        }

        /// <summary>
        /// 获取配置文件节点值
        /// </summary>
        /// <param name="nodeName"></param>
        /// <returns></returns>
        public static string GetSetUpIni(string nodeName)
        {

            XmlNode node = GetSetUpNode(nodeName);
            if (node != null)
            {
                return node.InnerText;
            }
            // A missing node yields an empty string here, while GetSetUpIni2 returns null, which
            // lets its callers tell a missing node from an empty one.
            return "";
        }
        /// <summary>
        /// 获取配置文件节点值
        /// </summary>
        /// <param name="nodeName"></param>
        /// <returns></returns>
        public static string GetSetUpIni2(string nodeName)
        {

            XmlNode node = GetSetUpNode(nodeName);
            if (node != null)
            {
                return node.InnerText;
            }
            return null;
        }
        /// <summary>
        /// 获取配置文件节点值
        /// </summary>
        /// <param name="nodeName"></param>
        /// <returns></returns>
        public static XmlNode GetSetUpNode(string nodeName)
        {
            // A null or blank name returns null without touching the document.
            if (string.IsNullOrWhiteSpace(nodeName)) return null;
            XmlDocument doc = GetAllSetUpIni;
            XmlNode node = doc.SelectSingleNode("//SetLog/" + nodeName);
            return node;
        }
        /// <summary>
        /// 动态修改配置文件节点的值
        /// </summary>
        /// <param name="nodeName"></param>
        /// <param name="nodeValue"></param>
        public static void SetSetUpPayWay(string nodeName, string nodeValue, string payName, string fileName = "葫芦到账")
        {
            XmlDocument doc = GetAllSetUpIni;
            XmlNode root = doc.SelectSingleNode("//SetLog");
            // The Columns element is searched for anywhere in the document, but a new one is
            // always appended under SetLog.
            XmlNode subnode = doc.SelectSingleNode("//Columns");
            if (subnode == null)
            {
                subnode = doc.CreateElement("Columns");
                root.AppendChild(subnode);
            }
            // The lookup is relative to Columns, so an existing entry with this name is reused
            // rather than duplicated.
            XmlElement node = subnode.SelectSingleNode(nodeName) as XmlElement;
            if (node == null)
            {
                node = doc.CreateElement(nodeName);
                subnode.AppendChild(node);
            }
            // Both attributes and the text are overwritten on every call; FileName defaults to
            // 葫芦到账, the value GetSetUpPayWay filters on.
            node.SetAttribute("FileName", fileName);
            node.SetAttribute("PayName", payName);
            node.InnerText = nodeValue;
            bool isCreate = Save(doc);

            string sInfo = "PID:" + Process.GetCurrentProcess().Id +
                    " setuppayway payname:" + payName +
                    " nodeName:" + nodeName +
                    " iscreate=" + (isCreate ? "true" : "false") +
                    ";"
                    ;
            LogInfo(sInfo);
        }

        /// <summary>
        /// 保存设置
        /// </summary>
        /// <returns></returns>
        public static bool Save(XmlDocument _doc)
        {
            // The result stays false when IsSave is false or when the write to the main file
            // fails.
            bool ret = false;
            if (IsSave)
            {
                bool lockTaken = false;
                try
                {
                    Monitor.Enter(fileLock, ref lockTaken);
                    try
                    {
                        // The main save has its own try block, so the backup below is still
                        // written when this write throws.
                        _doc.Save(iniFilePath);
                        ret = true;
                    }
                    catch (Exception ex)
                    {
                        LogFatal("PID:" + Process.GetCurrentProcess().Id + " 保存配置文件出错：", ex);
                    }
                    try
                    {
                        // FileMode.Create truncates any existing backup. The return value reflects
                        // only the main file, not this write.
                        using (FileStream f = new FileStream(backupIniPath, FileMode.Create, FileAccess.Write, FileShare.Write))
                        {
                            _doc.Save(f);
                        }
                    }
                    catch (Exception ex)
                    {
                        LogFatal("PID:" + Process.GetCurrentProcess().Id + " 保存备份配置文件出错：", ex);
                    }

                    // Returning from inside the try still runs the finally block, which releases
                    // fileLock.
                    return ret;
                }
                finally
                {
                    if (lockTaken) Monitor.Exit(fileLock);
                }


            }

            // This is reached only when IsSave is false. It returns false, and nothing is written
            // even though the in-memory document has already been changed.
            return ret;
        }

        /// <summary>
        /// 获取配置文件节点值
        /// </summary>
        /// <param name="nodeName"></param>
        /// <returns></returns>
        public static XmlNode GetSetUpPayWay(string nodeName)
        {
            XmlDocument doc = GetAllSetUpIni;
            // The lookup takes only entries whose FileName is "葫芦到账", so entries stored with a
            // different fileName in SetSetUpPayWay are not found here.
            XmlNode node = doc.SelectSingleNode("//Columns/" + nodeName + "[@FileName='" + "葫芦到账" + "']");
            // A null result means there is no Columns child with this name whose FileName is 葫芦到账.
            if (node == null)
            {
                return null;
            }
            return node;
        }
    }

}

/*
 * Holds the default values and the hot-key mapping persistence for the shared configuration, plus
 * thin wrappers over file, XML, process and logging calls. The static constructor sets paths,
 * locks and the document cache to empty starting values and reads several texts from a string
 * resource table by numeric id. SaveDefault resets a long run of settings through their setters
 * and replaces four clear-table lists on GlobalStatic with empty ones. Each map setter takes the
 * configuration XML document from GetAllSetUpIni, rebuilds or updates one element under the root,
 * calls Save and logs the result with the process id. The matching getters read that element back
 * through GetSetUpNode and GetHotKeyFromChar.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Diagnostics;
using System.Xml;
using LogFileHelper;
using M_Model;
using System.Windows.Forms;
using System.Drawing;

namespace GlobalParams
{
    public partial class ConfigInfo
    {
        /// <summary>
        /// Runs once, before any static member of the class is first used: the cached document
        /// starts as null, both paths start as empty strings and IsSave starts true.
        /// </summary>
        static ConfigInfo()
        {
            originPoint = new Point(0, 0);
            defaultPoint = default(Point);
            backupIniPath = "";
            iniFilePath = "";
            cachedSetUpDocument = null;
            cacheLock = new object();
            IsSave = true;
            fileLock = new object();
            // These four texts are resolved from the resource table once here and then kept for
            // the life of the process.
            configFileName = LookupText(6128) as string;
            defaultFileName = LookupText(6270) as string;
            bankNameText = LookupText(6414) as string;
            auxiliaryText = LookupText(6554) as string;
        }

        #region 静态--修改配置文件，配置文件修改备份datbackup
        /// <summary>
        /// Resets the settings by calling each setter in turn with its default value, in the order
        /// listed.
        /// </summary>
        public static void SaveDefault()
        {
            SetIgnoreVersion("");
            SetVersionUpdate("");
            SetProxyIP("");
            SetIsRecordPWD(false);
            SetIsAutoLogin(false);
            SetScanCodeAutoMoneyPage(true);
            SetReceiveMoneyPageScanCodeAutoReceive(false);
            SetEnableUsbScanCode(true);
            SetScanCodeTimeOut(300);
            SetEnableSerialPortScanCode(false);
            SetSerialPortScanCodeName("");
            SetReceiveMoneyHotKeys(new M_Model.M_HotKey());
            SetKeysOrderDetail(new M_Model.M_HotKey());
            SetKeyJiaojieban(new M_Model.M_HotKey());
            // Only the hide/show keyboard, close-form and receive hot keys get a key here (Tab,
            // Escape and Return). Every other hot key is reset to a fresh M_HotKey with no key set
            // in this method.
            M_Model.M_HotKey hideShowKey = new M_Model.M_HotKey();
            SetHotKeyKey(hideShowKey, Keys.Tab);
            SetKeyHideShowKeyBoard(hideShowKey);
            SetKeyReFundPage(new M_Model.M_HotKey());
            SetKeySumPage(new M_Model.M_HotKey());
            M_Model.M_HotKey closeKey = new M_Model.M_HotKey();
            SetHotKeyKey(closeKey, Keys.Escape);
            SetKeyCloseForm(closeKey);
            M_Model.M_HotKey receiveKey = new M_Model.M_HotKey();
            SetHotKeyKey(receiveKey, Keys.Return);
            SetReceiveMoneyHotKey(receiveKey);
            SetKeyOpenSet(new M_Model.M_HotKey());
            SetKeyDetailPort(new M_Model.M_HotKey());
            SetKeyNumberTwo(new M_Model.M_HotKey());
            SetIsProtectProcess(true);
            SetIsXuanfuSizeType(2);
            SetIsStartVoliceService(true);
            SetSoundType(0);
            SetReceiveSuccessAutoClose(true);
            SetPrinterType(M_PrinterType.P1);
            SetLptNumber(LookupText(5720) as string);
            SetPrinterPort(9600);
            SetPrinterIp("");
            SetPayPrinterTime(1);
            SetRefundPrinterEnable(true);
            SetRefundPrinterTime(1);
            SetCloseFormAutoTime(2m);
            // The default encoding name comes from the resource table and is turned into an
            // encoding by GetEncoding before it is stored.
            SetPrinterEncoding(GetEncoding(LookupText(4052)));
            SetIsPayWayBill(true);
            SetCurrentMoneyRec(M_RecoginzeMoneyType.None);
            SetOcrX(0);
            SetOcrY(0);
            SetOcrWidth(10);
            SetOcrHeight(10);
            SetOcrMillSecond(1000);
            SetLedSerialPortMoney("");
            SetFormClassName("");
            SetFormLocation(LookupText(5730) as string);
            SetFormText("");
            SetFormCIndex("");
            SetFormErrorRange(20);
            SetFormErrorRangeVertical(20);
            SetFormWindowDisplay("");
            SetFormTimeRead(1000);
            // These four lists are assigned directly on GlobalStatic rather than through a setter,
            // so this step only replaces the in-memory lists.
            GlobalStatic.ClearTablesTongyong = new List<M_Model.M_ClearTable>();
            GlobalStatic.ClearTableZhifubao = new List<M_Model.M_ClearTable>();
            GlobalStatic.ClearTableWeChat = new List<M_Model.M_ClearTable>();
            GlobalStatic.ClearTableYunshanfu = new List<M_Model.M_ClearTable>();
            SetVirtualPortNameIn("");
            SetVirtualPortBaurateIn(9600);
            SetVirtualPortNameOut("");
            SetVirtualPortBaurateOut(9600);
            SetReceiveMoneyVisible(false);
            SetPaidSendKeyTimeout(100);
            SetKeyBoardScanJiaqiangRegex(LookupText(5744) as string);
            SetKeyBoardType(M_KeyBoardType.XunFei);
            SetRefundMoneyTemplate("");
            SetPaySuccessTemplate("");
            SetShiftTemplate("");
            SetKeyBoardDebug(false);
            SetIsPayEnable(true);
            SetLogHttpPostRaw(false);
        }



        /// <summary>
        /// 设置热键变换列表
        /// </summary>
        /// <param name="list">热键列表</param>
        public static void SetM_HotKey_Maps(List<M_HotKey_Map> list)
        {
            // Edits the document returned by GetAllSetUpIni and writes it back with Save at the
            // end.
            XmlDocument xmldoc = GetAllSetUpIni;
            XmlNode root = xmldoc.SelectSingleNode(LookupText(256) as string);
            XmlNode PanelTop = xmldoc.SelectSingleNode(LookupText(5812) as string);
            // A missing container element is created and appended to the root. An existing one is
            // emptied, so the given list replaces the stored entries instead of adding to them.
            if (PanelTop == null)
            {
                PanelTop = xmldoc.CreateElement(LookupText(5854) as string);
                root.AppendChild(PanelTop);
            }
            else
            {
                // Removes the first child again and again rather than looping over ChildNodes,
                // because the live node list shrinks with each removal.
                while (PanelTop.ChildNodes != null && PanelTop.ChildNodes.Count > 0)
                {
                    XmlNode xm = PanelTop.ChildNodes[0];
                    PanelTop.RemoveChild(xm);
                }
            }
            // A null list leaves the container empty, which clears every stored mapping.
            if (list != null)
            {
                foreach (M_HotKey_Map v in list)
                {
                    XmlElement xe = xmldoc.CreateElement(LookupText(5526) as string);

                    // Each key is written as the integer modifier, then a separator text, then the
                    // integer key code. For example, no modifier with Keys.Tab gives "0", the
                    // separator, then "9". The getter hands this text to GetHotKeyFromChar.
                    xe.SetAttribute(LookupText(5884) as string,
                        (int)v.yuan.RealKeyModifier + (LookupText(82) as string) + (int)v.yuan.Key);

                    xe.SetAttribute(LookupText(5896) as string,
                        (int)v.to1.RealKeyModifier + (LookupText(82) as string) + (int)v.to1.Key);

                    xe.SetAttribute(LookupText(5906) as string, (int)v.to2.RealKeyModifier + (LookupText(82) as string) + (int)v.to2.Key);
                    PanelTop.AppendChild(xe);
                }
            }

            // A failed Save is not thrown. It only selects which of two resource texts goes into
            // the log line, next to the process id.
            bool re = Save(xmldoc);
            LoggerManagerHelp.AddInfo(string.Concat(LookupText(126), System.Diagnostics.Process.GetCurrentProcess().Id, LookupText(5916), (re ? LookupText(352) : LookupText(344)), LookupText(360)));


        }

        /// <summary>
        /// 获取辅助按键和数字键集合
        /// </summary>
        /// <returns>辅助按键和数字键集合</returns>
        public static List<M_HotKey_Map> GetM_HotKey_Maps()
        {
            List<M_HotKey_Map> okk = new List<M_HotKey_Map>();
            // Returns an empty list when the container is absent; otherwise each child element
            // becomes one map, in document order.
            XmlNode self = GetSetUpNode(LookupText(5854) as string);
            if (self != null)
            {
                foreach (XmlNode no in self.ChildNodes)
                {
                    M_HotKey_Map map = new M_HotKey_Map();
                    map.yuan = GetHotKeyFromChar(no.Attributes[LookupText(5884) as string].InnerText);
                    map.to1 = GetHotKeyFromChar(no.Attributes[LookupText(5896) as string].InnerText);
                    map.to2 = GetHotKeyFromChar(no.Attributes[LookupText(5906) as string].InnerText);
                    okk.Add(map);
                }
            }
            return okk;
        }

        /// <summary>
        /// 设置映射
        /// </summary>
        /// <param name="map">映射</param>
        public static void SetM_ScanCodeKey_Map(M_ScanCodeKey_Map map)
        {
            XmlDocument xmldoc = GetAllSetUpIni;
            XmlNode root = xmldoc.SelectSingleNode(LookupText(256) as string);
            // Unlike the list setter, an existing element is kept here and only its two attributes
            // are overwritten.
            XmlNode PanelTop = xmldoc.SelectSingleNode(LookupText(6006) as string);
            if (PanelTop == null)
            {
                PanelTop = xmldoc.CreateElement(LookupText(6056) as string);
                root.AppendChild(PanelTop);
            }

            // If the node found is not an element, no attribute is set, but the document is still
            // saved and logged.
            XmlElement n = PanelTop as XmlElement;
            if (n != null)
            {
                // Uses the same modifier, separator and key-code format as the hot-key list, read
                // from the map's enable key and then its disable key.
                n.SetAttribute(LookupText(6094) as string,
                    (int)GetHotKeyModifier(GetScanCodeEnable(map)) + (LookupText(82) as string) + (int)GetHotKeyKey(GetScanCodeEnable(map)));
                n.SetAttribute(LookupText(6110) as string,
                    (int)GetHotKeyModifier(GetScanCodeDisable(map)) + (LookupText(82) as string) + (int)GetHotKeyKey(GetScanCodeDisable(map)));
            }
            bool k = Save(xmldoc);
            LoggerManagerHelp.AddInfo(string.Concat(LookupText(126), Process.GetCurrentProcess().Id as object, LookupText(5916), (k ? LookupText(352) : LookupText(344)), LookupText(360)));
        }

        /// <summary>
        /// 获取映射
        /// </summary>
        /// <returns>映射</returns>
        public static M_ScanCodeKey_Map GetM_ScanCodeKey_Map()
        {
            // When the element is absent, the map is returned as newly constructed, with neither
            // key set.
            M_ScanCodeKey_Map map = new M_ScanCodeKey_Map();
            XmlNode syhintNode = GetSetUpNode(LookupText(6056) as string);
            if (syhintNode != null)
            {
                SetScanCodeEnable(map, GetHotKeyFromChar(syhintNode.Attributes[LookupText(6094) as string].InnerText));
                SetScanCodeDisable(map, GetHotKeyFromChar(syhintNode.Attributes[LookupText(6110) as string].InnerText));
            }

            return map;
        }

        #endregion

        /// <summary>
        /// Returns the application data folder stored on GlobalStatic, typed as object like the
        /// helpers below.
        /// </summary>
        internal static object GetAppDataPath()
        {
            return GlobalStatic.AppDataWelbeno;
        }

        internal static string LookupText(int id)
        {
            return ResourceLoading.StringResources.GetString(id);
        }

        /// <summary>
        /// Both arguments are cast to string before Path.Combine, so a non-string argument throws
        /// InvalidCastException.
        /// </summary>
        internal static object CombinePath(object first, object second)
        {
            return Path.Combine((string)first, (string)second);
        }

        internal static bool DirectoryExists(object path)
        {
            return Directory.Exists((string)path);
        }

        /// <summary>
        /// Returns the DirectoryInfo as object. Directory.CreateDirectory does not fail when the
        /// directory already exists.
        /// </summary>
        internal static object EnsureDirectory(object path)
        {
            return Directory.CreateDirectory((string)path);
        }

        internal static Point ToScreenPoint(Point _point)
        {
            return ScreenHelper.GetScreenPoint(_point);
        }

        internal static object ConcatText(object first, object second, object third)
        {
            return string.Concat(first, second, third);
        }

        /// <summary>
        /// Casts the key and the value to string and forwards them to SetSetUpIni.
        /// </summary>
        internal static void WriteSetUpIni(object key, object value)
        {
            SetSetUpIni((string)key, (string)value);
        }

        internal static bool FileExists(object path)
        {
            return File.Exists((string)path);
        }

        /// <summary>
        /// Loads the file at the path into the given XmlDocument, replacing the document's previous
        /// content.
        /// </summary>
        internal static void LoadXmlDocument(object document, object path)
        {
            ((XmlDocument)document).Load((string)path);
        }

        internal static object GetCurrentProcess()
        {
            return Process.GetCurrentProcess();
        }

        internal static int GetProcessId(object process)
        {
            return ((Process)process).Id;
        }

        /// <summary>
        /// The message is cast to string and the exception to Exception before both go to the
        /// logger.
        /// </summary>
        internal static void LogError(object message, object exception)
        {
            LoggerManagerHelp.AddError((string)message, (Exception)exception);
        }

        /// <summary>
        /// When overwrite is false and the destination exists, File.Copy throws IOException.
        /// </summary>
        internal static void CopyFile(object source, object destination, bool overwrite)
        {
            File.Copy((string)source, (string)destination, overwrite);
        }

        internal static void RefreshSetUp()
        {
            ReloadSetUp();
        }

        /// <summary>
        /// Monitor.Exit throws SynchronizationLockException unless the calling thread currently
        /// holds the lock on this object.
        /// </summary>
        internal static void ExitLock(object lockObject)
        {
            System.Threading.Monitor.Exit(lockObject);
        }

        /// <summary>
        /// The element is created by the given document, but it is not appended anywhere until the
        /// caller does so.
        /// </summary>
        internal static object CreateXmlElement(object document, object name)
        {
            return ((XmlDocument)document).CreateElement((string)name);
        }
    }
}

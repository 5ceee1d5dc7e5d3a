/*
 * Keeps static settings for two ports, several flags and values, and four receipt print templates,
 * with each property serving a value cached in a field. The plain settings are handed to
 * GlobalSetting_.WriteSystemConfig under a key equal to the property name, but only when the new
 * value differs from the field. The template properties instead read and write a file named after
 * the property, inside the folder returned by GetPrinterTemplatePath, and fill their field lazily
 * on first get. ParseTicketSet and WriteTicketSetXml load and save an M_TicketSet as a small XML
 * file, and each uses exactly the element and attribute names the other one writes.
 */
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace GlobalParams
{
    public partial class GlobalStatic
    {
        /// <summary>
        /// The getter returns the cached field without consulting the config store, so the field
        /// must already hold the current value.
        /// </summary>
        public static string VirtualPortNameIn
        {
            get { return _VirtualPortNameIn; }
            set
            {
                if (_VirtualPortNameIn != value)
                {
                    // WriteSystemConfig runs before the assignment, so if it throws, the field
                    // keeps its old value.
                    GlobalSetting_.WriteSystemConfig("VirtualPortNameIn", value);
                    _VirtualPortNameIn = value;
                }
            }
        }

        /// <summary>
        /// Assigning the same number again writes nothing; for example, setting 9600 twice in a row
        /// reaches WriteSystemConfig only once.
        /// </summary>
        public static int VirtualPortBaurateIn
        {
            get { return _VirtualPortBaurateIn; }
            set
            {
                if (_VirtualPortBaurateIn != value)
                {
                    GlobalSetting_.WriteSystemConfig("VirtualPortBaurateIn", value);
                    _VirtualPortBaurateIn = value;
                }
            }
        }
        public static string VirtualPortNameOut
        {
            get { return _VirtualPortNameOut; }
            set
            {
                if (_VirtualPortNameOut != value)
                {
                    GlobalSetting_.WriteSystemConfig("VirtualPortNameOut", value);
                    _VirtualPortNameOut = value;
                }
            }
        }

        public static int VirtualPortBaurateOut
        {
            get { return _VirtualPortBaurateOut; }
            set
            {
                if (_VirtualPortBaurateOut != value)
                {
                    GlobalSetting_.WriteSystemConfig("VirtualPortBaurateOut", value);
                    _VirtualPortBaurateOut = value;
                }
            }

        }

        public static bool ReceiveMoenyVisable
        {
            get { return _ReceiveMoenyVisable; }
            set
            {
                if (_ReceiveMoenyVisable != value)
                {
                    // The flag is stored as the text "True" or "False" rather than as the bool
                    // itself.
                    GlobalSetting_.WriteSystemConfig("ReceiveMoenyVisable", value ? "True" : "False");
                    _ReceiveMoenyVisable = value;
                }
            }
        }

        public static string RegisterCode
        {
            get { return _RegisterCode; }
            set
            {
                if (_RegisterCode != value)
                {
                    GlobalSetting_.WriteSystemConfig("RegisterCode", value);
                    _RegisterCode = value;
                }
            }
        }
        public static int Paid_sendkey_timeout
        {
            get { return _Paid_sendkey_timeout; }
            set
            {
                if (_Paid_sendkey_timeout != value)
                {
                    GlobalSetting_.WriteSystemConfig("Paid_sendkey_timeout", value);
                    _Paid_sendkey_timeout = value;
                }
            }
        }
        public static string KeyBoardScanJiaqiangRegex
        {
            get { return _KeyBoardScanJiaqiangRegex; }
            set
            {
                if (_KeyBoardScanJiaqiangRegex != value)
                {
                    GlobalSetting_.WriteSystemConfig("KeyBoardScanJiaqiangRegex", value);
                    _KeyBoardScanJiaqiangRegex = value;
                }
            }
        }
        public static M_Model.M_KeyBoardType KeyBoardType
        {
            get { return _KeyBoardType; }
            set
            {
                if (_KeyBoardType != value)
                {
                    // The enum is written as its underlying int, so the stored value is the
                    // member's number, not its name.
                    GlobalSetting_.WriteSystemConfig("KeyBoardType", (int)value);
                    _KeyBoardType = value;
                }
            }
        }
        /// <summary>
        /// 退款Tag Lines
        /// </summary>
        public static string RefundMoneyTemplate
        {
            get
            {
                string path = Path.Combine((string)GetPrinterTemplatePath(), "RefundMoneyTemplate");
                // Each get rebuilds the path, then reads the file only while the cached field is
                // null or empty. For example, with no file present the field becomes "" and an
                // empty file is created. Because "" still counts as empty, every later get repeats
                // the file check, so text put into the file afterwards is picked up on the next
                // get.
                if (string.IsNullOrEmpty(pendingSetting))
                {
                    if (FileExists(path))
                    {
                        pendingSetting = (string)ReadFileText(path);
                    }
                    // This covers both a missing file and a file that exists but is empty; in
                    // either case an empty file is written, so the template file exists
                    // afterwards.
                    if (string.IsNullOrEmpty(pendingSetting))
                    {
                        pendingSetting = "";
                        WriteFileText(path, pendingSetting);
                    }
                } return pendingSetting;
            }
            set
            {
                // Equal text is ignored. Otherwise the field is updated before the write, so if
                // WriteFileText throws, the new text stays cached but is not on disk.
                if (pendingSetting != value)
                {
                    string path = Path.Combine((string)GetPrinterTemplatePath(), "RefundMoneyTemplate");
                    pendingSetting = value;
                    WriteFileText(path, value);
                }
            }
        }
        /// <summary>
        /// 付款处理后打印在收据打印机上的内容 Tagliines
        /// </summary>
        public static string PaySuccessTemplate
        {
            // Uses the same lazy load as RefundMoneyTemplate, with the file "PaySuccessTemplate"
            // and lastCommandText as its cache.
            get
            {
                string path = Path.Combine((string)GetPrinterTemplatePath(), "PaySuccessTemplate");
                if (string.IsNullOrEmpty(lastCommandText))
                {
                    if (FileExists(path))
                    {
                        lastCommandText = (string)ReadFileText(path);
                    }
                    if (string.IsNullOrEmpty(lastCommandText))
                    {
                        lastCommandText = "";
                        WriteFileText(path, lastCommandText);
                    }
                } return lastCommandText;
            }
            set
            {
                if (lastCommandText != value)
                {
                    string path = Path.Combine((string)GetPrinterTemplatePath(), "PaySuccessTemplate");
                    lastCommandText = value;
                    WriteFileText(path, value);
                }
            }
        }
        /// <summary>
        /// 交班打印Tagliines
        /// </summary>
        public static string ShiftTemplate
        {
            // Uses the same lazy load with the file "ShiftTemplate" and mainWindowTitle as its
            // cache.
            get
            {
                string path = Path.Combine((string)GetPrinterTemplatePath(), "ShiftTemplate");
                if (string.IsNullOrEmpty(mainWindowTitle))
                {
                    if (FileExists(path))
                    {
                        mainWindowTitle = (string)ReadFileText(path);
                    }
                    if (string.IsNullOrEmpty(mainWindowTitle))
                    {
                        mainWindowTitle = "";
                        WriteFileText(path, mainWindowTitle);
                    }
                } return mainWindowTitle;
            }
            set
            {
                if (mainWindowTitle != value)
                {
                    string path = Path.Combine((string)GetPrinterTemplatePath(), "ShiftTemplate");
                    mainWindowTitle = value;
                    WriteFileText(path, value);
                }
            }
        }
        /// <summary>
        /// 各种支付方式总计，在交班打印中显示Tagliines
        /// </summary>
        public static string SumStasticsTemplate
        {
            // Uses the same lazy load with processName as its cache; none of the four templates
            // share a cache field.
            get
            {
                string path = Path.Combine((string)GetPrinterTemplatePath(), "SumStasticsTemplate");
                if (string.IsNullOrEmpty(processName))
                {
                    if (FileExists(path))
                    {
                        processName = (string)ReadFileText(path);
                    }
                    if (string.IsNullOrEmpty(processName))
                    {
                        processName = "";
                        WriteFileText(path, processName);
                    }
                } return processName;
            }
            set
            {
                if (processName != value)
                {
                    string path = Path.Combine((string)GetPrinterTemplatePath(), "SumStasticsTemplate");
                    processName = value;
                    WriteFileText(path, value);
                }
            }
        }

        #region xml处理

        /// <summary>
        /// 支付方式种类列表
        /// </summary>
        /// <param name="d"></param>
        /// <returns></returns>
        private static M_Model.M_TicketSet ParseTicketSet(object d)
        {
           
            // Returns null when the file at d is missing. Otherwise it returns a set holding
            // whatever Setting, Time and BackUpCtrl provided, and any absent element leaves its
            // part unset.
            M_Model.M_TicketSet m_ts = null;
            try
            {
                if (FileExists(d) && m_ts == null)
                {
                    m_ts = new M_Model.M_TicketSet();
                    XmlDocument xd = new XmlDocument();
                    // With no resolver, Load does not fetch external DTDs or entities that the
                    // file refers to.
                    xd.XmlResolver = null;
                    xd.Load((string)d);
                    // The elements sit under the "Root" element that WriteTicketSetXml writes.
                    XmlNode _xn = xd.SelectSingleNode("Root/Setting");
                    if (_xn != null)
                    {
                        // The Setting text goes to SetOverContent and the Time text to
                        // SetPrinterShopName, mirroring the GetOverContent and GetPrinterShopName
                        // values that WriteTicketSetXml stores in those elements.
                        SetOverContent(m_ts, _xn.InnerText);
                    }
                    XmlNode _xn2 = xd.SelectSingleNode("Root/Time");
                    if (_xn2 != null)
                    {
                        SetPrinterShopName(m_ts, _xn2.InnerText);
                    }
                    XmlNode _xn3 = xd.SelectSingleNode("Root/BackUpCtrl");
                    if (_xn3 != null)
                    {
                        // Each child of BackUpCtrl becomes one item, in file order. The element
                        // name is not checked; only the SerialNumber and Visable attributes are
                        // read, and GetAttribute yields an empty string for a missing attribute.
                        foreach (XmlElement xele in _xn3.ChildNodes)
                        {
                            M_Model.M_PayTicketSetItem m_item = new M_Model.M_PayTicketSetItem();
                            SetPayItemName(m_item, xele.GetAttribute("SerialNumber"));
                            // Only the exact text "True" counts as checked; "true", "1" or an
                            // absent attribute all give false.
                            SetPayItemChecked(m_item, xele.GetAttribute("Visable") == "True");

                            m_ts.PayTicketSetArray.Add(m_item);
                        }
                    }
                }
                // The file's existence is checked a second time after loading; if it is gone by
                // now, the result is set to null.
                if (!FileExists(d))
                {
                    m_ts = null;
                }
            }
            catch
            {
            }
            // Exceptions are swallowed, so a caller gets either null or the set as far as it was
            // built, with no error reported.
            return m_ts;
        }

        /// <summary>
        /// 保存支付方式种类列表
        /// </summary>
        /// <param name="d"></param>
        /// <param name="o"></param>
        /// <returns></returns>
        private static bool WriteTicketSetXml(object d, object o)
        {
            // Each call builds the whole document anew and replaces any file at d. It returns true
            // on success and false if any exception occurs.
            bool result = false;
            try
            {
                XmlDocument xd = new XmlDocument();
                XmlElement xele = xd.CreateElement("Root");
                XmlElement xele2 = xd.CreateElement("Setting");
                xele2.InnerText = (string)GetOverContent(o);
                xele.AppendChild(xele2);
                XmlElement xele3 = xd.CreateElement("Time");
                xele3.InnerText = (string)GetPrinterShopName(o);
                xele.AppendChild(xele3);
                XmlElement xele4 = xd.CreateElement("BackUpCtrl");
                // o must be an M_TicketSet, because any other object makes this cast throw, which
                // the catch turns into false. Items are written in list order, so ParseTicketSet
                // rebuilds them in the same order.
                foreach (M_Model.M_PayTicketSetItem mpti in ((M_Model.M_TicketSet)o).PayTicketSetArray)
                {
                    XmlElement _xele = xd.CreateElement("Item");
                    _xele.SetAttribute("SerialNumber", (string)GetPayItemName(mpti));
                    // Writes exactly the "True" or "False" text that ParseTicketSet compares
                    // against, so the checked state survives a save and reload.
                    _xele.SetAttribute("Visable", GetPayItemChecked(mpti) ? "True" : "False");
                    xele4.AppendChild(_xele);

                }
                xele.AppendChild(xele4);
                xd.AppendChild(xele);
                // Saving is the last step, so if building the elements fails, nothing is written
                // to d.
                xd.Save((string)d);
                result = true;
            }
            catch
            {
                result = false;
            }
            return result;
        }
        #endregion
    }
}

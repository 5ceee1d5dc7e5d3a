/*
 * Converts between the setup XML document and in-memory configuration values. It parses delimited
 * strings into rectangles, points, enum members and hot keys, and it reads and writes lists of
 * M_ClearTable entries under a named node. SetSetClearTable turns each entry into attributes of a
 * child element and saves the whole document. GetClearTable reads the same attributes back and
 * fills in defaults where one is absent. Hot-key text passes through GetHotKey or
 * GetHotKeyFromChar into GetHotKey(string[]), which sorts each numeric code into a modifier or a
 * key.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Diagnostics;
using M_Model;
using System.Xml;
using ResourceLoading;
using LogFileHelper;

namespace GlobalParams
{
    /// <summary>
    /// * xml配置信息类 处理相关的信息
    /// </summary>
    public partial class ConfigInfo
    {
        /// <summary>
        /// * 找到对应解析的图像信息
        /// </summary>
        private static DisturbImage FindDisturbImage(Object d)
        {
            // Starts at default(DisturbImage), the enum's zero value, which is returned when d is
            // not a string, is blank, or matches no member name.
            DisturbImage item = default(DisturbImage);
            if (!string.IsNullOrWhiteSpace(d as string))
            {
                foreach (Object o in Enum.GetValues(typeof(DisturbImage)))
                {
                    // Both sides are trimmed and lower-cased, so the match ignores case and
                    // surrounding spaces; the first matching member in Enum.GetValues order wins.
                    if (o.ToString().Trim().ToLower() == (d as string).Trim().ToLower())
                    {
                        item = (DisturbImage)o;
                        return item;
                    }
                }
            }
            return item;
        }
        /// <summary>
        /// * 解析窗体定位信息的
        /// </summary>
        private static Rectangle ParseRectangle(object d)
        {
            // A null, non-string or empty input skips parsing and returns this all-zero rectangle,
            // which equals Rectangle.Empty.
            Rectangle rectangle = new Rectangle();

            if (!string.IsNullOrEmpty(d as string))
            {
                // Empty pieces are dropped, so doubled separators do not shift the fields.
                string[] directionDataList = (d as string).Split(new string[] { StringResources.GetString(82) }, StringSplitOptions.RemoveEmptyEntries);
                // Exactly four parts are needed, read in order as X, Y, Width, Height; three or
                // five parts give Rectangle.Empty rather than a partial result.
                if (directionDataList.Length == 4)
                {
                    rectangle.X = (directionDataList[0]).ToIntGlobal();
                    rectangle.Y = (directionDataList[1]).ToIntGlobal();
                    rectangle.Width = (directionDataList[2]).ToIntGlobal();
                    rectangle.Height = (directionDataList[3]).ToIntGlobal();
                }
                else
                {
                    return Rectangle.Empty;
                }
            }

            return rectangle;
        }
        /// <summary>
        /// * 解析点位信息的数据
        /// </summary>
        private static Point ParsePoint(object d)
        {
            Point re = new Point();
            if (!string.IsNullOrEmpty(d as string))
            {
                string[] directionDataList = (d as string).Split(new string[] { StringResources.GetString(82) }, StringSplitOptions.RemoveEmptyEntries);
                // At least two parts are needed and further parts are ignored, so 10, 20 and 30
                // joined by the separator yield Point(10, 20), while a single part yields
                // Point.Empty.
                if (directionDataList.Length > 1)
                {
                    re.X = (directionDataList[0]).ToIntGlobal();
                    re.Y = (directionDataList[1]).ToIntGlobal();
                    return re;
                }
                else
                {
                    return Point.Empty;
                }
            }
            return re;
        }

        /// <summary>
        /// * 设置巡检表
        /// </summary>
        /// <param name="list"></param>
        public static void SetSetClearTable(List<M_ClearTable> list, string nodeName)
        {
            // The whole setup document is edited in memory and then saved, so every other node in
            // it is written back as loaded.
            XmlDocument xmlDoc = GetAllSetUpIni;
            XmlNode root = xmlDoc.SelectSingleNode(StringResources.GetString(256));
            // The node is looked up by the path prefix plus nodeName and is created directly under
            // the root if absent, so the first save for a new name still works.
            XmlNode nodeClearTable = xmlDoc.SelectSingleNode(StringResources.GetString(240) + nodeName);
            if (nodeClearTable == null)
            {
                nodeClearTable = xmlDoc.CreateElement(nodeName);
                root.AppendChild(nodeClearTable);
            }
            // Old entries are removed first so the node ends up holding exactly the given list;
            // index 0 is taken on each pass because the child collection shrinks as nodes are
            // removed.
            while (nodeClearTable.ChildNodes != null && nodeClearTable.ChildNodes.Count > 0)
            {
                XmlNode node = nodeClearTable.ChildNodes[0];
                nodeClearTable.RemoveChild(node);
            }
            // A null list leaves the node empty but still saves, which clears the table.
            if (list != null)
            {
                foreach (M_ClearTable itemTable in list)
                {
                    XmlElement item = xmlDoc.CreateElement(StringResources.GetString(5526));

                    item.SetAttribute(StringResources.GetString(5544), itemTable.Index.ToString());
                    item.SetAttribute(StringResources.GetString(5558), itemTable.TimeSpan.ToString());
                    item.SetAttribute(StringResources.GetString(5578), itemTable.Way.ToString());
                    item.SetAttribute(StringResources.GetString(5588), itemTable.Step.ToString());
                    // The hot key is written as the integer of RealKeyModifier, the separator,
                    // then the integer of Key, so Control plus A gives 131072 and 65.
                    // GetHotKeyFromChar splits this text back apart and passes each number through
                    // GetHotKey(string[]).
                    item.SetAttribute(StringResources.GetString(5600), (int)itemTable.KeyGroup.RealKeyModifier + StringResources.GetString(82) + (int)itemTable.KeyGroup.Key);
                    // When Location has no value the attribute is omitted, and GetClearTable then
                    // reads the location back as null.
                    if (itemTable.Location != null)
                    {
                        item.SetAttribute(StringResources.GetString(5620), itemTable.Location.Value.X + StringResources.GetString(82) + itemTable.Location.Value.Y);
                    }
                    item.SetAttribute(StringResources.GetString(5640), itemTable.EnableHuitian ? StringResources.GetString(990) : StringResources.GetString(1066));

                    nodeClearTable.AppendChild(item);
                }
            }
            // The log line records the process ID, the node name and whether Save reported
            // success; it is written whether or not the save succeeded.
            bool isOK = Save(xmlDoc);
            string t = StringResources.GetString(126) + System.Diagnostics.Process.GetCurrentProcess().Id + StringResources.GetString(5670) + nodeName + StringResources.GetString(312) + (isOK ? StringResources.GetString(352) : StringResources.GetString(344)) + StringResources.GetString(360);
            LoggerManagerHelp.AddInfo(t);
        }
        /// <summary>
        /// * 获取巡检表
        /// </summary>
        public static List<M_ClearTable> GetClearTable(string nodeName)
        {
            List<M_ClearTable> list = new List<M_ClearTable>();
            XmlNode node = GetSetUpNode(nodeName);
            if (node != null)
            {
                foreach (XmlNode nodeT in node.ChildNodes)
                {
                    Point? location;
                    // The location text may use any of three separators; a missing attribute
                    // yields a single empty string, so the length check below fails.
                    string[] point = (nodeT.Attributes[StringResources.GetString(5620)] != null) ? nodeT.Attributes[StringResources.GetString(5620)].InnerText.Split(new string[] { StringResources.GetString(82), StringResources.GetString(5708), StringResources.GetString(5714) }, StringSplitOptions.RemoveEmptyEntries) : new string[] { "" };
                    // Only exactly two parts make a location; anything else, including a missing
                    // attribute, leaves it null.
                    if (point.Length == 2)
                    {
                        location = new Point { X = point[0].ToIntGlobal(), Y = point[1].ToIntGlobal() };
                    }
                    else
                    {
                        location = null;
                    }
                    M_ClearTable table = new M_ClearTable();

                    if (nodeT.Attributes[StringResources.GetString(5544)] != null)
                    {
                        table.Index = nodeT.Attributes[StringResources.GetString(5544)].InnerText.ToIntGlobal();
                    }
                    else
                    {
                        // Index defaults to 1 when the attribute is missing, while Way and Step
                        // default to 0 and TimeSpan defaults to 100.
                        table.Index = 1;
                    }

                    if (nodeT.Attributes[StringResources.GetString(5600)] != null)
                    {
                        // Without this attribute KeyGroup keeps whatever the new M_ClearTable
                        // holds.
                        table.KeyGroup = GetHotKeyFromChar(nodeT.Attributes[StringResources.GetString(5600)].InnerText);
                    }
                    table.Location = location;
                    if (nodeT.Attributes[StringResources.GetString(5578)] != null)
                    {
                        table.Way = nodeT.Attributes[StringResources.GetString(5578)].InnerText.ToIntGlobal();
                    }
                    else
                    {
                        table.Way = 0;
                    }
                    if (nodeT.Attributes[StringResources.GetString(5558)] != null)
                    {
                        table.TimeSpan = nodeT.Attributes[StringResources.GetString(5558)].InnerText.ToIntGlobal(10);
                    }
                    else
                    {
                        table.TimeSpan = 100;
                    }
                    if (nodeT.Attributes[StringResources.GetString(5588)] != null)
                    {
                        table.Step = nodeT.Attributes[StringResources.GetString(5588)].InnerText.ToIntGlobal(1);
                    }
                    else
                    {
                        table.Step = 0;
                    }
                    if (nodeT.Attributes[StringResources.GetString(5640)] != null)
                    {
                        // A present but blank attribute counts as enabled; otherwise only the text
                        // SetSetClearTable writes for true enables it. With the attribute absent,
                        // the field keeps its initial value.
                        bool isType = true;
                        string enableHuitian = nodeT.Attributes[StringResources.GetString(5640)].InnerText;
                        if (!string.IsNullOrWhiteSpace(enableHuitian))
                        {
                            isType = enableHuitian == StringResources.GetString(990);
                        }
                        table.EnableHuitian = isType;
                    }
                    list.Add(table);
                }

            }
            return list;
        }

        /// <summary>
        /// 根据键值获取值组成的数据
        /// </summary>
        public static M_HotKey GetHotKey(string key)
        {
            // The setup value is cast to string, and a missing or empty value returns a new,
            // unfilled M_HotKey.
            string value = (string)GetSetUpIniValue(key);
            if (!string.IsNullOrEmpty(value))
            {

                // Uses the same split as GetHotKeyFromChar: two separators are accepted and empty
                // pieces are dropped.
                string[] tt = value.Split(new string[] { StringResources.GetString(82), StringResources.GetString(5714) }, StringSplitOptions.RemoveEmptyEntries);
                return GetHotKey(tt);
            }
            return new M_HotKey();
        }
        /// <summary>
        /// * 根据键盘字母字符 解析出热键
        /// </summary>
        public static M_HotKey GetHotKeyFromChar(string keysChar)
        {
            if (string.IsNullOrEmpty(keysChar))
            {
                return new M_HotKey();
            }
            string[] _values = keysChar.Split(new string[] { StringResources.GetString(82), StringResources.GetString(5714) }, StringSplitOptions.RemoveEmptyEntries);
            return GetHotKey(_values);
        }
        /// <summary>
        /// * 根据数值数组 获取热键数对象
        /// </summary>
        /// <param name="_values"></param>
        public static M_HotKey GetHotKey(string[] _values)
        {
            M_HotKey mkey = new M_HotKey();
            // Each piece is parsed as an integer and cast to Keys. Position does not decide its
            // role: a code that IsKeyModifiers reports as a modifier updates both modifier fields,
            // and any other code goes to SetHotKeyKey.
            for (int i = 0; i < _values.Length; i++)
            {
                string values = _values[i];
                Keys key = (Keys)values.ToIntGlobal();
                if (key.IsKeyModifiers())
                {
                    // Both the raw modifier and its form mapped by GetKeyModifier are stored, and
                    // continue keeps a modifier from also being set as the key.
                    SetRealKeyModifier(mkey, key);
                    SetKeyModifier(mkey, key.GetKeyModifier());
                    continue;
                }
                SetHotKeyKey(mkey, key);
            }
            return mkey;
        }

        /// <summary>
        /// * 日晒图地址
        /// </summary>
        public static string UrlSunFlower
        {
            // Reads and writes the static configFileName field directly, so a change here is seen
            // by every member of ConfigInfo that uses that field.
            get { return ConfigInfo.configFileName; }
            set { ConfigInfo.configFileName = value; }
        }
        /// <summary>
        /// * 虚拟串口通信组件地址
        /// </summary>
        public static string UrlSerialPortMointort
        {
            // Backed directly by the static defaultFileName field, so the getter and setter share
            // its value with the rest of ConfigInfo.
            get { return ConfigInfo.defaultFileName; }
            set { ConfigInfo.defaultFileName = value; }
        }
        /// <summary>
        /// * 串口监听组件地址
        /// </summary>
        public static string UrlVirtualPort
        {
            // Backed directly by the static bankNameText field, so the getter and setter share its
            // value with the rest of ConfigInfo.
            get { return ConfigInfo.bankNameText; }
            set { ConfigInfo.bankNameText = value; }
        }
    }
}

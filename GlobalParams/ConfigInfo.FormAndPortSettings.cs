/*
 * Copies configuration values into shared static fields on GlobalStatic, one setter per setting.
 * The setters are independent of each other, so call order does not matter, and each call replaces
 * the stored value. Setters that take object cast it to string, so a value of another type throws
 * InvalidCastException, while null is stored as null. The getters and the two-argument setters
 * wrap casts and property reads on untyped values, so callers holding only object can read or
 * assign hotkey, scan-code and XML attribute data.
 */
using System.Windows.Forms;
using System.Xml;
using M_Model;

namespace GlobalParams
{
    /// <summary>
    /// 配置信息
    /// </summary>
    public partial class ConfigInfo
    {
        /// <summary>
        /// 快捷键适用的窗体名。
        /// </summary>
        internal static void SetFormClassName(object value)
        {
            // The cast accepts null, which leaves the form class name null rather than throwing.
            GlobalStatic.FormclassName = (string)value;
        }
        /// <summary>
        /// 窗体位置
        /// </summary>
        internal static void SetFormLocation(object value)
        {
            GlobalStatic.FormLoaction = (string)value;
        }
        /// <summary>
        /// 窗体标题
        /// </summary>
        internal static void SetFormText(object value)
        {
            GlobalStatic.FormText = (string)value;
        }
        /// <summary>
        /// 窗体界面cid
        /// </summary>
        internal static void SetFormCIndex(object value)
        {
            GlobalStatic.FormCindex = (string)value;
        }

        /// <summary>
        /// 范围
        /// </summary>
        internal static void SetFormErrorRange(int value)
        {
            // Any int is stored as given, so zero or negative ranges are not rejected here.
            GlobalStatic.FormErrorRange = value;
        }
        /// <summary>
        /// 轻扫范围
        /// </summary>
        internal static void SetFormErrorRangeVertical(int value)
        {
            // Kept separately from FormErrorRange, so the two ranges can differ and neither setter
            // changes the other.
            GlobalStatic.FormErrorRangeVertical = value;
        }
        /// <summary>
        /// 窗体界面
        /// </summary>
        internal static void SetFormWindowDisplay(object value)
        {
            GlobalStatic.FormWindowDisplay = (string)value;
        }
        /// <summary>
        /// 窗体默认隐藏时间(毫秒)
        /// </summary>
        internal static void SetFormTimeRead(int value)
        {
            // The value is treated as milliseconds and stored unchanged, including zero or
            // negative values.
            GlobalStatic.FormTimeRead = value;
        }

        /// <summary>
        /// 虚拟串口接收端口
        /// </summary>
        internal static void SetVirtualPortNameIn(object value)
        {
            GlobalStatic.VirtualPortNameIn = (string)value;
        }
        /// <summary>
        /// 虚拟串口接收速率
        /// </summary>
        internal static void SetVirtualPortBaurateIn(int value)
        {
            // The baud rate is stored without checking it against supported serial rates.
            GlobalStatic.VirtualPortBaurateIn = value;
        }
        /// <summary>
        /// 虚拟串口发送端口
        /// </summary>
        internal static void SetVirtualPortNameOut(object value)
        {
            GlobalStatic.VirtualPortNameOut = (string)value;
        }
        /// <summary>
        /// 虚拟串口发送速率
        /// </summary>
        internal static void SetVirtualPortBaurateOut(int value)
        {
            GlobalStatic.VirtualPortBaurateOut = value;
        }
        /// <summary>
        /// 收款界面总金额是否可见
        /// </summary>
        internal static void SetReceiveMoneyVisible(bool value)
        {
            // Writes the field named ReceiveMoenyVisable, which is the field this flag is read
            // from.
            GlobalStatic.ReceiveMoenyVisable = value;
        }
        /// <summary>
        /// 扫码收款超时时间
        /// </summary>
        internal static void SetPaidSendKeyTimeout(int value)
        {
            GlobalStatic.Paid_sendkey_timeout = value;
        }
        /// <summary>
        /// 键盘加强扫码可识别的字符串正则
        /// </summary>
        internal static void SetKeyBoardScanJiaqiangRegex(object value)
        {
            // Only the pattern text is stored. It is not compiled or checked here, so an invalid
            // pattern fails only where it is used.
            GlobalStatic.KeyBoardScanJiaqiangRegex = (string)value;
        }
        /// <summary>
        /// 面值键盘类型
        /// </summary>
        internal static void SetKeyBoardType(M_KeyBoardType value)
        {
            // The enum value is stored unchecked, so an integer cast to M_KeyBoardType outside its
            // defined members is kept.
            GlobalStatic.KeyBoardType = value;
        }
        /// <summary>
        /// 退款成功话术
        /// </summary>
        internal static void SetRefundMoneyTemplate(object value)
        {
            // The template text is stored verbatim, and its contents are not validated here.
            GlobalStatic.RefundMoneyTemplate = (string)value;
        }
        /// <summary>
        /// 收款成功话术
        /// </summary>
        internal static void SetPaySuccessTemplate(object value)
        {
            GlobalStatic.PaySuccessTemplate = (string)value;
        }
        /// <summary>
        /// 交班成功话术
        /// </summary>
        internal static void SetShiftTemplate(object value)
        {
            GlobalStatic.ShiftTemplate = (string)value;
        }
        /// <summary>
        /// 键盘调试模式是否开启
        /// </summary>
        internal static void SetKeyBoardDebug(bool value)
        {
            GlobalStatic.KeyBoardDebug = value;
        }
        /// <summary>
        /// 是否使用自研支付(支付宝\微信)
        /// </summary>
        internal static void SetIsPayEnable(bool value)
        {
            GlobalStatic.IsPayEnable = value;
        }

        internal static object GetScanCodeEnable(object val)
        {
            // Returns the enable hotkey boxed as object. A val that is not an M_ScanCodeKey_Map
            // throws InvalidCastException.
            return ((M_ScanCodeKey_Map)val).enable;
        }
        /// <summary>
        /// 获取快捷键
        /// </summary>
        internal static Keys GetHotKeyModifier(object val)
        {
            // Returns RealKeyModifier as Keys. GetHotKeyKey reads Key from the same M_HotKey.
            return ((M_HotKey)val).RealKeyModifier;
        }
        /// <summary>
        /// 获取快捷键
        /// </summary>
        internal static Keys GetHotKeyKey(object val)
        {
            return ((M_HotKey)val).Key;
        }
        internal static object GetScanCodeDisable(object val)
        {
            // Mirrors GetScanCodeEnable but reads the disable hotkey.
            return ((M_ScanCodeKey_Map)val).disable;
        }
        internal static object GetXmlNodeAttributes(object val)
        {
            // XmlNode.Attributes is null for nodes that are not elements, so callers can receive
            // null here.
            return ((XmlNode)val).Attributes;
        }
        internal static object GetXmlAttributeByName(object val, object name)
        {
            // The string indexer returns null when no attribute has that name, instead of
            // throwing.
            return ((XmlAttributeCollection)val)[(string)name];
        }
        internal static object GetHotKeyFromChar2(object val)
        {
            // Casts to string and forwards to GetHotKeyFromChar. The result is returned as object
            // so this method has the same untyped shape as the other getters.
            return GetHotKeyFromChar((string)val);
        }
        /// <summary>
        /// 方法替代
        /// </summary>
        internal static void SetScanCodeEnable(object val, object val1)
        {
            ((M_ScanCodeKey_Map)val).enable = (M_HotKey)val1;
        }
        /// <summary>
        /// 方法替代
        /// </summary>
        internal static void SetScanCodeDisable(object val, object val1)
        {
            ((M_ScanCodeKey_Map)val).disable = (M_HotKey)val1;
        }
    }
}

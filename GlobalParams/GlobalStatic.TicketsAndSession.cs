/*
 * Holds process-wide settings as static properties on the partial GlobalStatic class. Three
 * receipt layouts are parsed lazily from XML files under the startup folder and cached in static
 * fields. Each layout setter writes the file before it replaces the cache. Most scalar settings
 * mirror a backing field into the Common.Local key-value store, and they write the store only when
 * the new value differs from the field. A few values, such as the window handles, process id and
 * OCR colour, live only in memory and start over with each process. No accessor takes a lock, so
 * two threads reading a layout for the first time can each parse the file.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Net.Security;
using System.Drawing;
using M_Model;
using System.Xml.Serialization;
using LogFileHelper;
using M_Common;

namespace GlobalParams
{
    public partial class GlobalStatic
    {
        #region 打印小票静态变量

        /// <summary>
        /// Receipt layout for payments. The file name is not fixed: it is looked up under key
        /// "PrintSet" in Common.Local and joined to Application.StartupPath, so changing that entry
        /// changes where both get and set look.
        /// </summary>
        public static M_TicketSet PayTicketSet
        {
            // NoInlining stops the JIT from folding the accessor into its callers, so it stays a
            // separate frame in stack traces. Every accessor in this file carries the same
            // attribute.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // The file is parsed only on the first read, and later reads return the cached
                // object. If ParseTicketSet yields null, the cache stays null and the next read
                // parses the file again.
                if (payTicketSetCache == null)
                {
                    string fileName = Path.Combine(Application.StartupPath, Common.Local["PrintSet"]);
                    // The cast throws InvalidCastException if ParseTicketSet returns some other
                    // type, and in that case the cache is left unset.
                    payTicketSetCache = (M_TicketSet)ParseTicketSet(fileName);
                }
                return GlobalStatic.payTicketSetCache;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                string fileName = Path.Combine(Application.StartupPath, Common.Local["PrintSet"]);
                // The file is written before the cache is updated. If WriteTicketSetXml throws,
                // readers keep the previous layout rather than seeing one that was never saved.
                WriteTicketSetXml(fileName, value);
                payTicketSetCache = value;
            }
        }

        /// <summary>
        /// Refund receipt layout, handled like PayTicketSet except that its file name comes from
        /// key "RefunPrintSet" in Global.Model.Local instead of Common.Local.
        /// </summary>
        public static M_TicketSet RefundMoenySet
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                if (refundMoneySetCache == null)
                {
                    string fileName = Path.Combine(Application.StartupPath, Global.Model.Local["RefunPrintSet"]);
                    refundMoneySetCache = (M_TicketSet)ParseTicketSet(fileName);
                }
                return GlobalStatic.refundMoneySetCache;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                string fileName = Path.Combine(Application.StartupPath, Global.Model.Local["RefunPrintSet"]);
                WriteTicketSetXml(fileName, value);
                refundMoneySetCache = value;
            }
        }

        /// <summary>
        /// 交接班设置页面
        /// </summary>
        public static M_TicketSet TicketJiaojiebanSet
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // Follows the same parse-once pattern, with the file name taken from key
                // "TicketJiaojiebanSet" in Global.Model.Local. Readers share the returned object,
                // so a caller's edits to it are seen by everyone but reach the file only through
                // the setter.
                if (jiaojiebanTicketSetCache == null)
                {
                    string fileName = Path.Combine(Application.StartupPath, Global.Model.Local["TicketJiaojiebanSet"]);
                    jiaojiebanTicketSetCache = (M_TicketSet)ParseTicketSet(fileName);
                }
                return GlobalStatic.jiaojiebanTicketSetCache;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                string fileName = Path.Combine(Application.StartupPath, Global.Model.Local["TicketJiaojiebanSet"]);
                WriteTicketSetXml(fileName, value);
                jiaojiebanTicketSetCache = value;
            }
        }

        /// <summary>
        /// The pattern is kept as plain text and is never compiled or checked here, so an invalid
        /// pattern is stored and persisted exactly as given.
        /// </summary>
        public static string CodeReturnRegex
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return _CodeReturnRegex;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                // This is ordinal string equality, so null and "" count as different. Moving from
                // null to "" therefore still writes the store.
                if (value != _CodeReturnRegex)
                    Common.Local["CodeReturnRegex"] = value;
                _CodeReturnRegex = value;
            }
        }

        /// <summary>
        /// Unlike most setters in this file, the field assignment sits inside the change check, so
        /// assigning an equal value touches neither the field nor the store. The value is stored
        /// under key "HostURL".
        /// </summary>
        public static string URLHost
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return _URLHost;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                if(value != _URLHost)
                {
                    _URLHost = value;
                    Common.Local["HostURL"] = value;
                }
            }
        }
        /// <summary>
        /// The flag is stored as "1"/"0" under key "IsUpdateNext".
        /// </summary>
        public static bool IsUpdateNext
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return _IsUpdateNext;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                // Each set to true calls SetIgnoreVersion("Update.download"), even when the flag
                // is already true, because the call comes before the change check. Setting false
                // never calls it.
                if (value) SetIgnoreVersion("Update.download");
                if (value != _IsUpdateNext)
                {
                    // "1"/"0" is the format here, while IsChengyi6 and USBScanCodeAtPayment store
                    // "True"/"False". Code reading these keys back must match each key's format.
                    Common.Local["IsUpdateNext"] = value ? "1" : "0";
                }
                _IsUpdateNext = value;
            }
        }

        /// <summary>
        /// Keeps the most recent positive handle assigned, so it holds IntPtr.Zero only until the
        /// first valid handle arrives.
        /// </summary>
        public static IntPtr FocusWindowHand
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return focusWindowHandle;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                // Zero and negative handles are ignored and the earlier value is kept; for
                // example, assigning IntPtr.Zero leaves focusWindowHandle unchanged. In a 64-bit
                // process, a handle above int.MaxValue makes ToInt32 throw OverflowException
                // instead.
                if (value.ToInt32() > 0)
                    focusWindowHandle = value;
            }

        }

        /// <summary>
        /// The process id is a plain in-memory value, with no range check and no persistence, so
        /// zero or negative ids are accepted.
        /// </summary>
        public static int CurrentProcessID
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return currentProcessId;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                currentProcessId = value;
            }
        }

        public static bool LedReginizeMoneyCommand
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return _LedReginizeMoneyCommand;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                // The store receives "1"/"0" only when the value changes, while the field is
                // assigned on every set.
                if(value != _LedReginizeMoneyCommand)
                    Common.Local["LedReginizeMoneyCommand"] = value ? "1" : "0";
                _LedReginizeMoneyCommand = value;
            }
        }

        public static bool KeyBoardDebug
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return _KeyBoardDebug;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                if (value != _KeyBoardDebug)
                    Common.Local["KeyBoardDebug"] = value ? "1" : "0";
                _KeyBoardDebug = value;
            }
        }

        public static string LastLoginRoleID
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return _LastLoginRoleID; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                // Only the store write is conditional. The indented assignment below it runs on
                // every set, whatever the if decides.
                if(value != _LastLoginRoleID)
                    Common.Local["LastLoginRoleID"] = value;
                    _LastLoginRoleID = value;
            }
        }

        public static string LastLoginRoleName
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return _LastLoginRoleName; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                // Works the same way as LastLoginRoleID: the store is written on change under its
                // own key, and the field is always assigned.
                if (value != _LastLoginRoleName)
                    Common.Local["LastLoginRoleName"] = value;
                _LastLoginRoleName = value;
            }
        }

        public static string LastLoginShopNo
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return _LastLoginShopNo; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                // Works the same way for the shop number under key "LastLoginShopNo". null and ""
                // count as different values.
                if (value != _LastLoginShopNo)
                    Common.Local["LastLoginShopNo"] = value;
                _LastLoginShopNo = value;
            }
        }
        public static string LastLoginShopName
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return _LastLoginShopName; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                if (value != _LastLoginShopName)
                    Common.Local["LastLoginShopName"] = value;
                _LastLoginShopName = value;
            }
        }

        /// <summary>
        /// The integer is stored as decimal text through ToString, so 1 becomes "1". No range is
        /// checked.
        /// </summary>
        public static int TransPrinterEnable
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return _TransPrinterEnable; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                if (value != _TransPrinterEnable)
                    Common.Local["TransPrinterEnable"] = value.ToString();
                _TransPrinterEnable = value;
            }
        }

        public static string TransPrinterIPOrCom
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return _TransPrinterIPOrCom; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                // A string setting persisted verbatim under key "TransPrinterIPOrCom" when it
                // changes. Its text is not parsed or validated here.
                if (value != _TransPrinterIPOrCom)
                    Common.Local["TransPrinterIPOrCom"] = value;
                _TransPrinterIPOrCom = value;
            }
        }
        public static int TransBaurateOrPort
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return _TransBaurateOrPort; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                // Stored as decimal text with the same change-only rule as TransPrinterEnable; for
                // example, 9600 is written as "9600".
                if (value != _TransBaurateOrPort)
                    Common.Local["TransBaurateOrPort"] = value.ToString();
                _TransBaurateOrPort = value;
            }
        }
        public static int FormReginzeMoneyExt
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return _FormReginzeMoneyExt; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                // The comparison order is reversed here, but the behaviour is the same: the store
                // is written on change and the field is always assigned.
                if (_FormReginzeMoneyExt != value)
                    Common.Local["FormReginzeMoneyExt"] = value.ToString();
                _FormReginzeMoneyExt = value;
            }
        }

        public static DisturbImage ImageOCRDisturb
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return _ImageOCRDisturb; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                // The store receives value.ToString(), so whatever text DisturbImage produces is
                // what gets persisted under "ImageOCRDisturb".
                if (_ImageOCRDisturb != value)
                    Common.Local["ImageOCRDisturb"] = value.ToString();
                _ImageOCRDisturb = value;
            }
        }

        public static string Version
        {
            // The value comes from the assembly's product version through
            // Application.ProductVersion. There is no setter, and nothing is stored in
            // Common.Local.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return Application.ProductVersion; }
        }
        public static bool IsPayEnable
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return _isPayEnable; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                // Both the store write and the field update happen only on a real change, the same
                // rule as URLHost.
                if (value != _isPayEnable)
                {
                    Common.Local["IsPayEnable"] = value ? "1" : "0";
                    _isPayEnable = value;
                }
            }
        }

        public static bool IsPayEnd
        {
            // Reads and writes the field isHotKeyEnabled directly, with nothing persisted, so the
            // value resets when the process restarts.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return isHotKeyEnabled; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { isHotKeyEnabled = value; }
        }

        public static IntPtr MainWindowHandle
        {
            // Stored in hostWindowHandle with no check, unlike FocusWindowHand, so IntPtr.Zero and
            // negative handles are accepted.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return hostWindowHandle; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { hostWindowHandle = value; }
        }

        public static Color? ColorMoney_OCR
        {
            // Nullable, where null means no colour has been set. The value is held in memory only.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return _ColorMoney_OCR; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _ColorMoney_OCR = value; }
        }

        public static bool IsChengyi6
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return _IsChengyi6; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                if (value != _IsChengyi6)
                    Common.Local["IsChengyi6"] = value ? "True" : "False";
                _IsChengyi6 = value;
            }
        }
        public static bool NeverUpdate
        {
            // Backed by the field isNetworkReady, with no store write, so the value lasts only for
            // the current process.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return isNetworkReady; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { isNetworkReady = value; }
        }


        public static bool LogHttpPostRaw
        {
            // Backed by the field isCashierMode, in memory only. Nothing in this accessor logs or
            // records anything.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return isCashierMode; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { isCashierMode = value; }
        }

        public static bool USBScanCodeAtPayment
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return _USBScanCodeAtPayment; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                // Stored as "True"/"False" under key "USBScanCodeAtPayment" only when the value
                // changes, while the field is always updated.
                if (value != _USBScanCodeAtPayment)
                    Common.Local["USBScanCodeAtPayment"] = value ? "True" : "False";
                _USBScanCodeAtPayment = value;
            }
        }

        public static string IgnoreScanCodeRegex
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return _IgnoreScanCodeRegex;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                // Like CodeReturnRegex, the pattern is stored as text without being compiled, and
                // the store is written only when the text differs.
                if (value != _IgnoreScanCodeRegex)
                    Common.Local["IgnoreScanCodeRegex"] = value;
                _IgnoreScanCodeRegex = value;
            }
        }

        #endregion
    }
}

/*
 * Holds the application's process-wide settings and session state as static members of one partial
 * class. Most persisted settings use the same pattern: a protected internal backing field plus a
 * public property whose setter updates the field and writes the new value into the ini section
 * ConfigAppSet.AppSetName through IniFileHelper. Changing a setting in memory therefore also saves
 * it, while assigning a backing field directly skips the ini write. Session flags such as login
 * and store selection live only in memory and are combined by IsCanPayAndShow. Some setters depend
 * on earlier state: UserName and UserPwd write into CurrentUser, and UserPwd reads IsRecordPWD and
 * the login type, so those must be assigned first.
 */
using M_Model;
using GlobalParams;
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Security.AccessControl;
using System.IO;
using System.Drawing;
namespace GlobalParams
{
    public partial class GlobalStatic
    {
        /// <summary>
        /// A const, so its value is copied into each caller at compile time; changing it means
        /// rebuilding every assembly that reads it.
        /// </summary>
        public const int clearTmpGoodsListTick = 600000;

        /// <summary>
        /// 忽略更新的版本
        /// </summary>
       protected internal static string _IgnoreVersion;
       /// <summary>
       /// 忽略更新的版本
       /// </summary>
        public static string IgnoreVersion
        {
            set {
                // The field and the ini entry change only when StringHelper.Compare returns true
                // for the old and new values; otherwise both keep their previous contents.
                if (StringHelper.Compare(_IgnoreVersion, value))
                {
                    _IgnoreVersion = value; 
                    // The ini key comes from the IgnoreVersion member of
                    // ConfigAppSet.AppSetItemSet through GetEnmuPrivateValue. A null value is
                    // written as an empty string, so the ini writer never receives null.
                    IniFileHelper.IniWriteValue(ConfigAppSet.AppSetName, ConfigAppSet.AppSetItemSet.IgnoreVersion.GetEnmuPrivateValue(typeof(ConfigAppSet.AppSetItemSet)), value ?? ""); 
                } 
            }
            get { return _IgnoreVersion; }
        }

        /// <summary>
        /// Kept only in memory: VersionUpdate reads and writes this field directly, with no ini
        /// write.
        /// </summary>
        private static string latestVersion;

        /// <summary>
        /// 安装包下载地址
        /// </summary>
        public static string VersionUpdate
        {
            get { return latestVersion; }
            set { latestVersion = value; }
        }

        /// <summary>
        /// 应用程序文件路径
        /// </summary>
        public static string AppStartPath { get { return new FileInfo(appStartFile).DirectoryName; } }

        /// <summary>
        /// 应用程序文件路径
        /// </summary>
        private static string appStartFile;

        /// <summary>
        /// 应用程序文件路径
        /// </summary>
        public static string AppStartFile
        {
            // AppStartPath builds its result from this value with FileInfo.DirectoryName, so this
            // must be set before AppStartPath is read. For a file path such as D:\Shop\app.exe the
            // directory returned is D:\Shop, while a null value makes the FileInfo constructor
            // throw.
            set { appStartFile = value; }
            get { return appStartFile; }
        }

        /// <summary>
        /// 数据存储路径
        /// </summary>
        private static string appData;

        /// <summary>
        /// 数据存储路径
        /// </summary>
        public static string AppData
        {
            // Stored only in memory, with no ini write, unlike the persisted settings further
            // down.
            set { appData = value; }
            get { return appData; }
        }

        /// <summary>
        /// 葫芦精灵路径
        /// </summary>
        public static string AppDataWelbeno {
            // Probes the x86 program folder first, then the plain one. For example, on a machine
            // that has only the second folder, the first test fails and the second path is
            // returned.
            get {
                if (Directory.Exists(@"C:\Program Files (x86)\welbeno\host"))
                {
                    return @"C:\Program Files (x86)\welbeno\host";
                }
                else
                if (Directory.Exists(@"C:\Program Files\welbeno\host"))
                {
                    return @"C:\Program Files\welbeno\host";
                }
                else
                {
                    // When neither folder exists, the x86 path is still returned, so the result
                    // may name a folder that is not there and callers must check it before use.
                    return @"C:\Program Files (x86)\welbeno\host";
                }
            }
        }

        /// <summary>
        /// Filled lazily by AppLocationhook. It has no setter, so only code inside GlobalStatic can
        /// assign it.
        /// </summary>
        private static string appLocationHook;

        public static string AppLocationhook
        {
            get {
                // Computed on first read and then cached. A whitespace-only value counts as blank,
                // just like null, and is rebuilt.
                if (string.IsNullOrWhiteSpace(appLocationHook))
                {
                    // Environment.SystemDirectory is the Windows system folder, so the result is
                    // locationhook.dll inside it, for example
                    // C:\Windows\system32\locationhook.dll.
                    appLocationHook = System.Environment.SystemDirectory + "\\locationhook.dll";
                }
                return appLocationHook;
            }
        }
        /// <summary>
        /// 服务器授权验证码
        /// </summary>
        protected internal static string _RegisterCode;

        /// <summary>
        /// Plain in-memory value behind a pass-through property; nothing in this class writes it to
        /// the ini file.
        /// </summary>
        private static string commandString;

        public static string CommandString {
            get {
                return commandString;
            }
            set {
                commandString = value;
            }
        }


        /// <summary>
        /// 用户登陆成功、选中门店后，当此参数为true时可进行收款、退款功能
        /// </summary>
        public static bool IsCanPayAndShow
        {
            get
            {
                // Both flags must be true: a successful login alone is not enough until a store
                // has been selected. The getter re-reads both flags on every access, so it follows
                // later changes to IsLogin and IsSelectedStore.
                if (!IsLogin)
                    return false;
                if (!IsSelectedStore)
                    return false;
                return true;
            }
        }

       

        /// <summary>
        /// Defaults to false. IsCanPayAndShow reads it through IsSelectedStore, so payment stays
        /// blocked until this is set.
        /// </summary>
        private static bool isSelectedStore;

        /// <summary>
        /// 是否已选择门店
        /// </summary>
        public static bool IsSelectedStore
        {
            get { return isSelectedStore; }
            set { isSelectedStore = value; }
        }

        /// <summary>
        /// Defaults to false and is kept only in memory.
        /// </summary>
        private static bool isFirstLogin;

        /// <summary>
        /// 是否第一次登陆
        /// </summary>
        public static bool IsFirstLogin
        {
            get { return isFirstLogin; }
            set { isFirstLogin = value; }
        }

        /// <summary>
        /// Defaults to false; the property is a plain pass-through with no persistence.
        /// </summary>
        private static bool isLock;

        /// <summary>
        /// 判断是否处于锁屏状态
        /// </summary>
        public static bool IsLock
        {
            get { return isLock; }
            set { isLock = value; }
        }

        /// <summary>
        /// Defaults to false. While it is false, IsCanPayAndShow returns false whatever the store
        /// selection is.
        /// </summary>
        private static bool isLogin;

        /// <summary>
        /// 是否登陆
        /// </summary>
        public static bool IsLogin
        {
            get { return isLogin; }
            set { isLogin = value; }
        }

        
        /// <summary>
        /// 代理服务器端口
        /// </summary>
        protected internal static int _ProxyPort;

        /// <summary>
        /// 代理服务器端口
        /// </summary>
        public static int ProxyPort {
            set {
                // Numeric settings are compared with != directly, so assigning the current port
                // again writes nothing to the ini file.
                if (_ProxyPort != value) {
                    _ProxyPort = value;
                    // Uses the literal key "_ProxyPort" rather than a key from
                    // ConfigAppSet.AppSetItemSet, so anything that reads it back must use the same
                    // literal string.
                    IniFileHelper.IniWriteValue(ConfigAppSet.AppSetName, "_ProxyPort", value);
                }
            }
            get { return _ProxyPort; }
        }

        /// <summary>
        /// 代理服务器IP
        /// </summary>
        protected internal static string _ProxyIP;

        /// <summary>
        /// 代理服务器IP
        /// </summary>
        public static string ProxyIP
        {
            set {
                // Follows the same write-on-Compare pattern as IgnoreVersion.
                if (StringHelper.Compare(_ProxyIP, value))
                {
                    _ProxyIP = value; 
                    // As with IgnoreVersion, a null value is written as an empty string.
                    IniFileHelper.IniWriteValue(ConfigAppSet.AppSetName, ConfigAppSet.AppSetItemSet.ProxyIP.GetEnmuPrivateValue(typeof(ConfigAppSet.AppSetItemSet)), value ?? ""); 
                } 
            }
            get { return _ProxyIP; }
        }

        /// <summary>
        /// 保存登陆方式
        /// </summary>
        protected internal static int _LoginType;

        /// <summary>
        /// 保存登陆方式
        /// </summary>
        public static int LoginType
        {
            set {
                // Assigning the same login type again skips both the field update and the ini
                // write.
                if (_LoginType != value)
                {
                    _LoginType = value;
                    // Saved under the literal key "_LoginType". UserPwd reads this backing field,
                    // so a value of 1 makes the password be saved even when IsRecordPWD is false.
                    IniFileHelper.IniWriteValue(ConfigAppSet.AppSetName, "_LoginType", value);
                }
            }
            get { return _LoginType; }
        }

        /// <summary>
        /// 登陆用户名
        /// </summary>
        protected internal static string _UserName;

        /// <summary>
        /// 登陆用户名
        /// </summary>
        public static string UserName
        {
            set {
                // When StringHelper.Compare returns true, this setter also copies the name into
                // CurrentUser.RoleName, so CurrentUser must be non-null before such an assignment.
                if (StringHelper.Compare(_UserName, value))
                {
                    _UserName = value;
                    CurrentUser.RoleName = value;
                    // The key comes from the UserName member of ConfigAppSet.AppSetItemSet, in the
                    // same way as the other string settings.
                    IniFileHelper.IniWriteValue(ConfigAppSet.AppSetName, ConfigAppSet.AppSetItemSet.UserName.GetEnmuPrivateValue(typeof(ConfigAppSet.AppSetItemSet)), value); 
                } 
            }
            get { return _UserName; }
        }

        /// <summary>
        /// 登陆密码
        /// </summary>
        protected internal static string _UserPwd;

        /// <summary>
        /// 登陆密码
        /// </summary>
        public static string UserPwd
        {
            set {
                // Whether the password is saved depends on IsRecordPWD or a login type of 1.
                // Assign those two before the password, because their values at this moment decide
                // what the ini file keeps.
                if (GlobalStatic.IsRecordPWD || _LoginType == 1)
                {
                    // The comparison uses the old _UserPwd, which is only overwritten further
                    // down, so the test sees the previous password.
                    if (StringHelper.Compare(_UserPwd, value))
                    {
                        // Only the ini entry is written inside this branch; the field itself is
                        // updated after the branches, on every path.
                        IniFileHelper.IniWriteValue(ConfigAppSet.AppSetName, ConfigAppSet.AppSetItemSet.UserPwd.GetEnmuPrivateValue(typeof(ConfigAppSet.AppSetItemSet)), value);
                    }
                }
                else if (!string.IsNullOrWhiteSpace(IniFileHelper.IniReadValue(ConfigAppSet.AppSetName, ConfigAppSet.AppSetItemSet.UserPwd.GetEnmuPrivateValue(typeof(ConfigAppSet.AppSetItemSet)))))
                {
                    // When saving is off, any password already in the ini file is cleared to an
                    // empty string. The read just before this skips the write when the entry is
                    // already blank.
                    IniFileHelper.IniWriteValue(ConfigAppSet.AppSetName, ConfigAppSet.AppSetItemSet.UserPwd.GetEnmuPrivateValue(typeof(ConfigAppSet.AppSetItemSet)), "");
                }
                // The in-memory password and CurrentUser.RoleKey are updated on every assignment,
                // whatever happened to the file. CurrentUser must therefore not be null when
                // UserPwd is set.
                _UserPwd = value;
                CurrentUser.RoleKey = value;
            }
            get { return _UserPwd; }
        }

        /// <summary>
        /// 首次登陆信息
        /// </summary>
        protected internal static string _LoginInfo;

        /// <summary>
        /// 首次登陆信息
        /// </summary>
        public static string LoginInfo 
        { 
            set {
                // Same write-on-Compare pattern as the other string settings.
                if (StringHelper.Compare(_LoginInfo, value))
                {
                    _LoginInfo = value; 
                    // The key comes from the _LoginInfo member of ConfigAppSet.AppSetItemSet.
                    IniFileHelper.IniWriteValue(ConfigAppSet.AppSetName, ConfigAppSet.AppSetItemSet._LoginInfo.GetEnmuPrivateValue(typeof(ConfigAppSet.AppSetItemSet)), value); 
                } 
            }
            get { return _LoginInfo; }
        }


        /// <summary>
        /// 是否保存密码
        /// </summary>
        protected internal static bool _IsRecordPWD;

        /// <summary>
        /// 是否保存密码
        /// </summary>
        public static bool IsRecordPWD
        {
            set {
                // Changing this flag does not rewrite the stored password by itself. That happens
                // on the next UserPwd assignment, which reads the flag.
                if (_IsRecordPWD != value)
                {
                    _IsRecordPWD = value;
                    // Booleans are written as the strings "true" and "false".
                    IniFileHelper.IniWriteValue(ConfigAppSet.AppSetName, ConfigAppSet.AppSetItemSet.IsRecordPWD.GetEnmuPrivateValue(typeof(ConfigAppSet.AppSetItemSet)), value ? "true" : "false"); 
                } 
            }
            get { return _IsRecordPWD; }
        }

        /// <summary>
        /// 是否自动登陆
        /// </summary>
        protected internal static bool _IsAutoLogin;

        /// <summary>
        /// 是否自动登陆
        /// </summary>
        public static bool IsAutoLogin
        {
            set
            {
                // Assigning the current value again writes nothing.
                if (_IsAutoLogin != value)
                {
                    _IsAutoLogin = value;
                    // Written as "true" or "false" under the IsAutoLogin key from
                    // ConfigAppSet.AppSetItemSet.
                    IniFileHelper.IniWriteValue(ConfigAppSet.AppSetName, ConfigAppSet.AppSetItemSet.IsAutoLogin.GetEnmuPrivateValue(typeof(ConfigAppSet.AppSetItemSet)), value ? "true" : "false"); 
                }
            }
            get { return _IsAutoLogin; }
        }

        /// <summary>
        /// 门市编号
        /// </summary>
        private static string shopNumber;
        /// <summary>
        /// 门店编号
        /// </summary>
        public static string ShopNumber
        {
            // In memory only; the store number is never written to the ini file here.
            set { shopNumber = value; }
            get { return shopNumber; }
        }

        /// <summary>
        /// 门店名称
        /// </summary>
        private static string shopName;
        /// <summary>
        /// 门店名称
        /// </summary>
        public static string ShopName
        {
            // In memory only, like ShopNumber.
            set { shopName = value; }
            get { return shopName; }
        }

        /// <summary>
        /// Starts as null. The UserName and UserPwd setters write into it, so it has to be assigned
        /// before those setters run.
        /// </summary>
        private static M_People currentUser;

        /// <summary>
        /// 当前操作员信息
        /// </summary>
        public static M_People CurrentUser
        {
            get { return currentUser; }
            set { currentUser = value; }
        }



        /// <summary>
        /// 得到扫码按钮的响应方式 下拉或者点击
        /// </summary>
        protected internal static bool _ScanCodeAutoMoneyPage;

        /// <summary>
        /// 得到扫码按钮的响应方式 下拉或者点击
        /// </summary>
        public static bool ScanCodeAutoMoneyPage
        {
            set {
                // Same change test as the other boolean settings.
                if (_ScanCodeAutoMoneyPage != value)
                {
                    // The field is updated first, and then "true" or "false" is written under the
                    // ScanCodeAutoMoneyPage key.
                    _ScanCodeAutoMoneyPage = value; IniFileHelper.IniWriteValue(ConfigAppSet.AppSetName, ConfigAppSet.AppSetItemSet.ScanCodeAutoMoneyPage.GetEnmuPrivateValue(typeof(ConfigAppSet.AppSetItemSet)), value ? "true" : "false"); 
                } 
            }
            get { return _ScanCodeAutoMoneyPage; }
        }

        /// <summary>
        /// 当此参数设置为真时，扫入条码后会自动进入收款界面并扫码收款
        /// </summary>
        protected internal static bool _ReceiveMoneyPageScanCodeAutoReceive;

        /// <summary>
        /// 当此参数设置为真时，扫入条码后会自动进入收款界面并扫码收款
        /// </summary>
        public static bool ReceiveMoneyPageScanCodeAutoReceive
        {
            // Packed onto one line, but it follows the same pattern: the field changes first, then
            // "true" or "false" goes to the ini file.
            set { if (_ReceiveMoneyPageScanCodeAutoReceive != value) { _ReceiveMoneyPageScanCodeAutoReceive = value; IniFileHelper.IniWriteValue(ConfigAppSet.AppSetName, ConfigAppSet.AppSetItemSet.ReceiveMoneyPageScanCodeAutoReceive.GetEnmuPrivateValue(typeof(ConfigAppSet.AppSetItemSet)), value ? "true" : "false"); } }
            get { return _ReceiveMoneyPageScanCodeAutoReceive; }
        }

        /// <summary>
        /// 是否开启USB扫描枪
        /// </summary>
        protected internal static bool _EnableUsbScanCode;

        /// <summary>
        /// 是否开启USB扫描枪
        /// </summary>
        public static bool EnableUsbScanCode
        {
            // Compares the value with the field in the reverse order from the other setters; the
            // effect is the same.
            set { if (value != _EnableUsbScanCode) { _EnableUsbScanCode = value; IniFileHelper.IniWriteValue(ConfigAppSet.AppSetName, ConfigAppSet.AppSetItemSet.EnableUsbScanCode.GetEnmuPrivateValue(typeof(ConfigAppSet.AppSetItemSet)), value ? "true" : "false"); } }
            get { return _EnableUsbScanCode; }
        }

        /// <summary>
        /// 扫码输入时间间隔，研判输入是否为手动输入还是读码输入
        /// </summary>
        protected internal static int _ScanCodeTimeOut;

        /// <summary>
        /// 扫码输入时间间隔，研判输入是否为手动输入还是读码输入
        /// </summary>
        public static int ScanCodeTimeOut
        {
            // Saved under the literal key "ScanCodeTimeOut". The raw value is stored as given,
            // even when it is below 10.
            set { if (_ScanCodeTimeOut != value) { _ScanCodeTimeOut = value; IniFileHelper.IniWriteValue(ConfigAppSet.AppSetName, "ScanCodeTimeOut", value); } }
            // Values below 10 are replaced by 50 when read: 0, 9 or any negative value gives 50,
            // while 10 gives 10. The corrected value goes into the field only, not the ini file.
            // Because the setter compares against the field, setting 50 afterwards writes nothing
            // to the ini.
            get { if (_ScanCodeTimeOut < 10) _ScanCodeTimeOut = 50; return _ScanCodeTimeOut; }
        }

        /// <summary>
        /// 是否开启灵感模拟扫描枪
        /// </summary>
        protected internal static bool _EnableInspireScanCode;

        /// <summary>
        /// 是否开启灵感模拟扫描枪
        /// </summary>
        public static bool EnableInspireScanCode
        {
            // Same boolean pattern, under the EnableInspireScanCode key.
            set { if (_EnableInspireScanCode != value) { _EnableInspireScanCode = value; IniFileHelper.IniWriteValue(ConfigAppSet.AppSetName, ConfigAppSet.AppSetItemSet.EnableInspireScanCode.GetEnmuPrivateValue(typeof(ConfigAppSet.AppSetItemSet)), value ? "true" : "false"); } }
            get { return _EnableInspireScanCode; }
        }

        /// <summary>
        /// 是否开启串口扫描枪
        /// </summary>
        protected internal static bool _EnabelSerialPortScanCode;

        /// <summary>
        /// 串口扫描枪名称
        /// </summary>
        protected internal static string _SerialPortScanCodeName;

        /// <summary>
        /// 得到是否扫码后立即发起扫码
        /// </summary>
        protected internal static bool _ScanCodeAutoPay;


        /// <summary>
        /// 快捷键
        /// </summary>
        protected internal static M_HotKey _KeysReceiveMoeny;
        /// <summary>
        /// 快捷键
        /// </summary>
        protected internal static M_HotKey _KeysOrderDetail;
        /// <summary>
        /// 快捷键
        /// </summary>
        protected internal static M_HotKey _KeyJiaojieban;
        /// <summary>
        /// 快捷键
        /// </summary>
        protected internal static M_HotKey _KeyHideShowKeyBoard;
        /// <summary>
        /// 快捷键
        /// </summary>
        protected internal static M_HotKey _KeyLockPort;
        /// <summary>
        /// 快捷键
        /// </summary>
        protected internal static M_HotKey _KeyOpenTool;
        /// <summary>
        /// 快捷键
        /// </summary>
        protected internal static M_HotKey _KeyNumberOne;
        /// <summary>
        /// 快捷键
        /// </summary>
        protected internal static M_HotKey _KeyNumberTwo;
        /// <summary>
        /// 快捷键
        /// </summary>
        protected internal static M_HotKey _KeyReFundPage;
        /// <summary>
        /// 快捷键
        /// </summary>
        protected internal static M_HotKey _KeySumPage;
        /// <summary>
        /// 快捷键
        /// </summary>
        protected internal static M_HotKey _KeyCloseForm;
        /// <summary>
        /// 快捷键
        /// </summary>
        protected internal static M_HotKey _KeyReceiveMoeny;
        /// <summary>
        /// 快捷键
        /// </summary>
        protected internal static M_HotKey _KeyOpenSet;
        /// <summary>
        /// 快捷键
        /// </summary>
        protected internal static M_HotKey _KeyDetailPort;
        /// <summary>
        /// 快捷键
        /// </summary>
        protected internal static List<M_HotKey_Map> _M_HotKey_Maps;


        /// <summary>
        /// 是否开启开机启动
        /// </summary>
        protected internal static bool _IsAutoRun;

        /// <summary>
        /// 是否启动关键进程保护
        /// </summary>
        protected internal static bool _IsProtectProcess;

        /// <summary>
        /// 语音引擎显示方式
        /// </summary>
        protected internal static int _IsXuanfuSizeType;

        /// <summary>
        /// 是否开启到账语音播报
        /// </summary>
        protected internal static bool _IsStartVoliceService;

        /// <summary>
        /// 到账语音播报 播放类型
        /// </summary>
        protected internal static int _SoundType;

        /// <summary>
        /// 到账语音播报 播放速度
        /// </summary>
        protected internal static int _SoundSpeed;

        /// <summary>
        /// 支付宝 播放语速
        /// </summary>
        protected internal static int _SoundAlipay;

        /// <summary>
        /// 微信 播放语速
        /// </summary>
        protected internal static int _SoundWX;

        /// <summary>
        /// 云闪付 播放语速
        /// </summary>
        protected internal static int _SoundYunShanFu;

        /// <summary>
        /// 收款成功是否启用自动关闭
        /// </summary>
        protected internal static bool _ReceiveSuccessAutoClose;

        /// <summary>
        /// 设置关闭窗口自动时长
        /// </summary>
        protected internal static decimal _CloseFormAutoTime;

        /// <summary>
        /// 打印机类型
        /// </summary>
        protected internal static M_PrinterType _printerType;

        /// <summary>
        /// 记录打印机端口
        /// </summary>
        protected internal static string _LPTNumber;

        /// <summary>
        /// 网络打印机端口
        /// </summary>
        protected internal static int _PrinterPort;

        /// <summary>
        /// 网络打印机IP地址
        /// </summary>
        protected internal static string _PrinterIP;

        /// <summary>
        /// 是否启用收款小票自动打印
        /// </summary>
        protected internal static bool _PayPrintEnable;

        /// <summary>
        /// 收款后打印小票次数
        /// </summary>
        protected internal static int _PayPrinterTime;

        /// <summary>
        /// 是否启用退款小票自动打印
        /// </summary>
        protected internal static bool _RefundPrinterEnable;

        /// <summary>
        /// 退款后打印小票次数
        /// </summary>
        protected internal static int _RefundPrinterTime;

        /// <summary>
        /// 打印机 字体转码
        /// </summary>
        protected internal static Encoding _PrinterEncodeing;

        /// <summary>
        /// 是否随机生成小票对账单号
        /// </summary>
        protected internal static bool _IsPayWayBill;


        /// <summary>
        /// 当前要使用的金额识别方式 0为OCR 1为摄像头 3为led
        /// </summary>
        protected internal static M_RecoginzeMoneyType _CurrentMoneyRec;

        /// <summary>
        /// 记录参数 起点X
        /// </summary>
        protected internal static int _OCRX;

        /// <summary>
        /// 记录参数 起点Y
        /// </summary>
        protected internal static int _OCRY;

        /// <summary>
        /// 记录参数 起点宽
        /// </summary>
        protected internal static int _OCRWidth;

        /// <summary>
        /// 记录参数 起点高
        /// </summary>
        protected internal static int _OCRHeight;

        /// <summary>
        /// 金额识别间隔时间
        /// </summary>
        protected internal static int _OCRMillSecond;

        /// <summary>
        /// LED串口金额监控超时时间
        /// </summary>
        protected internal static int _LedSerialPortTimeOut;

        /// <summary>
        /// 监听非金额识别带抓去的串口数据
        /// </summary>
        protected internal static string _LedSerialPortMoney;

        /// <summary>
        /// 监听非金额识别带抓取串口数据返回金额正则表达式
        /// </summary>
        protected internal static string _SerailMoitorSRegex;


        /// <summary>
        /// 金额识别窗体类名
        /// </summary>
        protected internal static string _OCRWindowClassInfo;



        /// <summary>
        /// 金额识别窗体聚焦控件位置
        /// </summary>
        protected internal static Point _FormControlPosionNew;

        /// <summary>
        /// 窗体识别控件位置
        /// </summary>
        protected internal static Rectangle _FormControlRectangleNew;

        /// <summary>
        /// 金额识别窗体识别控件类名
        /// </summary>
        protected internal static string _FormControlClassNameNew;

        /// <summary>
        /// 记录参数 金额识别窗体识别控件父级窗口位置
        /// </summary>
        protected internal static Rectangle _FormControlPatrentRectangleNew;

        /// <summary>
        /// 记录参数 金额识别窗体识别控件父级窗口类名
        /// </summary>
        protected internal static string _FormControlParentClassNameNew;

        /// <summary>
        /// 记录参数 金额识别窗体识别控件父窗口 文本
        /// </summary>
        protected internal static string _FormControlParentTextNew;


        /// <summary>
        /// 窗口类名
        /// </summary>
        protected internal static string _FormclassName;

        /// <summary>
        /// 窗口位置
        /// </summary>
        protected internal static string _FormLoaction;

        /// <summary>
        /// 窗口标题
        /// </summary>
        protected internal static string _FormText;

        /// <summary>
        /// 窗口识别序号
        /// </summary>
        protected internal static string _FormCindex;

        /// <summary>
        /// 窗口识别误差范围
        /// </summary>
        protected internal static int _FormErrorRange;

        /// <summary>
        /// 窗口纵向误差范围
        /// </summary>
        protected internal static int _FormErrorRangeVertical;

        /// <summary>
        /// 窗体显示 默认或者最大化
        /// </summary>
        protected internal static string _FormWindowDisplay;

        /// <summary>
        /// 窗体间隔读取时间
        /// </summary>
        protected internal static int _FormTimeRead;


        /// <summary>
        /// 记录支付宝  通用  需要清除的文本数据
        /// </summary>
        protected internal static List<M_ClearTable> _ClearTablesTongyong;

        /// <summary>
        /// 记录支付宝需要清除的文本数据
        /// </summary>
        protected internal static List<M_ClearTable> _ClearTableZhifubao;

        /// <summary>
        /// 记录微信需要清除的文本数据
        /// </summary>
        protected internal static List<M_ClearTable> _ClearTableWeChat;


        /// <summary>
        /// 记录云闪付需要清除的文本数据
        /// </summary>
        protected internal static List<M_ClearTable> _ClearTableYunshanfu;

        /// <summary>
        /// 虚拟串口名称-手机端数据接收
        /// </summary>
        protected internal static string _VirtualPortNameIn;

        /// <summary>
        /// 虚拟串口波特率-手机端数据接收
        /// </summary>
        protected internal static int _VirtualPortBaurateIn;

        /// <summary>
        /// 虚拟串口名称-PC端数据发送
        /// </summary>
        protected internal static string _VirtualPortNameOut;

        /// <summary>
        /// 虚拟串口波特率-PC端数据发送
        /// </summary>
        protected internal static int _VirtualPortBaurateOut;


        /// <summary>
        /// 是否时刻可见金额识别窗体
        /// </summary>
        protected internal static bool _ReceiveMoenyVisable;


        /// <summary>
        /// Paid模拟键盘输出等待时间
        /// </summary>
        protected internal static int _Paid_sendkey_timeout;

        /// <summary>
        /// 加强型键盘按键正则表达式
        /// </summary>
        protected internal static string _KeyBoardScanJiaqiangRegex;

        /// <summary>
        /// 识别到的当前键盘类型
        /// </summary>
        protected internal static M_KeyBoardType _KeyBoardType;



        /// <summary>
        /// Private, so only code inside GlobalStatic can read or change it; it starts as null.
        /// </summary>
        private static string pendingSetting;

        /// <summary>
        /// Private and null until GlobalStatic's own code assigns it.
        /// </summary>
        private static string lastCommandText;

        /// <summary>
        /// Private and null until assigned.
        /// </summary>
        private static string mainWindowTitle;

        /// <summary>
        /// Private and null until assigned.
        /// </summary>
        private static string processName;

        /// <summary>
        /// 通用格式化时间
        /// </summary>
        public static string _formateTime;

        /// <summary>
        /// Starts as null. Being private, it can only be filled by GlobalStatic's own code.
        /// </summary>
        private static M_TicketSet payTicketSetCache;
        /// <summary>
        /// Starts as null, like the other ticket caches.
        /// </summary>
        private static M_TicketSet refundMoneySetCache;
        /// <summary>
        /// Starts as null, like the other ticket caches.
        /// </summary>
        private static M_TicketSet jiaojiebanTicketSetCache;
        /// <summary>
        /// 支付回构正则表达式
        /// </summary>
        protected internal static string _CodeReturnRegex;

        /// <summary>
        /// 主要网站域名
        /// </summary>
        protected internal static string _URLHost;

        /// <summary>
        /// Defaults to false.
        /// </summary>
        protected internal static bool _IsUpdateNext;

        /// <summary>
        /// An IntPtr field, so it holds IntPtr.Zero until a handle is assigned.
        /// </summary>
        private static IntPtr focusWindowHandle;

        /// <summary>
        /// Holds 0 until assigned.
        /// </summary>
        private static int currentProcessId;

        /// <summary>
        /// 记录是否随机生成小票单号 发送LED识别金额指令
        /// </summary>
        protected internal static bool _LedReginizeMoneyCommand;

        /// <summary>
        /// 记录键盘按键监听是否开启调试
        /// </summary>
        protected internal static bool _KeyBoardDebug;

        /// <summary>
        /// 记录最新登陆客户端的id
        /// </summary>
        protected internal static string _LastLoginRoleID;

        /// <summary>
        /// 记录最新登陆客户端名称
        /// </summary>
        protected internal static string _LastLoginRoleName;

        /// <summary>
        /// 最新登陆客户端门店编号
        /// </summary>
        protected internal static string _LastLoginShopNo;

        /// <summary>
        /// Paired with _LastLoginShopNo. As a protected internal field, code in this assembly and
        /// derived classes can set it directly, with no ini write.
        /// </summary>
        protected internal static string _LastLoginShopName;

        /// <summary>
        /// 热敏转发打印机启用状态0-关闭 1-开启
        /// </summary>
        protected internal static int _TransPrinterEnable;

        /// <summary>
        /// 热敏转发打印机-IP地址或者串口名称
        /// </summary>
        protected internal static string _TransPrinterIPOrCom;

        /// <summary>
        /// 热敏转发打印机-端口或串口波特率
        /// </summary>
        protected internal static int _TransBaurateOrPort;

        /// <summary>
        /// 副屏识别金额时需要扩展的宽边范围
        /// </summary>
        protected internal static int _FormReginzeMoneyExt;

        /// <summary>
        /// 通用图片二值化对象
        /// </summary>
        protected internal static DisturbImage _ImageOCRDisturb;

        /// <summary>
        /// 当前收款方式是否开启
        /// </summary>
        protected internal static bool _isPayEnable;

        /// <summary>
        /// Defaults to false.
        /// </summary>
        protected internal static bool _IsChengyi6;

        /// <summary>
        /// Defaults to false.
        /// </summary>
        protected internal static bool _USBScanCodeAtPayment;

        /// <summary>
        /// Private boolean that defaults to false.
        /// </summary>
        private static bool isHotKeyEnabled;



        /// <summary>
        /// String fields default to null, so code that uses this pattern must handle it being
        /// unset.
        /// </summary>
        protected internal static string _IgnoreScanCodeRegex;

        /// <summary>
        /// A nullable Color: null means no colour has been set, which is different from any actual
        /// colour value, Color.Empty included.
        /// </summary>
        protected internal static Color? _ColorMoney_OCR;


        /// <summary>
        /// 定时运行功能开启
        /// </summary>
        protected internal static bool _DelayedStartUP;


        /// <summary>
        /// 定时运行名称
        /// </summary>
        protected internal static string _DelayedStartName;


        /// <summary>
        /// 定时运行时间
        /// </summary>
        protected internal static int _DelayedStartTime;


        /// <summary>
        /// 焦点位置
        /// </summary>
        protected static Rectangle? _FocusPosition;


        /// <summary>
        /// 记录是否默认保存截图
        /// </summary>
        protected internal static bool _IsSavePicture ;

        /// <summary>
        /// 聚焦模式下程序安装路径
        /// </summary>
        protected internal static string _FocusSoftPath;

        /// <summary>
        /// 其他原因聚焦窗口类名
        /// </summary>
        protected internal static string _FocusWindowClassInfo;

        /// <summary>
        /// 系统商品管理临时商品缓存
        /// </summary>
        private static List<M_Goods> cachedGoods = new List<M_Goods>();

        /// <summary>
        /// 无缓存模式
        /// </summary>
        protected internal static bool _IsNoFocusMode = false;


        /// <summary>
        /// 聚焦框失去焦点时关闭
        /// </summary>
        protected internal static bool _FocusPosionClose;

        /// <summary>
        /// 是否记录URL地址
        /// </summary>
        protected internal static bool _LogUrlAddress;

        /// <summary>
        /// Defaults to 0 until assigned.
        /// </summary>
        protected internal static int _PrinterWidth;

        /// <summary>
        /// 最新数据库格式化更新时间
        /// </summary>
        public static DateTime LastUpdateTime = DateTime.Now;


        /// <summary>
        /// Defaults to false.
        /// </summary>
        protected internal static bool _ManuallyEnterPayCode;

        /// <summary>
        /// 记录参数  高精度固定坐标设备记录参数文件路径
        /// </summary>
        protected internal static string _LocationPosFilePath;

        /// <summary>
        /// 记录参数  高精度固定坐标设备是否开启调试模式
        /// </summary>
        protected internal static bool _LocationDebug;

        /// <summary>
        /// 记录参数  高精度固定坐标设备坐标偏移
        /// </summary>
        protected internal static int _LocationLeft;

        /// <summary>
        /// 记录参数  高精度固定坐标设备坐标偏移
        /// </summary>
        protected internal static int _LocationTop;

        /// <summary>
        /// 记录参数  高精度固定坐标设备坐标偏移
        /// </summary>
        protected internal static int _LocationRight;

        /// <summary>
        /// 记录参数  高精度固定坐标设备坐标偏移
        /// </summary>
        protected internal static int _LocationBottom;

        /// <summary>
        /// 记录参数  高精度固定坐标设备-输入设备类别
        /// </summary>
        protected internal static string _LocationType;


         
        /// <summary>
        /// 加强模式下是否记录金额识别窗体键鼠消息
        /// </summary>
        protected internal static bool _LogMoneyWindowKeys;

        /// <summary>
        /// Null until assigned.
        /// </summary>
        private static string logDirectory;
       

        /// <summary>
        /// Holds 0 until assigned.
        /// </summary>
        private static int logRetentionDays;

        /// <summary>
        /// Null until assigned.
        /// </summary>
        private static string screenshotFolder;



        /// <summary>
        /// 记录当前截图为图片
        /// </summary>
        protected internal static bool _isSaveJietu;


        /// <summary>
        /// 记录需要响应钩子的窗口进程名
        /// </summary>
        public static List<M_HotKey> listPageHotKey = new List<M_HotKey>();

        /// <summary>
        /// 记录需要响应钩子的窗口进程名
        /// </summary>
        public static List<M_HotKey> listHotKey = new List<M_HotKey>();

        /// <summary>
        /// 数据库查询的
        /// </summary>
        public static List<M_GoodManage> TmpGoodsList = new List<M_GoodManage>();

        /// <summary>
        /// 记录启用扫描枪时需要监听的按键
        /// </summary>
        protected internal static string _catchKeys;

        /// <summary>
        /// 截获主题虚拟键盘按键 是否启用
        /// </summary>
        protected internal static bool _enableReciveScanCode;


        /// <summary>
        /// 截获的主题虚拟键盘按键映射
        /// </summary>
        protected internal static M_ScanCodeKey_Map _ReciveScanCodeKeyMap;

        /// <summary>
        /// Holds IntPtr.Zero until a handle is assigned.
        /// </summary>
        private static IntPtr hostWindowHandle;

        /// <summary>
        /// Defaults to false.
        /// </summary>
        private static bool isNetworkReady;

        /// <summary>
        /// Defaults to false.
        /// </summary>
        private static bool isCashierMode;

        /// <summary>
        /// The array reference is null until assigned, so code must check for null before indexing
        /// it.
        /// </summary>
        private static string[] commandArgs;

        /// <summary>
        /// Null until assigned.
        /// </summary>
        private static string machineCode;

        /// <summary>
        /// Defaults to false.
        /// </summary>
        private static bool isDebugMode;

        /// <summary>
        /// Null until assigned.
        /// </summary>
        private static string lastErrorMessage;

        /// <summary>
        /// Defaults to false.
        /// </summary>
        private static bool isAutoUpdate;

        /// <summary>
        /// Holds 0 until assigned.
        /// </summary>
        private static int heartbeatInterval;

        /// <summary>
        /// Defaults to false.
        /// </summary>
        private static bool isPrinterReady;

        /// <summary>
        /// Defaults to false.
        /// </summary>
        private static bool isTrialVersion;

    }
}

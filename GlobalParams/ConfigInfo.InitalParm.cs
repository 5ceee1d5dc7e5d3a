/*
 * Loads the program's settings at startup into GlobalStatic fields and a few ConfigInfo setters.
 * It first moves the ini file and its backup into the config directory, copying from the
 * application start folder or, failing that, the app data folder, and then points iniFilePath and
 * backupIniPath there. Each key name comes from LookupText. For many keys, a default is written
 * back to the ini when the value is missing, so a fresh file fills in on the first run. Flags
 * become booleans by comparing them with LookupText(990). Numbers go through ToIntGlobal with a
 * fallback argument, and a few of them are clamped to a range.
 */
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using M_Model;

namespace GlobalParams
{
    /// <summary>
    /// 初始化全局配置文件参数
    /// </summary>
   public partial class ConfigInfo
    {
        /// <summary>
        /// 用于系统初始化的时候，调用此函数
        /// </summary>
        public static void InitalParm()
        {
            // The start-folder and app-data locations are only sources for a one-time copy. Both
            // fields are overwritten with the config-directory paths after the two copy blocks.
            iniFilePath = (string)CombinePath(GetAppStartPath(), LookupText(876));
            backupIniPath = (string)CombinePath(GetAppStartPath(), LookupText(900));
            string appDataIniPath = (string)CombinePath(GetAppDataPath(), LookupText(876));
            string appDataBackupPath = (string)CombinePath(GetAppDataPath(), LookupText(900));
            string configIniPath = (string)CombinePath(GetConfigDirectory(), LookupText(876));
            string configBackupPath = (string)CombinePath(GetConfigDirectory(), LookupText(900));
            try
            {
                // A copy happens only when the config directory lacks the file, so an existing
                // config copy is never overwritten. Because the start folder is tried first, it
                // wins when both sources exist: its copy makes configIniPath exist, and the
                // app-data check then skips.
                if (FileExists(iniFilePath) && !FileExists(configIniPath))
                {
                    CopyFile(iniFilePath, configIniPath, true);
                }
                if (FileExists(backupIniPath) && !FileExists(configBackupPath))
                {
                    CopyFile(backupIniPath, configBackupPath, true);
                }
            }
            catch { }
            // Each block has its own empty catch. A failed copy from the start folder does not
            // stop the app-data attempt, and neither failure stops the loading that follows.
            try
            {
                if (FileExists(appDataIniPath) && !FileExists(configIniPath))
                {
                    CopyFile(appDataIniPath, configIniPath, true);
                }
                if (FileExists(appDataBackupPath) && !FileExists(configBackupPath))
                {
                    CopyFile(appDataBackupPath, configBackupPath, true);
                }
            }
            catch { }
            // Every read and write below comes after this reassignment, so all the settings that
            // follow use the config-directory paths.
            iniFilePath = configIniPath;
            backupIniPath = configBackupPath;
            // First login means that no ini exists in the config directory even after both copy
            // attempts, for example on a fresh install with no older file in either source folder.
            SetIsFirstLogin(!FileExists(iniFilePath));

            // The stored point goes through ToScreenPoint, and the ini is rewritten only if that
            // changes a coordinate. For example, if ParsePoint gives (10,20) and ToScreenPoint
            // returns (10,20), nothing is written. If it returns (0,20), the key becomes X, then
            // the LookupText(82) separator, then Y, and the field takes the converted point.
            defaultPoint = ParsePoint(GetSetUpIniValue(LookupText(88)));
            Point screenDefaultPoint = ToScreenPoint(defaultPoint);
            if (screenDefaultPoint.X != defaultPoint.X || screenDefaultPoint.Y != defaultPoint.Y)
            {
                WriteSetUpIni(LookupText(88), ConcatText(screenDefaultPoint.X, LookupText(82), screenDefaultPoint.Y));
                defaultPoint = screenDefaultPoint;
            }
            // Same read, convert and write-back step as defaultPoint, applied to the origin point
            // under its own key.
            originPoint = ParsePoint(GetSetUpIniValue(LookupText(58)));
            Point screenOriginPoint = ToScreenPoint(originPoint);
            if (screenOriginPoint.X != originPoint.X || screenOriginPoint.Y != originPoint.Y)
            {
                WriteSetUpIni(LookupText(58), ConcatText(screenOriginPoint.X, LookupText(82), screenOriginPoint.Y));
                originPoint = screenOriginPoint;
            }

            //代理IP
            GlobalStatic._ProxyIP = (string)GetSetUpIniValue(LookupText(924));
            //代理端口
            GlobalStatic._ProxyPort = GetSetUpIniInt(LookupText(942), 9600);
            //启用自动登录
            GlobalStatic._IsAutoLogin = AreStringsEqual(GetSetUpIniValue(LookupText(964)), LookupText(990));
            //记住密码
            GlobalStatic._IsRecordPWD = AreStringsEqual(GetSetUpIniValue(LookupText(996)), LookupText(990));
            // The login info is trimmed before it is stored, so surrounding whitespace in the ini
            // does not reach the field.
            GlobalStatic._LoginInfo = (string)TrimText(GetSetUpIniValue(LookupText(1022)));

            // When the key is missing or blank, LookupText(1066) is written as the login type and
            // then parsed. A later run therefore reads a stored value instead of an empty one.
            string loginType = (string)GetSetUpIniValue(LookupText(1044));
            if (IsNullOrWhiteSpace(loginType))
            {
                loginType = (string)LookupText(1066);
                WriteSetUpIni(LookupText(1044), loginType);
            }
            GlobalStatic._LoginType = Exetension.ToIntGlobal(loginType, 0);

            //扫码自动弹出金额填写
            string scanCodeAutoMoneyPage = (string)GetSetUpIniValue(LookupText(1072));
            // An empty or absent value counts as enabled here, so this option is on by default.
            // Only a non-empty value other than LookupText(990) turns it off.
            GlobalStatic._ScanCodeAutoMoneyPage = IsNullOrWhiteSpace(scanCodeAutoMoneyPage) || AreStringsEqual(scanCodeAutoMoneyPage, LookupText(990));

            //启用USB扫码
            string enableUsbScanCode = (string)GetSetUpIniValue(LookupText(1118));
            // Same rule as the auto money page: a blank value enables USB scanning.
            GlobalStatic._EnableUsbScanCode = IsNullOrWhiteSpace(enableUsbScanCode) || AreStringsEqual(enableUsbScanCode, LookupText(990));

            //收款页面扫码枪自动收款
            string autoReceive = (string)GetSetUpIniValue(LookupText(1156));
            // Unlike the two options above, a blank value here compares unequal to
            // LookupText(990), so this option is off by default and nothing is written back.
            GlobalStatic._ReceiveMoneyPageScanCodeAutoReceive = AreStringsEqual(autoReceive, LookupText(990));

            // On a blank value, 50 is written to the ini, but the local string stays blank. The
            // field then relies on the 50 passed to ToIntGlobal, which matches the number just
            // written.
            string scanCodeTimeOut = (string)GetSetUpIniValue(LookupText(1230));
            if (IsNullOrWhiteSpace(scanCodeTimeOut))
            {
                SetSetUpIniInt(LookupText(1230), 50);
            }
            GlobalStatic._ScanCodeTimeOut = Exetension.ToIntGlobal(scanCodeTimeOut, 50);

            //键盘调试开关
            string keyBoardDebug = (string)GetSetUpIniValue(LookupText(1264));
            // Both the local value and the written default are LookupText(1066), so a fresh setup
            // has keyboard debug off unless that text equals LookupText(990).
            if (IsNullOrWhiteSpace(keyBoardDebug))
            {
                keyBoardDebug = (string)LookupText(1066);
                WriteSetUpIni(LookupText(1264), LookupText(1066));
            }
            GlobalStatic._KeyBoardDebug = AreStringsEqual(keyBoardDebug, LookupText(990));

            // The default here is LookupText(990), the same text the flag is compared against, so
            // a blank key turns payment on and records that in the ini.
            string payEnable = (string)GetSetUpIniValue(LookupText(1294));
            if (IsNullOrWhiteSpace(payEnable))
            {
                payEnable = (string)LookupText(990);
                WriteSetUpIni(LookupText(1294), LookupText(990));
            }
            GlobalStatic._isPayEnable = AreStringsEqual(payEnable, LookupText(990));

            // These flags have no default write-back. A missing key simply compares unequal and
            // yields false.
            GlobalStatic._EnableInspireScanCode = AreStringsEqual(GetSetUpIniValue(LookupText(1320)), LookupText(990));
            //启用串口扫码 
            GlobalStatic._EnabelSerialPortScanCode = AreStringsEqual(GetSetUpIniValue(LookupText(1366)), LookupText(990));
            // The serial port name is stored as read, with no check that it is non-empty.
            GlobalStatic._SerialPortScanCodeName = (string)GetSetUpIniValue(LookupText(1418));
            //扫码自动发送收款
            GlobalStatic._ScanCodeAutoPay = AreStringsEqual(GetSetUpIniValue(LookupText(1466)), LookupText(990));

            // Each hotkey is read by GetHotKey from its own key and cast to M_HotKey. The casts
            // assume GetHotKey returns that type.
            GlobalStatic._KeysReceiveMoeny = (M_HotKey)GetHotKey(LookupText(1500));
            //账单查询快捷键
            GlobalStatic._KeysOrderDetail = (M_HotKey)GetHotKey(LookupText(1536));
            //打开软键盘快捷键
            GlobalStatic._KeyHideShowKeyBoard = (M_HotKey)GetHotKey(LookupText(1570));
            GlobalStatic._KeyLockPort = (M_HotKey)GetHotKey(LookupText(1612));
            //打开工具箱快捷键
            GlobalStatic._KeyOpenTool = (M_HotKey)GetHotKey(LookupText(1638));
            GlobalStatic._KeyNumberOne = (M_HotKey)GetHotKey(LookupText(1664));
            GlobalStatic._KeyNumberTwo = (M_HotKey)GetHotKey(LookupText(1692));
            //退款查询快捷键
            GlobalStatic._KeyReFundPage = (M_HotKey)GetHotKey(LookupText(1720));
            //数据统计查询快捷键
            GlobalStatic._KeySumPage = (M_HotKey)GetHotKey(LookupText(1750));
            //关闭窗口快捷键
            GlobalStatic._KeyCloseForm = (M_HotKey)GetHotKey(LookupText(1774));
            GlobalStatic._KeyReceiveMoeny = (M_HotKey)GetHotKey(LookupText(1802));
            //打开设置快捷键
            GlobalStatic._KeyOpenSet = (M_HotKey)GetHotKey(LookupText(1836));
            GlobalStatic._KeyDetailPort = (M_HotKey)GetHotKey(LookupText(1860));
            GlobalStatic._KeyJiaojieban = (M_HotKey)GetHotKey(LookupText(1890));
            // The hotkey map is built only after every individual hotkey field above has been
            // assigned.
            GlobalStatic._M_HotKey_Maps = GetM_HotKey_Maps();

            //启用窗口开机启动
            GlobalStatic._IsAutoRun = AreStringsEqual(GetSetUpIniValue(LookupText(1920)), LookupText(990));

            //启用软件保护进程
            string protectProcess = (string)GetSetUpIniValue(LookupText(1942));
            // When blank, the in-memory value is LookupText(990) while the ini gets the integer 1
            // through SetSetUpIniInt. The process-protection flag is therefore on by default.
            if (IsNullOrWhiteSpace(protectProcess))
            {
                protectProcess = (string)LookupText(990);
                SetSetUpIniInt(LookupText(1942), 1);
            }
            GlobalStatic._IsProtectProcess = AreStringsEqual(protectProcess, LookupText(990));

            // The size type falls back to 2, the value passed to ToIntGlobal, with no write-back.
            GlobalStatic._IsXuanfuSizeType = Exetension.ToIntGlobal((string)GetSetUpIniValue(LookupText(1978)), 2);

            //是否使用语音输出
            string startVoliceService = (string)GetSetUpIniValue(LookupText(2014));
            // The value is trimmed before comparison, so spaces around it do not turn voice output
            // off. A blank value turns it on.
            GlobalStatic._IsStartVoliceService = IsNullOrWhiteSpace(startVoliceService) || AreStringsEqual(TrimText(startVoliceService), LookupText(990));

            //喇叭的播报类型
            string soundType = (string)GetSetUpIniValue(LookupText(2058));
            // Missing sound types are written as LookupText(1066) and parsed with fallback 0.
            if (IsNullOrWhiteSpace(soundType))
            {
                soundType = (string)LookupText(1066);
                WriteSetUpIni(LookupText(2058), soundType);
            }
            GlobalStatic._SoundType = Exetension.ToIntGlobal(soundType, 0);

            //获取到语音上次的播报新度
            string soundSpeed = (string)GetSetUpIniValue(LookupText(2080));
            // The speed is parsed first and then clamped to the range -4 to 4. For example, a
            // stored 7 becomes 4, a stored -9 becomes -4, and 2 stays 2. The clamped value is not
            // written back to the ini.
            if (IsNullOrWhiteSpace(soundSpeed))
            {
                soundSpeed = (string)LookupText(1066);
                WriteSetUpIni(LookupText(2080), soundSpeed);
            }
            GlobalStatic._SoundSpeed = Exetension.ToIntGlobal(soundSpeed, 0);
            if (GlobalStatic._SoundSpeed < -4)
            {
                GlobalStatic._SoundSpeed = -4;
            }
            if (GlobalStatic._SoundSpeed > 4)
            {
                GlobalStatic._SoundSpeed = 4;
            }

            //自定义设置支付宝喇叭播报内容
            string soundAlipay = (string)GetSetUpIniValue(LookupText(2104));
            // The three payment broadcast settings below share one pattern. A blank key gets
            // LookupText(990) written and used, and the parse fallback is 1.
            if (IsNullOrWhiteSpace(soundAlipay))
            {
                soundAlipay = (string)LookupText(990);
                WriteSetUpIni(LookupText(2104), soundAlipay);
            }
            GlobalStatic._SoundAlipay = Exetension.ToIntGlobal(soundAlipay, 1);

            //自定义设置微信喇叭播报内容
            string soundWX = (string)GetSetUpIniValue(LookupText(2130));
            if (IsNullOrWhiteSpace(soundWX))
            {
                soundWX = (string)LookupText(990);
                WriteSetUpIni(LookupText(2130), soundWX);
            }
            GlobalStatic._SoundWX = Exetension.ToIntGlobal(soundWX, 1);

            //自定义设置云闪付喇叭播报内容
            string soundYunShanFu = (string)GetSetUpIniValue(LookupText(2148));
            if (IsNullOrWhiteSpace(soundYunShanFu))
            {
                soundYunShanFu = (string)LookupText(990);
                WriteSetUpIni(LookupText(2148), soundYunShanFu);
            }
            GlobalStatic._SoundYunShanFu = Exetension.ToIntGlobal(soundYunShanFu, 1);

            string receiveSuccessAutoClose = (string)GetSetUpIniValue(LookupText(2180));
            // The value is trimmed and a blank value means enabled, so the success page closes
            // automatically by default.
            GlobalStatic._ReceiveSuccessAutoClose = IsNullOrWhiteSpace(receiveSuccessAutoClose) || AreStringsEqual(TrimText(receiveSuccessAutoClose), LookupText(990));

            //系统启动后自动关闭提示页面的时间
            GlobalStatic._CloseFormAutoTime = Exetension.ObjectToDecimal(GetSetUpIniValue(LookupText(2230)), new decimal(1));

            //打印机接口类型
            GlobalStatic._printerType = (M_PrinterType)ToGlobalInt(GetSetUpIniValue(LookupText(2268)));
            // The LPT name, port, IP and pay/refund flags are read as-is, with no defaults
            // written.
            GlobalStatic._LPTNumber = (string)GetSetUpIniValue(LookupText(2294));
            //打印机的访问端口
            GlobalStatic._PrinterPort = Exetension.ToIntGlobal((string)GetSetUpIniValue(LookupText(2316)), 0);
            //打印机的Ip地址
            GlobalStatic._PrinterIP = (string)GetSetUpIniValue(LookupText(2342));
            // The pay and refund printing flags are off unless the value equals LookupText(990).
            // Their print times fall back to 1.
            GlobalStatic._PayPrintEnable = AreStringsEqual(GetSetUpIniValue(LookupText(2364)), LookupText(990));
            //支付打印机打印时间(分钟)
            GlobalStatic._PayPrinterTime = Exetension.ToIntGlobal((string)GetSetUpIniValue(LookupText(2396)), 1);
            GlobalStatic._RefundPrinterEnable = AreStringsEqual(GetSetUpIniValue(LookupText(2428)), LookupText(990));
            //退款打印机打印时间(分钟)
            GlobalStatic._RefundPrinterTime = Exetension.ToIntGlobal((string)GetSetUpIniValue(LookupText(2470)), 1);

            //获取当前的识别引擎
            string currentMoneyRec = (string)GetSetUpIniValue(LookupText(2508));
            // A blank engine key gets 0 written as an integer and LookupText(1066) used in memory.
            // The text is then converted and cast to M_RecoginzeMoneyType.
            if (IsNullOrWhiteSpace(currentMoneyRec))
            {
                SetSetUpIniInt(LookupText(2508), 0);
                currentMoneyRec = (string)LookupText(1066);
            }
            GlobalStatic._CurrentMoneyRec = (M_RecoginzeMoneyType)ToGlobalInt(currentMoneyRec);

            //OCR的X坐标
            GlobalStatic._OCRX = Exetension.ToIntGlobal((string)GetSetUpIniValue(LookupText(2542)), 0);
            //OCR的Y坐标
            GlobalStatic._OCRY = Exetension.ToIntGlobal((string)GetSetUpIniValue(LookupText(2554)), 0);
            //OCR的窗体宽度
            GlobalStatic._OCRWidth = Exetension.ToIntGlobal((string)GetSetUpIniValue(LookupText(2566)), 0);
            //OCR的窗体高度
            GlobalStatic._OCRHeight = Exetension.ToIntGlobal((string)GetSetUpIniValue(LookupText(2586)), 0);

            //OCR的识别等待毫秒值
            string ocrMillSecond = (string)GetSetUpIniValue(LookupText(2608));
            // As with the scan timeout, 1000 is written on a blank value while the local string
            // stays blank. The matching fallback 1000 supplies the field.
            if (IsNullOrWhiteSpace(ocrMillSecond))
            {
                SetSetUpIniInt(LookupText(2608), 1000);
            }
            GlobalStatic._OCRMillSecond = Exetension.ToIntGlobal(ocrMillSecond, 1000);

            //OCR识别窗口的类名
            GlobalStatic._OCRWindowClassInfo = (string)GetSetUpIniValue(LookupText(2638));
            //窗体类名
            GlobalStatic._FormclassName = (string)GetSetUpIniValue(LookupText(2678));
            //窗体距离屏幕的位置
            GlobalStatic._FormLoaction = (string)GetSetUpIniValue(LookupText(2708));
            // The form text and index are read as raw strings with no default.
            GlobalStatic._FormText = (string)GetSetUpIniValue(LookupText(2736));
            GlobalStatic._FormCindex = (string)GetSetUpIniValue(LookupText(2756));

            // A blank value writes 20 and uses LookupText(2812) in memory. Parsing then falls back
            // to 20 if that text is not a number.
            string formErrorRange = (string)GetSetUpIniValue(LookupText(2780));
            if (IsNullOrWhiteSpace(formErrorRange))
            {
                SetSetUpIniInt(LookupText(2780), 20);
                formErrorRange = (string)LookupText(2812);
            }
            GlobalStatic._FormErrorRange = Exetension.ToIntGlobal(formErrorRange, 20);

            // Same pattern and the same fallback of 20 as the horizontal range, under its own key.
            string formErrorRangeVertical = (string)GetSetUpIniValue(LookupText(2820));
            if (IsNullOrWhiteSpace(formErrorRangeVertical))
            {
                SetSetUpIniInt(LookupText(2820), 20);
                formErrorRangeVertical = (string)LookupText(2812);
            }
            GlobalStatic._FormErrorRangeVertical = Exetension.ToIntGlobal(formErrorRangeVertical, 20);

            //获取提示框显示的方式
            GlobalStatic._FormWindowDisplay = (string)GetSetUpIniValue(LookupText(2868));
            // The read time falls back to 100 and nothing is written.
            GlobalStatic._FormTimeRead = Exetension.ToIntGlobal((string)GetSetUpIniValue(LookupText(2906)), 100);

            // 1 is written on a blank value, and the local string stays blank, so the field comes
            // from the fallback 1.
            string formReginzeMoneyExt = (string)GetSetUpIniValue(LookupText(2934));
            if (IsNullOrWhiteSpace(formReginzeMoneyExt))
            {
                SetSetUpIniInt(LookupText(2934), 1);
            }
            GlobalStatic._FormReginzeMoneyExt = Exetension.ToIntGlobal(formReginzeMoneyExt, 1);

            //虚拟串口的输入端口
            GlobalStatic._VirtualPortNameIn = (string)GetSetUpIniValue(LookupText(2976));
            // Each baud rate writes 9600 when blank and parses with the same 9600 fallback.
            string virtualPortBaurateIn = (string)GetSetUpIniValue(LookupText(3014));
            if (IsNullOrWhiteSpace(virtualPortBaurateIn))
            {
                SetSetUpIniInt(LookupText(3014), 9600);
            }
            GlobalStatic._VirtualPortBaurateIn = Exetension.ToIntGlobal(virtualPortBaurateIn, 9600);
            //虚拟串口的输出端口
            GlobalStatic._VirtualPortNameOut = (string)GetSetUpIniValue(LookupText(3058));
            string virtualPortBaurateOut = (string)GetSetUpIniValue(LookupText(3098));
            if (IsNullOrWhiteSpace(virtualPortBaurateOut))
            {
                SetSetUpIniInt(LookupText(3098), 9600);
            }
            GlobalStatic._VirtualPortBaurateOut = Exetension.ToIntGlobal(virtualPortBaurateOut, 9600);

            //获取LED的发送端口
            GlobalStatic._LedSerialPortMoney = (string)GetSetUpIniValue(LookupText(3144));

            // The default written to the ini is whatever GlobalStatic._SerailMoitorSRegex holds
            // before this method assigns it. That field's prior value therefore acts as the
            // default, and it must be read before the assignment below overwrites it.
            string serailMoitorSRegex = (string)GetSetUpIniValue(LookupText(3184));
            if (IsNullOrWhiteSpace(serailMoitorSRegex))
            {
                serailMoitorSRegex = GlobalStatic._SerailMoitorSRegex;
                WriteSetUpIni(LookupText(3184), serailMoitorSRegex);
            }
            GlobalStatic._SerailMoitorSRegex = serailMoitorSRegex;

            //LED串口的TimeOut值
            string ledSerialPortTimeOut = (string)GetSetUpIniValue(LookupText(3224));
            if (IsNullOrWhiteSpace(ledSerialPortTimeOut))
            {
                // As with the regex, the existing static timeout is both written as an integer and
                // turned into the string that is parsed. The fallback is 20 if that string does
                // not parse.
                ledSerialPortTimeOut = (string)ConcatToString(GlobalStatic._LedSerialPortTimeOut);
                SetSetUpIniInt(LookupText(3224), GlobalStatic._LedSerialPortTimeOut);
            }
            GlobalStatic._LedSerialPortTimeOut = Exetension.ToIntGlobal(ledSerialPortTimeOut, 20);

            // A blank key writes LookupText(1066) and sets the flag to false directly. A non-blank
            // key is compared with LookupText(990).
            string ledReginizeMoneyCommand = (string)GetSetUpIniValue(LookupText(3268));
            if (IsNullOrWhiteSpace(ledReginizeMoneyCommand))
            {
                WriteSetUpIni(LookupText(3268), LookupText(1066));
                GlobalStatic._LedReginizeMoneyCommand = false;
            }
            else
            {
                GlobalStatic._LedReginizeMoneyCommand = AreStringsEqual(ledReginizeMoneyCommand, LookupText(990));
            }

            // The flag is off when the key is missing, and nothing is written.
            GlobalStatic._IsPayWayBill = AreStringsEqual(GetSetUpIniValue(LookupText(3318)), LookupText(990));

            //收钱界面清屏热键
            GlobalStatic._ClearTablesTongyong = GetClearTable((string)LookupText(3346));
            //新增云闪付的清屏热键
            GlobalStatic._ClearTableYunshanfu = GetClearTable((string)LookupText(3386));
            //新增微信的清屏热键
            GlobalStatic._ClearTableWeChat = GetClearTable((string)LookupText(3428));
            //新增支付宝的清屏热键
            GlobalStatic._ClearTableZhifubao = GetClearTable((string)LookupText(3464));

            // The receive-money visibility flag, register code, send-key timeout (fallback 100)
            // and keyboard regex are read without any write-back.
            GlobalStatic._ReceiveMoenyVisable = AreStringsEqual(GetSetUpIniValue(LookupText(3504)), LookupText(990));
            GlobalStatic._RegisterCode = (string)GetSetUpIniValue(LookupText(3546));
            GlobalStatic._Paid_sendkey_timeout = Exetension.ToIntGlobal((string)GetSetUpIniValue(LookupText(3574)), 100);
            // The keyboard type is cast from the parsed integer with fallback 1 to M_KeyBoardType,
            // with no range check.
            GlobalStatic._KeyBoardScanJiaqiangRegex = (string)GetSetUpIniValue(LookupText(3618));
            //键盘的输入类型
            GlobalStatic._KeyBoardType = (M_KeyBoardType)Exetension.ToIntGlobal((string)GetSetUpIniValue(LookupText(3672)), 1);

            // GetSetUpIni2Value is checked only against null, so an existing key with an empty
            // value is left untouched and only a missing key is created.
            string ignoreVersion = (string)GetSetUpIni2Value(LookupText(3700));
            if (ignoreVersion == null)
            {
                WriteSetUpIni(LookupText(3700), "");
            }
            // The field is set to the empty string whatever the ini holds. The value read above
            // only decides whether the key gets created.
            GlobalStatic._IgnoreVersion = "";

            //金额控件的窗体不可全屏
            GlobalStatic._FormControlRectangleNew = ParseRectangle(GetSetUpIniValue(LookupText(3730)));
            //金额识别窗体控件父级类名
            GlobalStatic._FormControlClassNameNew = (string)GetSetUpIniValue(LookupText(3780));
            //父级矩形
            GlobalStatic._FormControlPatrentRectangleNew = ParseRectangle(GetSetUpIniValue(LookupText(3830)));
            //金额识别窗体控件查询父级类名
            GlobalStatic._FormControlParentClassNameNew = (string)GetSetUpIniValue(LookupText(3894));
            //金额识别窗体控件父级文本
            GlobalStatic._FormControlParentTextNew = (string)GetSetUpIniValue(LookupText(3956));
            //金额识别窗体不可全屏
            GlobalStatic._FormControlPosionNew = ParsePoint(GetSetUpIniValue(LookupText(4008)));

            // The four template loaders run after all the settings above have been assigned and
            // before the printer encoding is chosen.
            GetRefundMoneyTemplate();
            GetPaySuccessTemplate();
            GetShiftTemplate();
            GetSumStasticsTemplate();

            // The default encoding is assigned before the try, so it stays in place if anything
            // inside the block throws. An unknown encoding name in the ini leaves the
            // LookupText(4052) encoding in effect.
            GlobalStatic._PrinterEncodeing = (Encoding)GetEncoding(LookupText(4052));
            try
            {
                string PrinterEncodeing = (string)GetSetUpIniValue(LookupText(4070));
                if (IsNullOrWhiteSpace(PrinterEncodeing))
                {
                    // A blank key writes the default encoding name, and the field keeps the
                    // encoding assigned above.
                    WriteSetUpIni(LookupText(4070), LookupText(4052));
                }
                else
                {
                    GlobalStatic._PrinterEncodeing = (Encoding)GetEncoding(PrinterEncodeing);
                }
            }
            catch
            {
            }

            // A blank key writes the current GlobalStatic._CodeReturnRegex as the default. A
            // non-blank key replaces that regex through SetCodeReturnRegex.
            string codeReturnRegex = (string)GetSetUpIniValue(LookupText(4106));
            if (IsNullOrWhiteSpace(codeReturnRegex))
            {
                WriteSetUpIni(LookupText(4106), GlobalStatic._CodeReturnRegex);
            }
            else
            {
                SetCodeReturnRegex(codeReturnRegex);
            }

            //短信检查URL访问地址
            string urlHost = (string)GetSetUpIniValue(LookupText(4140));
            // Same pattern as the regex: the static URL host is the default written to a blank
            // key, and an ini value overrides it.
            if (IsNullOrWhiteSpace(urlHost))
            {
                WriteSetUpIni(LookupText(4140), GlobalStatic._URLHost);
            }
            else
            {
                GlobalStatic._URLHost = urlHost;
            }

            //启用自动更新
            string updateNext = (string)GetSetUpIniValue(LookupText(4158));
            // The test here is reversed. Auto update is on unless the value equals
            // LookupText(1066), so blank or any other text enables it.
            GlobalStatic._IsUpdateNext = IsNullOrWhiteSpace(updateNext) || !AreStringsEqual(updateNext, LookupText(1066));

            //资金流水账查询页面>上次登录的角色NAME
            GlobalStatic._LastLoginRoleName = (string)GetSetUpIniValue(LookupText(4186));
            //资金流水账查询页面>上次登录的角色ID
            GlobalStatic._LastLoginRoleID = (string)GetSetUpIniValue(LookupText(4224));
            //登录后强调的品牌编码
            GlobalStatic._LastLoginShopNo = (string)GetSetUpIniValue(LookupText(4258));
            //登录后强调的品牌名称
            GlobalStatic._LastLoginShopName = (string)GetSetUpIniValue(LookupText(4292));

            // The transfer printer settings use ToIntGlobal fallbacks 0 and 9600. The IP or COM
            // text is stored raw.
            GlobalStatic._TransPrinterEnable = Exetension.ToIntGlobal((string)GetSetUpIniValue(LookupText(4330)), 0);
            GlobalStatic._TransPrinterIPOrCom = (string)GetSetUpIniValue(LookupText(4370));
            GlobalStatic._TransBaurateOrPort = Exetension.ToIntGlobal((string)GetSetUpIniValue(LookupText(4412)), 9600);

            //图像处理干扰
            string imageOCRDisturb = (string)GetSetUpIniValue(LookupText(4452));
            // A blank key writes DisturbImage.None by name, but the local string stays blank.
            // FindDisturbImage therefore receives the blank value on this run.
            if (IsNullOrWhiteSpace(imageOCRDisturb))
            {
                WriteSetUpIni(LookupText(4452), M_Model.DisturbImage.None.ToString());
            }
            GlobalStatic._ImageOCRDisturb = FindDisturbImage(imageOCRDisturb);

            //支付颜色
            string colorMoneyOCR = (string)GetSetUpIni2Value(LookupText(4486));
            // The check is for null only, as with the ignore version. The color string is then
            // converted by Exetension.ToColor even when it is null or empty.
            if (colorMoneyOCR == null)
            {
                WriteSetUpIni(LookupText(4486), "");
            }
            GlobalStatic._ColorMoney_OCR = Exetension.ToColor(colorMoneyOCR);

            // This flag defaults to on: a blank key writes and uses LookupText(990).
            string chengyi6 = (string)GetSetUpIniValue(LookupText(4518));
            if (IsNullOrWhiteSpace(chengyi6))
            {
                chengyi6 = (string)LookupText(990);
                WriteSetUpIni(LookupText(4518), chengyi6);
            }
            GlobalStatic._IsChengyi6 = AreStringsEqual(chengyi6, LookupText(990));

            // The never-update and raw HTTP logging flags both default to LookupText(1066). They
            // are passed to their setters instead of being assigned to GlobalStatic.
            string neverUpdate = (string)GetSetUpIniValue(LookupText(4542));
            if (IsNullOrWhiteSpace(neverUpdate))
            {
                neverUpdate = (string)LookupText(1066);
                WriteSetUpIni(LookupText(4542), neverUpdate);
            }
            SetNeverUpdate(AreStringsEqual(neverUpdate, LookupText(990)));

            string logHttpPostRaw = (string)GetSetUpIniValue(LookupText(4568));
            if (IsNullOrWhiteSpace(logHttpPostRaw))
            {
                logHttpPostRaw = (string)LookupText(1066);
                WriteSetUpIni(LookupText(4568), logHttpPostRaw);
            }
            SetLogHttpPostRaw(AreStringsEqual(logHttpPostRaw, LookupText(990)));

            // USB scanning at payment defaults to LookupText(1066) and is on only when the value
            // equals LookupText(990).
            string usbScanCodeAtPayment = (string)GetSetUpIniValue(LookupText(4600));
            if (IsNullOrWhiteSpace(usbScanCodeAtPayment))
            {
                usbScanCodeAtPayment = (string)LookupText(1066);
                WriteSetUpIni(LookupText(4600), usbScanCodeAtPayment);
            }
            GlobalStatic._USBScanCodeAtPayment = AreStringsEqual(usbScanCodeAtPayment, LookupText(990));

            // A missing key is created empty, and the regex setter always receives a non-null
            // string.
            string ignoreScanCodeRegex = (string)GetSetUpIni2Value(LookupText(4644));
            if (ignoreScanCodeRegex == null)
            {
                ignoreScanCodeRegex = "";
                WriteSetUpIni(LookupText(4644), ignoreScanCodeRegex);
            }
            SetIgnoreScanCodeRegex(ignoreScanCodeRegex);

            //定时重启软
            string delayedStartUP = (string)GetSetUpIniValue(LookupText(4686));
            // The delayed restart defaults to LookupText(1066), so it is off unless the stored
            // text equals LookupText(990).
            if (IsNullOrWhiteSpace(delayedStartUP))
            {
                delayedStartUP = (string)LookupText(1066);
                WriteSetUpIni(LookupText(4686), delayedStartUP);
            }
            GlobalStatic._DelayedStartUP = AreStringsEqual(delayedStartUP, LookupText(990));
            // The restart name is read raw, with no default.
            GlobalStatic._DelayedStartName = (string)GetSetUpIniValue(LookupText(4718));

            //定时重启软件时间
            string delayedStartTime = (string)GetSetUpIniValue(LookupText(4754));
            // The stored time is reset to LookupText(4796) and rewritten when it is blank or
            // begins with LookupText(4790). Parsing then falls back to 2.
            if (IsNullOrWhiteSpace(delayedStartTime) || StartsWithText(delayedStartTime, LookupText(4790)))
            {
                delayedStartTime = (string)LookupText(4796);
                WriteSetUpIni(LookupText(4754), delayedStartTime);
            }
            GlobalStatic._DelayedStartTime = Exetension.ToIntGlobal(delayedStartTime, 2);

            // A missing key is created empty, and the name is trimmed before SetSuspendProcessName
            // gets it.
            string suspendProcessName = (string)GetSetUpIni2Value(LookupText(4802));
            if (suspendProcessName == null)
            {
                suspendProcessName = "";
                WriteSetUpIni(LookupText(4802), suspendProcessName);
            }
            SetSuspendProcessName(TrimText(suspendProcessName));

            // This flag defaults to LookupText(1066) and is passed to its setter after comparison
            // with LookupText(990).
            string hideWelbenoWatingPngs = (string)GetSetUpIniValue(LookupText(4842));
            if (IsNullOrWhiteSpace(hideWelbenoWatingPngs))
            {
                hideWelbenoWatingPngs = (string)LookupText(1066);
                WriteSetUpIni(LookupText(4842), hideWelbenoWatingPngs);
            }
            SetHideWelbenoWatingPngs(AreStringsEqual(hideWelbenoWatingPngs, LookupText(990)));

            // A blank key writes LookupText(4928). The parse fallback is 10000, and the result is
            // raised to at least 5000 after it is set. For example, a stored 3000 ends as 5000 and
            // 12000 stays 12000. The ini keeps the unraised value.
            string httpWebRequestTimeout = (string)GetSetUpIniValue(LookupText(4882));
            if (IsNullOrWhiteSpace(httpWebRequestTimeout))
            {
                httpWebRequestTimeout = (string)LookupText(4928);
                WriteSetUpIni(LookupText(4882), httpWebRequestTimeout);
            }
            SetHttpWebRequestTimeout(Exetension.ToIntGlobal(httpWebRequestTimeout, 10000));
            if (GetHttpWebRequestTimeout() < 5000)
            {
                SetHttpWebRequestTimeout(5000);
            }

            //是否保存图片
            string savePicture = (string)GetSetUpIniValue(LookupText(4942));
            // Saving pictures defaults to LookupText(1066), written and used when the key is
            // blank.
            if (IsNullOrWhiteSpace(savePicture))
            {
                savePicture = (string)LookupText(1066);
                WriteSetUpIni(LookupText(4942), LookupText(1066));
            }
            GlobalStatic._IsSavePicture = AreStringsEqual(savePicture, LookupText(990));

            // Only a missing key is created. An existing empty path stays empty and is stored
            // as-is.
            string focusSoftPath = (string)GetSetUpIni2Value(LookupText(4972));
            if (focusSoftPath == null)
            {
                focusSoftPath = "";
                WriteSetUpIni(LookupText(4972), focusSoftPath);
            }
            GlobalStatic._FocusSoftPath = focusSoftPath;

            //是否不需要焦点
            string noFocusMode = (string)GetSetUpIni2Value(LookupText(5002));
            // The null-only check means a missing key defaults to on (LookupText(990)). An
            // existing but empty key compares unequal and gives false.
            if (noFocusMode == null)
            {
                noFocusMode = (string)LookupText(990);
                WriteSetUpIni(LookupText(5002), noFocusMode);
            }
            GlobalStatic._IsNoFocusMode = AreStringsEqual(noFocusMode, LookupText(990));

            //页面没有焦点
            string focusPosionClose = (string)GetSetUpIni2Value(LookupText(5032));
            // Same rule as noFocusMode: only a missing key gets the LookupText(990) default.
            if (focusPosionClose == null)
            {
                focusPosionClose = (string)LookupText(990);
                WriteSetUpIni(LookupText(5032), focusPosionClose);
            }
            GlobalStatic._FocusPosionClose = AreStringsEqual(focusPosionClose, LookupText(990));

            // URL logging defaults to LookupText(1066) and is on only when the value equals
            // LookupText(990).
            string logUrlAddress = (string)GetSetUpIniValue(LookupText(5068));
            if (IsNullOrWhiteSpace(logUrlAddress))
            {
                logUrlAddress = (string)LookupText(1066);
                WriteSetUpIni(LookupText(5068), logUrlAddress);
            }
            GlobalStatic._LogUrlAddress = AreStringsEqual(logUrlAddress, LookupText(990));

            //打印机打印宽度
            string printerWidth = (string)GetSetUpIniValue(LookupText(5098));
            // A blank width writes and parses LookupText(5126) through ToGlobalInt, which takes no
            // fallback argument here.
            if (IsNullOrWhiteSpace(printerWidth))
            {
                printerWidth = (string)LookupText(5126);
                WriteSetUpIni(LookupText(5098), printerWidth);
            }
            GlobalStatic._PrinterWidth = ToGlobalInt(printerWidth);

            //手动输入付款码
            string manuallyEnterPayCode = (string)GetSetUpIniValue(LookupText(5134));
            // Manual pay-code entry defaults to on: LookupText(990) is written and used.
            if (IsNullOrWhiteSpace(manuallyEnterPayCode))
            {
                manuallyEnterPayCode = (string)LookupText(990);
                WriteSetUpIni(LookupText(5134), manuallyEnterPayCode);
            }
            GlobalStatic._ManuallyEnterPayCode = AreStringsEqual(manuallyEnterPayCode, LookupText(990));

            //多屏切换 （位置文件路径）
            GlobalStatic._LocationPosFilePath = (string)GetSetUpIniValue(LookupText(5178));
            //是否启用调试模式
            GlobalStatic._LocationDebug = AreStringsEqual(GetSetUpIniValue(LookupText(5220)), LookupText(990));
            //多屏切换（屏幕左边）
            GlobalStatic._LocationLeft = Exetension.ToIntGlobal((string)GetSetUpIniValue(LookupText(5250)), 0);
            //多屏切换（屏幕上边）
            GlobalStatic._LocationTop = Exetension.ToIntGlobal((string)GetSetUpIniValue(LookupText(5278)), 0);
            //多屏切换（屏幕右边）
            GlobalStatic._LocationRight = Exetension.ToIntGlobal((string)GetSetUpIniValue(LookupText(5304)), 0);
            // All four screen bounds fall back to 0 and are not checked against each other.
            GlobalStatic._LocationBottom = Exetension.ToIntGlobal((string)GetSetUpIniValue(LookupText(5334)), 0);
            //多屏切换功能
            int locationType = Exetension.ToIntGlobal((string)GetSetUpIniValue(LookupText(5366)), 0);
            // Values above 5 become 0. Values at or below 5 pass unchanged, and the result is
            // stored as a string. For example, 7 becomes "0" and 3 stays "3".
            if (locationType > 5)
            {
                locationType = 0;
            }
            GlobalStatic._LocationType = (string)ConcatToString(locationType);

            // The money-window key logging and screenshot flags below use the blank-key default
            // pattern. Their defaults are LookupText(1066) and LookupText(990) respectively.
            string logMoneyWindowKeys = (string)GetSetUpIniValue(LookupText(5394));
            if (IsNullOrWhiteSpace(logMoneyWindowKeys))
            {
                logMoneyWindowKeys = (string)LookupText(1066);
                WriteSetUpIni(LookupText(5394), logMoneyWindowKeys);
            }
            GlobalStatic._LogMoneyWindowKeys = AreStringsEqual(logMoneyWindowKeys, LookupText(990));

            string saveJietu = (string)GetSetUpIniValue(LookupText(5434));
            if (IsNullOrWhiteSpace(saveJietu))
            {
                saveJietu = (string)LookupText(990);
                WriteSetUpIni(LookupText(5434), saveJietu);
            }
            GlobalStatic._isSaveJietu = AreStringsEqual(saveJietu, LookupText(990));

            // A missing key is created empty, and the field then holds that empty string rather
            // than null.
            string catchKeys = (string)GetSetUpIni2Value(LookupText(5460));
            if (catchKeys == null)
            {
                catchKeys = "";
                WriteSetUpIni(LookupText(5460), catchKeys);
            }
            GlobalStatic._catchKeys = catchKeys;

            //启用使用输液枪
            string enableReciveScanCode = (string)GetSetUpIniValue(LookupText(5482));
            // Scan-code receiving defaults to LookupText(1066) and is on only when the stored
            // value equals LookupText(990).
            if (IsNullOrWhiteSpace(enableReciveScanCode))
            {
                enableReciveScanCode = (string)LookupText(1066);
                WriteSetUpIni(LookupText(5482), enableReciveScanCode);
            }
            GlobalStatic._enableReciveScanCode = AreStringsEqual(enableReciveScanCode, LookupText(990));

            // The scan-code key map is loaded last, after every flag above, including the receive
            // scan-code switch.
            GlobalStatic._ReciveScanCodeKeyMap = (M_ScanCodeKey_Map)GetM_ScanCodeKey_Map();
        }
    }
}

/*
 * Holds process-wide settings as static properties on the shared partial class: voice prompts, the
 * receive-success window, printer connection and print switches, the OCR capture rectangle and
 * polling interval, LED display values, and a serial-port match pattern. Each setter compares the
 * incoming value with its backing field and, only when they differ, passes a label and the value
 * to XmlLog.WriteLog. There are two setter shapes: one stores the value only inside the change
 * check, the other stores it unconditionally after the check. In both, reassigning an equal value
 * never logs. Because everything is static, all callers read and overwrite one shared copy of each
 * setting.
 */
using System;
using System.Text;
using M_Model;

namespace GlobalParams
{ 
  public partial class GlobalStatic
      {
        #region 声音设置

        /// <summary>
        /// Assigns the field before logging, so the property already returns the new value while
        /// XmlLog.WriteLog runs; setting the same number again does nothing. SoundSpeed,
        /// SoundAlipay, SoundWX and SoundYunShanFu follow the same order and pass the int to the
        /// log unconverted.
        /// </summary>
        public static int SoundType
        {
            get { return _SoundType; }
            set
            {
                if (_SoundType != value)
                {
                    _SoundType = value;
                    XmlLog.WriteLog("声音类型", value);
                }
            }
        }


        public static int SoundSpeed
        {
            get { return _SoundSpeed; }
            set
            {
                if (_SoundSpeed != value)
                {
                    _SoundSpeed = value;
                    XmlLog.WriteLog("语音速度", value);
                }
            }
        }


        public static int SoundAlipay
        {
            get { return _SoundAlipay; }
            set
            {
                if (_SoundAlipay != value)
                {
                    _SoundAlipay = value;
                    XmlLog.WriteLog("支付宝声音类型", value);
                }
            }
        }

        public static int SoundWX
        {
            get { return _SoundWX; }
            set
            {
                if (_SoundWX != value)
                {
                    _SoundWX = value;
                    XmlLog.WriteLog("微信声音类型", value);
                }
            }
        }

        public static int SoundYunShanFu
        {
            get { return _SoundYunShanFu; }
            set
            {
                if (_SoundYunShanFu != value)
                {
                    _SoundYunShanFu = value;
                    XmlLog.WriteLog("云闪付声音类型", value);
                }
            }
        }
        #endregion

        #region 领取成功窗体设置

        /// <summary>
        /// Unlike the sound setters, this logs first and assigns afterwards, so during the
        /// XmlLog.WriteLog call the getter still returns the old value. The flag goes to the log as
        /// one of two text words rather than as true or false, the same as the other bool settings
        /// here.
        /// </summary>
        public static bool ReceiveSuccessAutoClose
        {
            get { return _ReceiveSuccessAutoClose; }
            set
            {
                if (_ReceiveSuccessAutoClose != value)
                {
                    XmlLog.WriteLog("领取成功是否自动关闭窗体", value ? "启用" : "关闭");
                    _ReceiveSuccessAutoClose = value;
                }
            }
        }

        public static decimal CloseFormAutoTime
        {
            get { return _CloseFormAutoTime; }
            set
            {
                // Any value at or below 0.001, including zero and negatives, is replaced by 1
                // before the comparison. Setting 0 or 0.0005 stores 1, while 0.002 is kept. As a
                // result, setting 0 when the field already holds 1 neither logs nor changes
                // anything.
                if (value <= 0.001M)
                    value = 1;
                if (_CloseFormAutoTime != value)
                {
                    XmlLog.WriteLog("关闭窗体自动时间", value.ToString());
                    _CloseFormAutoTime = value;
                }
            }
        }

        #endregion

        #region 打印设置

        public static M_PrinterType PrinterType
        {
            get { return _printerType; }
            set
            {
                if (_printerType != value)
                {
                    // The enum is logged as its underlying integer converted to a string, so the
                    // log shows a number rather than the member name.
                    XmlLog.WriteLog("打印机种类设置", ((int)value).ToString());
                    _printerType = value;
                }
            }
        }

        public static string LPTNumber
        {
            get { return _LPTNumber; }
            set
            {
                if (_LPTNumber != value)
                {
                    XmlLog.WriteLog("LTP配置", value);
                }

                // Stored outside the change check, so this line runs on every assignment and only
                // the log is conditional. String != compares contents, so assigning an equal but
                // separate string instance does not log.
                _LPTNumber = value;
            }
        }

        /// <summary>
        /// 网口配置端口号
        /// </summary>
        public static int PrinterPort
        {
            get { return _PrinterPort; }
            set
            {
                if (_PrinterPort != value)
                {
                    XmlLog.WriteLog("网口配置端口号", value.ToString());
                    _PrinterPort = value;
                }
            }
        }


        /// <summary>
        /// 网口配置IP地址
        /// </summary>
        public static string PrinterIP
        {
            get { return _PrinterIP; }
            set
            {
                if (_PrinterIP != value)
                {
                    XmlLog.WriteLog("网口配置IP地址", value);
                }

                // Same shape as LPTNumber: the address text is always stored and is logged only
                // when it differs from the current text.
                _PrinterIP = value;
            }
        }

        /// <summary>
        /// 支付打印是否启用
        /// </summary>
        public static bool PayPrintEnable
        {
            get { return _PayPrintEnable; }
            set
            {
                if (_PayPrintEnable != value)
                {
                    XmlLog.WriteLog("打印是否启用", value ? "启用" : "关闭");
                    _PayPrintEnable = value;
                }
            }
        }


        /// <summary>
        /// 支付打印倒计时刷新间隔
        /// </summary>
        public static int PayPrinterTime
        {
            get { return _PayPrinterTime; }
            set
            {
                if (_PayPrinterTime != value)
                {
                    // PayPrinterTime and RefundPrinterTime pass the int straight to the log,
                    // whereas PrinterPort converts it to a string first. Neither applies a lower
                    // bound, so zero or negative intervals are stored as given.
                    XmlLog.WriteLog("领取成功打印倒计时", value);
                    _PayPrinterTime = value;
                }
            }
        }

        /// <summary>
        /// 退款打印是否启用
        /// </summary>
        public static bool RefundPrinterEnable
        {
            get { return _RefundPrinterEnable; }
            set
            {
                if (_RefundPrinterEnable != value)
                {
                    XmlLog.WriteLog("退款打印是否启用", value ? "启用" : "关闭");
                    _RefundPrinterEnable = value;
                }
            }
        }

        /// <summary>
        /// 退款打印倒计时刷新间隔
        /// </summary>
        public static int RefundPrinterTime
        {
            get { return _RefundPrinterTime; }
            set
            {
                if (_RefundPrinterTime != value)
                {
                    XmlLog.WriteLog("退款成功打印倒计时", value);
                    _RefundPrinterTime = value;
                }
            }
        }

        public static Encoding PrinterEncodeing
        {
            get { return _PrinterEncodeing; }
            set
            {
                // Encoding does not overload the != operator, so this compares references.
                // Assigning a different Encoding object for the same code page still counts as a
                // change and logs.
                if (_PrinterEncodeing != value)
                {
                    // A null encoding is logged as an empty string through the null-conditional
                    // call and the ?? fallback, so clearing the setting does not throw here. The
                    // null is then stored on the next line.
                    XmlLog.WriteLog("预设编码格式", value?.ToString() ?? String.Empty);
                }

                _PrinterEncodeing = value;
            }
        }

        /// <summary>
        /// 是否打印小票（热敏纸）
        /// true 打印小票（热敏纸）
        /// false 打印a4纸
        /// </summary>
        public static bool IsPayWayBill
        {
            get { return _IsPayWayBill; }
            set
            {
                if (_IsPayWayBill != value)
                {
                    XmlLog.WriteLog("是否打印小票（热敏纸）", value ? "启用" : "关闭");
                    _IsPayWayBill = value;
                }
            }
        }
        #endregion

        #region OCR设置

        public static M_RecoginzeMoneyType CurrentMoneyRec
        {
            get { return _CurrentMoneyRec; }
            set {
                // Always stores the new mode; only the log call depends on the change, and the
                // enum goes to the log as its integer value.
                if (_CurrentMoneyRec != value)
                    XmlLog.WriteLog("扫码设置：", (int)value);
                _CurrentMoneyRec = value;
            }
        }

    
       

    


        /// <summary>
        /// OCR截图起始点X
        /// </summary>
        public static int OCRX
        {
            // The four OCR properties (X, Y, width, height) are set independently. None checks
            // that width or height is positive or that the values fit together, so code building a
            // capture area from them receives whatever was last assigned, including zero or
            // negatives.
            get { return _OCRX; }
            set
            {
                if (_OCRX != value)
                    XmlLog.WriteLog("OCR截图起始点X", value);
                _OCRX = value;
            }
        }

        /// <summary>
        /// OCR截图起始点Y
        /// </summary>
        public static int OCRY
        {
            get { return _OCRY; }
            set
            {
                if (_OCRY != value)
                    XmlLog.WriteLog("OCR截图起始点Y", value);
                _OCRY = value;
            }
        }

        /// <summary>
        /// OCR截图宽度
        /// </summary>
        public static int OCRWidth
        {
            get { return _OCRWidth; }
            set
            {
                if (_OCRWidth != value)
                    XmlLog.WriteLog("OCR截图宽度", value);
                _OCRWidth = value;
            }
        }

        /// <summary>
        /// OCR截图高度
        /// </summary>
        public static int OCRHeight
        {
            get { return _OCRHeight; }
            set
            {
                if (_OCRHeight != value)
                    XmlLog.WriteLog("OCR截图高度", value);
                _OCRHeight = value;
            }
        }

        /// <summary>
        /// OCR轮寻间隔（毫秒）
        /// </summary>
        public static int OCRMillSecond
        {
            get { return _OCRMillSecond; }
            set
            {
                // No lower bound is applied here, unlike CloseFormAutoTime, so 0 or a negative
                // interval is stored and logged as given.
                if (_OCRMillSecond != value)
                    XmlLog.WriteLog("OCR轮寻间隔（毫秒）", value);
                _OCRMillSecond = value;
            }
        }


        /// <summary>
        /// Led显示超时时间
        /// </summary>
        public static int LedSerialPortTimeOut
        {
            get { return _LedSerialPortTimeOut; }
            set {
                if (_LedSerialPortTimeOut != value)
                    XmlLog.WriteLog("Led显示超时时间，默认为5S", value.ToString());
                _LedSerialPortTimeOut = value;
            }
        }


        /// <summary>
        /// Led显示的金额
        /// </summary>
        public static string LedSerialPortMoney
        {
            get { return _LedSerialPortMoney; }
            set
            {
                // Kept as a string, not a number, so whatever text is assigned is stored and
                // logged without parsing or formatting.
                if (_LedSerialPortMoney != value)
                    XmlLog.WriteLog("Led显示的金额", value);
                _LedSerialPortMoney = value;
            }
        }


        #endregion

        #region 串口监控设置

        /// <summary>
        /// 扫码枪初始化的串口正则表达式
        /// </summary>
        public static string SerailMoitorSRegex
        {
            get { return _SerailMoitorSRegex; }
            set
            {
                // The pattern is stored as plain text. Nothing here compiles or validates it, so
                // an invalid expression is accepted, logged and stored like any other string.
                if (_SerailMoitorSRegex != value)
                    XmlLog.WriteLog("扫码枪初始化的串口正则表达式", value);
                _SerailMoitorSRegex = value;
            }
        }


        #endregion
    }
}

/*
 * Keeps process-wide settings as static properties over backing fields: a serial-port scanner
 * switch and name, an auto-pay-on-scan switch, fourteen hotkeys, a hotkey map list, and switches
 * for auto-run, process protection, floating-window style and a voice service. Each scalar and
 * hotkey setter saves the value through ConfigInfo.SetSysSetValue under its own fixed key, but
 * only when the value actually changes, so assigning the current value again writes nothing.
 * Hotkeys count as changed only when their ReadHotKeyCode strings differ. Every hotkey getter runs
 * SetHotKeyTag with a default combination on the stored object before returning it, and most also
 * run SetHotKeyCommand.
 */
using System;
using System.Collections.Generic;
using M_Model;

namespace GlobalParams
{
    public partial class GlobalStatic
    {
        /// <summary>
        /// 是否启用串口扫描枪
        /// </summary>
        public static bool EnabelSerialPortScanCode
        {
            set
            {
                // The inequality check keeps repeated assignments of the same flag from rewriting
                // the config entry.
                if (_EnabelSerialPortScanCode != value)
                {
                    _EnabelSerialPortScanCode = value;

                    // The flag is saved as the literal text "True" or "False", not as a bool.
                    ConfigInfo.SetSysSetValue("EnabelSerialPortScanCode", value ? "True" : "False");
                }
            }
            get
            {
                return _EnabelSerialPortScanCode;
            }
        }

        /// <summary>
        /// 串口扫描枪名称 
        /// </summary>
        public static string SerialPortScanCodeName
        {
            set
            {
                // Compared with string equality, so only a change in the text triggers a save; a
                // differing null value is also passed straight to SetSysSetValue.
                if (_SerialPortScanCodeName != value)
                {
                    _SerialPortScanCodeName = value;

                    ConfigInfo.SetSysSetValue("SerialPortScanCodeName", value);
                }
            }
            get
            {
                return _SerialPortScanCodeName;
            }
        }
        public static bool ScanCodeAutoPay
        {
            set
            {
                // Unlike the two properties above, this one is saved under the key "自动结账" rather
                // than its own name, so that key is what identifies the setting in the config.
                if (_ScanCodeAutoPay != value)
                {
                    _ScanCodeAutoPay = value;
                    ConfigInfo.SetSysSetValue("自动结账", value ? "True" : "False");
                }
            }
            get
            {
                return _ScanCodeAutoPay;
            }
        }

        #region 快捷键
        /// <summary>
        /// Builds a "modifier-key" text from the integer values of CKeyCode and IkeyCode. For
        /// example, values 2 and 83 give "2-83". A null _hotKey throws when its members are read.
        /// </summary>
        public static string GetHotKeyCode(M_HotKey _hotKey)
        {
            return Convert.ToInt32(_hotKey.CKeyCode) + "-" + Convert.ToInt32(_hotKey.IkeyCode);
        }

        /// <summary>
        /// 收款快捷键
        /// </summary>
        public static M_HotKey KeysReceiveMoeny
        {
            set
            {
                // Old and new hotkeys are compared by their ReadHotKeyCode strings, not by
                // reference. A different M_HotKey object with the same code leaves the old object
                // in place and writes nothing.
                if (ReadHotKeyCode(value) != ReadHotKeyCode(_KeysReceiveMoeny))
                {
                    _KeysReceiveMoeny = value;
                    // What gets saved is the ReadHotKeyCode string of the new key, not the object
                    // itself.
                    ConfigInfo.SetSysSetValue("快捷键收款", ReadHotKeyCode(value));
                }
            }
            get
            {
                // These calls run on every read, not once when the key is assigned. They act on
                // the same stored object that is then returned, with "Ctrl-S" passed as this key's
                // default tag.
                SetHotKeyTag(_KeysReceiveMoeny, "Ctrl-S");
                SetHotKeyCommand(_KeysReceiveMoeny, EnumCommand.收款快捷键);
                return _KeysReceiveMoeny;
            }
        }

        /// <summary>
        /// 查看账单快捷键
        /// </summary>
        public static M_HotKey KeysOrderDetail
        {
            set
            {
                // Same change-then-save pattern as KeysReceiveMoeny, under its own config key.
                if (ReadHotKeyCode(value) != ReadHotKeyCode(_KeysOrderDetail))
                {
                    _KeysOrderDetail = value;
                    ConfigInfo.SetSysSetValue("快捷键查看账单", ReadHotKeyCode(value));
                }
            }
            get
            {
                SetHotKeyTag(_KeysOrderDetail, "Ctrl-O");
                SetHotKeyCommand(_KeysOrderDetail, EnumCommand.查看账单快捷键);
                return _KeysOrderDetail;
            }
        }

        /// <summary>
        /// 交接班快捷键
        /// </summary>
        public static M_HotKey KeyJiaojieban
        {
            set
            {
                if (ReadHotKeyCode(value) != ReadHotKeyCode(_KeyJiaojieban))
                {
                    _KeyJiaojieban = value;
                    ConfigInfo.SetSysSetValue("KeyJiaojieban", ReadHotKeyCode(value));
                }
            }
            get
            {
                // This getter applies only a tag; unlike KeysReceiveMoeny, it makes no
                // SetHotKeyCommand call.
                SetHotKeyTag(_KeyJiaojieban, "Ctrl-H");
                return _KeyJiaojieban;
            }
        }

        /// <summary>
        /// 显示隐藏键盘快捷键
        /// </summary>
        public static M_HotKey KeyHideShowKeyBoard
        {
            set
            {
                if (ReadHotKeyCode(value) != ReadHotKeyCode(_KeyHideShowKeyBoard))
                {
                    _KeyHideShowKeyBoard = value;
                    ConfigInfo.SetSysSetValue("显示隐藏键盘快捷键", ReadHotKeyCode(value));
                }
            }
            get
            {
                // Tag only, with no command binding, so reading this key never calls
                // SetHotKeyCommand.
                SetHotKeyTag(_KeyHideShowKeyBoard, "Ctrl-N");
                return _KeyHideShowKeyBoard;
            }
        }

        /// <summary>
        /// 锁定作业快捷键
        /// </summary>
        public static M_HotKey KeyLockPort
        {
            set
            {
                if (ReadHotKeyCode(value) != ReadHotKeyCode(_KeyLockPort))
                {
                    _KeyLockPort = value;
                    ConfigInfo.SetSysSetValue("快捷键锁定作业", ReadHotKeyCode(value));
                }
            }
            get
            {
                SetHotKeyTag(_KeyLockPort, "Ctrl-L");
                // Each commanded hotkey passes its own EnumCommand member, so the property read
                // decides which command the returned object is paired with.
                SetHotKeyCommand(_KeyLockPort, EnumCommand.锁定作业快捷键);
                return _KeyLockPort;
            }
        }

        /// <summary>
        /// 工作台快捷键
        /// </summary>
        public static M_HotKey KeyOpenTool
        {
            set
            {
                if (ReadHotKeyCode(value) != ReadHotKeyCode(_KeyOpenTool))
                {
                    _KeyOpenTool = value;
                    ConfigInfo.SetSysSetValue("快捷键工作台", ReadHotKeyCode(value));
                }
            }
            get
            {
                // Default tag "Ctrl-T", paired with 工作台快捷键 through SetHotKeyCommand on every read.
                SetHotKeyTag(_KeyOpenTool, "Ctrl-T");
                SetHotKeyCommand(_KeyOpenTool, EnumCommand.工作台快捷键);
                return _KeyOpenTool;
            }
        }

        /// <summary>
        /// 快捷键数字一
        /// </summary>
        public static M_HotKey KeyNumberOne
        {
            set
            {
                if (ReadHotKeyCode(value) != ReadHotKeyCode(_KeyNumberOne))
                {
                    _KeyNumberOne = value;
                    ConfigInfo.SetSysSetValue("快捷键数字一", ReadHotKeyCode(value));
                }
            }
            get
            {
                // The two number hotkeys get tags only and are never paired with a command in this
                // class.
                SetHotKeyTag(_KeyNumberOne, "Ctrl-P");
                return _KeyNumberOne;
            }
        }

        /// <summary>
        /// 快捷键数字二
        /// </summary>
        public static M_HotKey KeyNumberTwo
        {
            set
            {
                if (ReadHotKeyCode(value) != ReadHotKeyCode(_KeyNumberTwo))
                {
                    _KeyNumberTwo = value;
                    ConfigInfo.SetSysSetValue("快捷键数字二", ReadHotKeyCode(value));
                }
            }
            get
            {
                SetHotKeyTag(_KeyNumberTwo, "Ctrl-O");
                return _KeyNumberTwo;
            }
        }

        /// <summary>
        /// 退款快捷键
        /// </summary>
        public static M_HotKey KeyReFundPage
        {
            set
            {
                if (ReadHotKeyCode(value) != ReadHotKeyCode(_KeyReFundPage))
                {
                    _KeyReFundPage = value;
                    // The config key here, "快捷键关键字", does not match the property name, so the key
                    // string, not the property, identifies the stored entry.
                    ConfigInfo.SetSysSetValue("快捷键关键字", ReadHotKeyCode(value));
                }
            }
            get
            {
                // The default tags for this key and KeySumPage use Alt rather than Ctrl.
                SetHotKeyTag(_KeyReFundPage, "Alt-S");
                SetHotKeyCommand(_KeyReFundPage, EnumCommand.后台退款快捷键);
                return _KeyReFundPage;
            }
        }

        /// <summary>
        /// 报表快捷键
        /// </summary>
        public static M_HotKey KeySumPage
        {
            set
            {
                if (ReadHotKeyCode(value) != ReadHotKeyCode(_KeySumPage))
                {
                    _KeySumPage = value;
                    ConfigInfo.SetSysSetValue("快捷键统计", ReadHotKeyCode(value));
                }
            }
            get
            {
                SetHotKeyTag(_KeySumPage, "Alt-C");
                SetHotKeyCommand(_KeySumPage, EnumCommand.报表快捷键);
                return _KeySumPage;
            }
        }

        /// <summary>
        /// 退出收银快捷键
        /// </summary>
        public static M_HotKey KeyCloseForm
        {
            set
            {
                if (ReadHotKeyCode(value) != ReadHotKeyCode(_KeyCloseForm))
                {
                    _KeyCloseForm = value;
                    ConfigInfo.SetSysSetValue("快捷键退出收银", ReadHotKeyCode(value));
                }
            }
            get
            {
                // Paired with 退出收银快捷键 each time it is read.
                SetHotKeyTag(_KeyCloseForm, "Ctrl-Q");
                SetHotKeyCommand(_KeyCloseForm, EnumCommand.退出收银快捷键);
                return _KeyCloseForm;
            }
        }

        /// <summary>
        /// 开启账单快捷键
        /// </summary>
        public static M_HotKey KeyReceiveMoeny
        {
            set
            {
                // KeyReceiveMoeny is separate from KeysReceiveMoeny: it has its own field, its own
                // key "KeyReceiveMoeny" and default "Ctrl-R", and gets no command binding.
                if (ReadHotKeyCode(value) != ReadHotKeyCode(_KeyReceiveMoeny))
                {
                    _KeyReceiveMoeny = value;
                    ConfigInfo.SetSysSetValue("KeyReceiveMoeny", ReadHotKeyCode(value));
                }
            }
            get
            {
                SetHotKeyTag(_KeyReceiveMoeny, "Ctrl-R");
                return _KeyReceiveMoeny;
            }
        }

        /// <summary>
        /// 系统设置快捷键
        /// </summary>
        public static M_HotKey KeyOpenSet
        {
            set
            {
                if (ReadHotKeyCode(value) != ReadHotKeyCode(_KeyOpenSet))
                {
                    _KeyOpenSet = value;
                    ConfigInfo.SetSysSetValue("快捷键系统设置", ReadHotKeyCode(value));
                }
            }
            get
            {
                // Default tag "Ctrl-G", paired with 系统设置快捷键 on every read.
                SetHotKeyTag(_KeyOpenSet, "Ctrl-G");
                SetHotKeyCommand(_KeyOpenSet, EnumCommand.系统设置快捷键);
                return _KeyOpenSet;
            }
        }

        /// <summary>
        /// 明细快捷键
        /// </summary>
        public static M_HotKey KeyDetailPort
        {
            set
            {
                if (ReadHotKeyCode(value) != ReadHotKeyCode(_KeyDetailPort))
                {
                    _KeyDetailPort = value;
                    ConfigInfo.SetSysSetValue("快捷键明细", ReadHotKeyCode(value));
                }
            }
            get
            {
                // Tag and command are applied the same way as for the other commanded hotkeys.
                SetHotKeyTag(_KeyDetailPort, "Ctrl-D");
                SetHotKeyCommand(_KeyDetailPort, EnumCommand.明细快捷键);
                return _KeyDetailPort;
            }
        }

        /// <summary>
        /// 快捷键数据 
        /// </summary>
        public static List<M_HotKey_Map> M_HotKey_Maps
        {
            get
            {
                // Returns the stored list itself. Adding to or removing from it in place does not
                // call ConfigInfo.SetM_HotKey_Maps, so such edits are not saved until the list is
                // assigned through the setter.
                return _M_HotKey_Maps;
            }

            set
            {
                // There is no equality check here, so every assignment saves, even of the same
                // list. Saving comes before the field update, so if SetM_HotKey_Maps throws, the
                // field still holds the previous list.
                ConfigInfo.SetM_HotKey_Maps(value);
                _M_HotKey_Maps = value;
            }
        }
        #endregion

        /// <summary>
        /// 是否开机自动运行
        /// </summary>
        public static bool IsAutoRun
        {
            set
            {
                if (value != _IsAutoRun)
                {
                    // The config is written before the field changes, so a throw from
                    // SetSysSetValue leaves _IsAutoRun at its old value. The scanner and hotkey
                    // setters above assign first and then save.
                    ConfigInfo.SetSysSetValue("IsAutoRun", value ? "True" : "False");
                    _IsAutoRun = value;
                }
            }
            get
            {
                return _IsAutoRun;
            }

        }


        /// <summary>
        /// 是否保护进程
        /// </summary>
        public static bool IsProtectProcess
        {
            set
            {
                if (_IsProtectProcess != value)
                {
                    // Same save-then-assign order as IsAutoRun, with the flag stored as "True" or
                    // "False" text.
                    ConfigInfo.SetSysSetValue("IsProtectProcess", value ? "True" : "False");
                    _IsProtectProcess = value;
                }
            }
            get
            {
                return _IsProtectProcess;
            }
        }

        /// <summary>
        /// 悬浮窗显示样式
        /// </summary>
        public static int IsXuanfuSizeType
        {
            set
            {
                if (_IsXuanfuSizeType != value)
                {
                    // The int is passed to SetSysSetValue as it is, not turned into text first as
                    // the bool flags are.
                    ConfigInfo.SetSysSetValue("IsXuanfuSizeType",value);

                    _IsXuanfuSizeType = value;
                }
            }
            get { return _IsXuanfuSizeType; }
        }


        /// <summary>
        /// 是否启动语音服务
        /// </summary>
        public static bool IsStartVoliceService
        {
            set
            {
                if (_IsStartVoliceService != value)
                {
                    // Follows the same order and text encoding as the other bool flags: save
                    // first, then update the field.
                    ConfigInfo.SetSysSetValue("IsStartVoliceService", value ? "True" : "False");
                    _IsStartVoliceService = value;
                }
            }
            get { return _IsStartVoliceService; }
        }
    }
}

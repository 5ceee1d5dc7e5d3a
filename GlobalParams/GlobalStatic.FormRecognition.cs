/*
 * Static settings for window and control recognition, each exposed as a property whose getter
 * returns a cached static field and whose setter persists the new value before caching it. The
 * string and integer properties write to the XML store under Config.GlobalString only when the
 * value changes, using the property name as the element name. The Point and Rectangle properties
 * turn the value into comma-separated text and write only when that text differs from the cached
 * value's text. The four clear-table lists go to ConfigInfo.SetSetClearTable, each under its own
 * section name, on every assignment.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

namespace GlobalParams
{
    public partial class GlobalStatic
    {
        public static string OCRWindowClassInfo
        {
            // The getter only returns the cached field; nothing here reads the XML store back.
            get { return _OCRWindowClassInfo; }
            set
            {
                // The != test is ordinal string equality, so assigning the current value,
                // including null over null, neither writes nor reassigns.
                if (_OCRWindowClassInfo != value)
                {
                    // The write happens before the field is updated, so if WriteElement throws,
                    // the cached value stays as it was.
                    XMLHelper.WriteElement(Config.GlobalString,"OCRWindowClassInfo", value);
                    _OCRWindowClassInfo = value;
                }
            }
        }
        public static Point FormControlPosionNew
        {
            get { return _FormControlPosionNew; }
            set
            {
                // Point.Empty is (0,0), so a point at the origin is stored as an empty string
                // rather than "0,0"; (120,45) becomes "120,45".
                string valueStringPoint = "";
                if (value != System.Drawing.Point.Empty)
                {
                    valueStringPoint = value.X + "," + value.Y;
                }
                string defalutStringPoint="";
                if (_FormControlPosionNew != Point.Empty)
                {
                     defalutStringPoint = _FormControlPosionNew.X + "," + _FormControlPosionNew.Y;
                }
                // The text forms are compared rather than the points themselves, which gives the
                // same result because equal points give equal text and Empty always maps to "".
                if (valueStringPoint != defalutStringPoint)
                {
                    XMLHelper.WriteElement(Config.GlobalString,"FormControlPosionNew", valueStringPoint);
                }
                // The assignment is outside the if, but when the texts match the points are equal,
                // so it has no visible effect in that case.
                _FormControlPosionNew = value;
            }
        }
        public static Rectangle FormControlRectangleNew
        {
            get { return _FormControlRectangleNew; }
            set
            {
                string valueStringPoint = "";
                // Rectangle.Empty has all four members zero; a rectangle at (0,0) with a nonzero
                // size is not Empty and is written in full, for example "0,0,300,200".
                if (value != System.Drawing.Rectangle.Empty)
                {
                    // Members are written in X, Y, Width, Height order, so (10,20,300,200) becomes
                    // "10,20,300,200".
                    valueStringPoint = value.X + "," + value.Y + "," + value.Width + "," + value.Height;
                }
                string defalutStringPoint = "";
                if (_FormControlRectangleNew != Rectangle.Empty)
                {
                    defalutStringPoint = _FormControlRectangleNew.X + "," + _FormControlRectangleNew.Y+ ","+_FormControlRectangleNew.Width + ","+ _FormControlRectangleNew.Height;
                }
                if (valueStringPoint != defalutStringPoint)
                {
                    XMLHelper.WriteElement(Config.GlobalString,"FormControlRectangleNew", valueStringPoint);
                }
                _FormControlRectangleNew = value;
            }
        }
        public static string FormControlClassNameNew
        {
            get { return _FormControlClassNameNew; }
            set
            {
                // The same pattern as the other string settings applies: nothing is written or
                // reassigned unless the value differs.
                if (_FormControlClassNameNew != value)
                {
                    XMLHelper.WriteElement(Config.GlobalString,"FormControlClassNameNew", value);
                    _FormControlClassNameNew = value;
                }
            }
        }
        public static Rectangle FormControlPatrentRectangleNew
        {
            get { return _FormControlPatrentRectangleNew; }
            set
            {
                // The serialisation, comparison and write rules are the same as
                // FormControlRectangleNew; only the element name differs.
                string valueStringPoint = "";
                if (value != System.Drawing.Rectangle.Empty)
                {
                    valueStringPoint = value.X + "," + value.Y + "," + value.Width + "," + value.Height;
                }
                string defalutStringPoint = "";
                if (_FormControlPatrentRectangleNew != Rectangle.Empty)
                {
                    defalutStringPoint = _FormControlPatrentRectangleNew.X + "," + _FormControlPatrentRectangleNew.Y + "," + _FormControlPatrentRectangleNew.Width + "," + _FormControlPatrentRectangleNew.Height;
                }
                if (valueStringPoint != defalutStringPoint)
                {
                    XMLHelper.WriteElement(Config.GlobalString,"FormControlPatrentRectangleNew", valueStringPoint);
                }
                _FormControlPatrentRectangleNew = value;
            }
        }
        public static string FormControlParentClassNameNew
        {
            get { return _FormControlParentClassNameNew; }
            set
            {
                if (_FormControlParentClassNameNew != value)
                {
                    XMLHelper.WriteElement(Config.GlobalString,"FormControlParentClassNameNew"  , value);
                    _FormControlParentClassNameNew = value;
                }
            }
        }
        public static string FormControlParentTextNew
        {
            get { return _FormControlParentTextNew; }
            set
            {
                if (_FormControlParentTextNew != value)
                {
                    XMLHelper.WriteElement(Config.GlobalString,"FormControlParentTextNew", value);
                    _FormControlParentTextNew = value;
                }
            }
        }
        public static string FormclassName
        {
            get { return _FormclassName; }
            set
            {
                if (_FormclassName != value)
                {
                    XMLHelper.WriteElement(Config.GlobalString,"FormclassName", value);
                    _FormclassName = value;
                }
            }
        }
        public static string FormLoaction
        {
            get { return _FormLoaction; }
            set
            {
                if (_FormLoaction != value)
                {
                    XMLHelper.WriteElement(Config.GlobalString,"FormLoaction", value);
                    _FormLoaction = value;
                }
            }
        }
        public static string FormText
        {
            get { return _FormText; }
            set
            {
                if (_FormText != value)
                {
                    XMLHelper.WriteElement(Config.GlobalString,"FormText", value);
                    _FormText = value;
                }
            }
        }
        public static string FormCindex
        {
            get { return _FormCindex; }
            set
            {
                if (_FormCindex != value)
                {
                    XMLHelper.WriteElement(Config.GlobalString,"FormCindex", value);
                    _FormCindex = value;
                }
            }
        }
        public static int FormErrorRange
        {
            get { return _FormErrorRange; }
            set
            {
                // The integer is compared by value and passed to WriteElement unconverted when it
                // changes.
                if (_FormErrorRange != value)
                {
                    XMLHelper.WriteElement(Config.GlobalString,"FormErrorRange", value);
                    _FormErrorRange = value;
                }
            }
        }
        public static int FormErrorRangeVertical
        {
            get { return _FormErrorRangeVertical; }
            set
            {
                if (_FormErrorRangeVertical != value)
                {
                    XMLHelper.WriteElement(Config.GlobalString,"FormErrorRangeVertical", value);
                    _FormErrorRangeVertical = value;
                }
            }
        }
        public static string FormWindowDisplay
        {
            get { return _FormWindowDisplay; }
            set
            {
                if (_FormWindowDisplay != value)
                {
                    XMLHelper.WriteElement(Config.GlobalString,"FormWindowDisplay", value);
                    _FormWindowDisplay = value;
                }
            }
        }
        public static int FormTimeRead
        {
            get { return _FormTimeRead; }
            set
            {
                // The change check compares the raw value with the cached raw value, not with the
                // clamped value that was stored.
                if (_FormTimeRead != value)
                {
                    // Values below 1000 are raised to 1000 in the XML store only; the field keeps
                    // the raw value. Setting 500 stores 1000, but the getter returns 500. Setting
                    // 800 next writes 1000 again, because 800 differs from 500.
                    XMLHelper.WriteElement(Config.GlobalString,"FormTimeRead", value < 1000 ? 1000 : value);
                    _FormTimeRead = value;
                }
            }
        }

        /// <summary>
        /// These list setters have no equality check, so every assignment, even of the same list
        /// instance, calls SetSetClearTable again.
        /// </summary>
        public static List<M_Model.M_ClearTable> ClearTablesTongyong
        {
            get { return _ClearTablesTongyong; }
            set
            {
                // The list is persisted before it is cached, so if SetSetClearTable throws, the
                // getter keeps returning the previous list.
                ConfigInfo.SetSetClearTable(value, "ConfigoPractical");
                _ClearTablesTongyong = value;
            }
        }
        public static List<M_Model.M_ClearTable> ClearTableZhifubao
        {
            get { return _ClearTableZhifubao; }
            set
            {
                // Each clear-table list has its own section name, so the four lists are saved
                // separately even though they share the same element type.
                ConfigInfo.SetSetClearTable(value, "ConfigZhiFuBao");
                _ClearTableZhifubao = value;
            }
        }
        public static List<M_Model.M_ClearTable> ClearTableWeChat
        {
            get { return _ClearTableWeChat; }
            set
            {
                ConfigInfo.SetSetClearTable(value, "ConfigWeChat");
                _ClearTableWeChat = value;
            }
        }
        public static List<M_Model.M_ClearTable> ClearTableYunshanfu
        {
            get { return _ClearTableYunshanfu; }
            set
            {
                ConfigInfo.SetSetClearTable(value, "ConfigYunshanfu");
                _ClearTableYunshanfu = value;
            }
        }
    }
}

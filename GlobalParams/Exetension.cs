/*
 * Static extension methods that turn loosely typed values into int, decimal, string, DateTime and
 * nullable Color, returning a fallback instead of a parse error, and convert hotkeys between
 * M_HotKey objects and text. ConvertHotKey passes text through GetKeysChar, which maps each token
 * to a Keys value with GetKeys, then uses IsKeyModifiers and GetKeyModifier to split modifier
 * tokens from the main key. GetHotKeyChar and GetHotKeyCode go the other way, producing readable
 * text or numeric codes joined by '#'. The methods keep no shared state.
 */
using M_Model;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using System.Drawing;
namespace GlobalParams
{
    public static class Exetension
    {
        /// <summary>
        /// ObjectToInt
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int ObjectToInt(this object obj)
        {
            if (obj == null)
            {
                return 0;
            }
            // This resolves to the one-parameter ToIntGlobal overload, so any text int.TryParse
            // rejects, such as "12.5", yields 0, just like null.
            return obj.ToString().ToIntGlobal();
        }

        /// <summary>
        /// ObjectToDecimal
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static decimal ObjectToDecimal(this object obj, decimal d = 0)
        {
            // Unlike ObjectToInt, null returns the caller's default d, not always 0.
            if (obj == null)
            {
                return d;
            }
            decimal _r = 0;
            var b = decimal.TryParse(obj.ToString(), out _r);
            // TryParse leaves _r at 0 on failure, so the default is written back explicitly; "abc"
            // with d = 5 returns 5.
            if (!b)
            {
                _r = d;
            }
            return _r;
        }

        /// <summary>
        /// ObjectToString
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ToStringNewG(this object obj)
        {
            if (obj == null)
            {
                return "";
            }
            return obj.ToString();
        }
        /// <summary>
        /// ObjectToDate
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DateTime ToDateTime(this object obj)
        {
            if (obj == null)
            {
                return DateTime.MinValue;
            }
            DateTime _r = DateTime.MinValue;

            var b = DateTime.TryParse(obj.ToString(), out _r);

            // Failure and null both give DateTime.MinValue, so callers can only detect a bad value
            // by comparing with it.
            if (!b)
            {
                _r = DateTime.MinValue;
            }
            return _r;
        }
        /// <summary>
        /// String转int
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static int ToIntGlobal(this string str)
        {
            int b;
            if (int.TryParse(str, out b))
            {
                return b;
            }
            else
            {
                return 0;
            }
        }
      
        /// <summary>
        /// Callers passing one argument reach the overload above; this one runs only when a default
        /// is given.
        /// </summary>
        public static int ToIntGlobal(this string str, int _default =0)
        {
            int b= _default;
            if (int.TryParse(str, out b))
            {
                return b;
            }
            else
            {
                // int.TryParse sets b to 0 on failure, overwriting the earlier default, so it must
                // be restored here.
                b = _default;
            }
            return b;
        }
        /// <summary>
        /// 获取快捷键字符串
        /// </summary>
        /// <param name="_hotKey"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetHotKeyChar(this M_HotKey _hotKey)
        {
            if (_hotKey == null)
            {
                return "";
            }
            string key = "";
            // KeyModifier decides whether a modifier exists, but the text comes from
            // RealKeyModifier.
            if (_hotKey.KeyModifier != KeyModifiers.None)
            {
                key = "" + _hotKey.RealKeyModifier;
            }
            // With no main key the result is only the modifier text, or "" when there is neither.
            if (_hotKey.Key == Keys.None)
            {
                return key;
            }
            if (string.IsNullOrWhiteSpace(key))
            {
                key = "" + _hotKey.Key;
            }
            else
            {
                key += "+" + _hotKey.Key;
            }
            return key;
        }

        /// <summary>
        /// 将字符串解析为热键对象
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static M_HotKey ConvertHotKey(this string str)
        {
            M_HotKey _hotKey = null;


            // str must not be null, since GetKeysChar calls Split on it directly.
            List<Keys> _keys = GetKeysChar(str);
            _hotKey = new M_HotKey();

            // Later tokens overwrite earlier ones, so only the last modifier and last other token
            // survive; "Control+Shift+A" keeps Shift as modifier and A as key. An unknown token
            // becomes Keys.None and also replaces the key.
            foreach (var _key in _keys)
            {
                if (_key.IsKeyModifiers())
                {
                    _hotKey.RealKeyModifier = _key;
                    _hotKey.KeyModifier = _key.GetKeyModifier();
                }
                else
                {
                    _hotKey.Key = _key;
                }
            }

            return _hotKey;
        }
        /// <summary>
        /// 把快捷键字符转换Key列表
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<Keys> GetKeysChar(this string str)
        {
            List<Keys> _lstkeys = new List<Keys>();
            // Both '+' and '#' act as separators and empty pieces are dropped, so "A++B" yields
            // two tokens.
            string[] _arr = str.Split(new string[] { @"+", @"#" }, StringSplitOptions.RemoveEmptyEntries);
            foreach (var h in _arr)
            {
                var _k = GetKeys(h);
                _lstkeys.Add(_k);
            }
            return _lstkeys;
        }
        /// <summary>
        ///获取key
        /// </summary>
        /// <param name="d"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static Keys GetKeys(object d)
        {

            if (string.IsNullOrWhiteSpace((string)d))
            {
                return Keys.None;
            }
            // Matching is case-insensitive and ignores surrounding spaces; one alias token is
            // renamed before lookup.
            d = ((string)d).ToUpper().Trim();
            if ((string)d == "KEY_ALIAS".ToUpper())
            {
                d = "KEY_ALIAS_TARGET";
            }
            Keys r=Keys.None;
            // Linear scan of every Keys value comparing uppercased names; when two members share a
            // value, ToString yields only one name, so the other spelling never matches and gives
            // Keys.None.
            foreach (Keys item in Enum.GetValues(typeof(Keys)))
            {
                var str = ((string)item.ToString()).ToUpper().Trim();
                if (str == (string)d)
                {
                    r = item;
                    break;
                }
            }
            return r;
        }
        /// <summary>
        /// 获取热键代码
        /// </summary>
        /// <param name="_hotKey"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetHotKeyCode(this M_HotKey _hotKey)
        {
            // Joins the two numeric values with '#'; with RealKeyModifier Keys.ShiftKey (16) and
            // Key Keys.A (65) the code is "16#65". A null hotkey is not handled here.
            return (int)_hotKey.RealKeyModifier + "#" + (int)_hotKey.Key;
        }

        /// <summary>
        /// 获取key修饰符
        /// </summary>
        /// <param name="_txt"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static KeyModifiers GetKeyModifiers(this string _txt)
        {
            string txt;
            foreach (int item in Enum.GetValues(typeof(KeyModifiers)))
            {
                txt = Enum.GetName(typeof(KeyModifiers), item).ToUpper();
                // The comparison is ordinal and case-sensitive against uppercased enum names, so
                // the input must already be uppercase or None is returned.
                if (string.Equals(txt, _txt))
                {
                    return (KeyModifiers)item;
                }
            }
            return KeyModifiers.None;
        }
        /// <summary>
        /// 是否是key修饰符
        /// </summary>
        /// <param name="_key"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsKeyModifiers(this Keys _key)
        {
            // Only Control and Shift key codes plus the Control, Shift and Alt modifier flags
            // count; Alt key codes such as Keys.Menu are treated as main keys.
            switch (_key)
            {
                case Keys.LControlKey:
                case Keys.ControlKey:
                case Keys.ShiftKey:
                case Keys.Shift:
                case Keys.RControlKey:
                case Keys.RShiftKey:
                case Keys.Alt:
                case Keys.Control:
                case Keys.LShiftKey:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// 获取key修饰符
        /// </summary>
        /// <param name="_key"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static KeyModifiers GetKeyModifier(this Keys _key)
        {

            // This list must stay in step with IsKeyModifiers: every key accepted there maps here
            // to Control, Shift or Alt, never None.
            if (_key == Keys.LControlKey || _key == Keys.ControlKey || _key == Keys.RControlKey || _key == Keys.Control)
            {
                return KeyModifiers.Control;
            }
            else if (_key == Keys.ShiftKey || _key == Keys.Shift || _key == Keys.RShiftKey || _key == Keys.LShiftKey)
            {
                return KeyModifiers.Shift;
            }
            else if (_key == Keys.Alt)
            {
                return KeyModifiers.Alt;
            }
            else
            {
                return KeyModifiers.None;
            }
        }

        /// <summary>
        /// 将字符串转为颜色
        /// </summary>
        /// <param name="_str">格式：255,255,255</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Color? ToColor(this string _str)
        {
            if (string.IsNullOrWhiteSpace(_str))
            {
                return null;
            }
            // Comma, semicolon and the full-width comma all separate the parts.
            var _arr = _str.Split(new string[] { @",", @";", @"，" }, StringSplitOptions.RemoveEmptyEntries);

            // Exactly three parts are required; "255,255" or "1,2,3,4" return null.
            if (_arr.Length != 3)
            {
                return null;
            }
            var _i = new int[3];
            for (int i = 0; i < _arr.Length; i++)
            {
                // Each part is cast to byte, wrapping out-of-range values and turning text that
                // fails to parse into 0; "300,-1,abc" gives 44, 255, 0.
                _i[i] = (byte)_arr[i].ToIntGlobal();
            }
            // The three-argument FromArgb produces a fully opaque color.
            return Color.FromArgb(_i[0], _i[1], _i[2]);
        }
    }
}

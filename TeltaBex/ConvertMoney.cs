using System;

namespace TeltaBex
{
    public class ConvertMoney
    {
        public string ConvertSum(decimal _money)
        {
            // The amount is formatted with exactly two decimals, so "1234.5" becomes "1234.50".
            // Splitting on '.' then yields the integer text "1234" and the fraction text "50",
            // which are converted separately and joined in that order.
            string temp = _money.ToString("0.00");

            // This check runs before splitting, so the integer part reaching ConvertInt has at
            // most twelve digits. Values above the limit return a looked-up string instead of a
            // conversion.
            if (_money > 999999999999.99M)
            {
                return GetString(218);
            }

            char[] spliter = new char[] { '.' };
            string[] ret = temp.Split(spliter);

            string v = string.Empty;

            // This branch is only reached when the formatted text has no '.' separator; the whole
            // text is then converted as an integer.
            if (ret.Length == 1)
            {
                v += ConvertInt(ret[0]);
                return v;
            }

            v += ConvertInt(ret[0]);

            v += ConvertFlo(ret[1]);

            return v;
        }

        /// <summary>
        /// 转换数字（不包含小数）
        /// </summary>
        private string ConvertInt(string str)
        {
            // Splits the integer digits into groups of four from the right, converts each group
            // with ConvertGroup, and joins them with 万 and 亿 markers. It then collapses unit and
            // zero sequences through Replace calls with looked-up patterns. Example: "12345678"
            // gives piece "1234" and integer "5678".
            string integer = string.Empty;
            string piece = string.Empty;

            string leftStr = string.Empty;

            string s = string.Empty;

            int length = str.Length;

            if (length <= 4)
            {
                s = ConvertGroup(str);
            }
            else if (length <= 8)
            {
                // For five to eight digits, integer holds the lowest four digits and piece holds
                // the remaining one to four leading digits.
                integer = str.Substring(length - 4, 4);
                piece = str.Substring(0, length - 4);

                s = ConvertGroup(integer);
                s = ConvertGroup(piece) + "万" + s;
                s = s.Replace(GetString(272), "零");
            }
            else if (length <= 12)
            {
                // For nine to twelve digits, leftStr holds the leading one to four digits above
                // the 亿 position, and piece holds the middle four.
                integer = str.Substring(length - 4, 4);
                piece = str.Substring(length - 8, 4);
                leftStr = str.Substring(0, length - 8);

                s = ConvertGroup(integer);
                s = ConvertGroup(piece) + "万" + s;
                s = ConvertGroup(leftStr) + "亿" + s;
                s = s.Replace(GetString(292), "亿");
                s = s.Replace(GetString(300), "零");
                s = s.Replace(GetString(272), "零");
                // The same replacement is applied twice, so a pattern that is left joined after
                // the first pass is also replaced.
                s = s.Replace(GetString(272), "零");
            }

            // After grouping, the last two characters are compared against four looked-up
            // patterns. On a match they are replaced by a single unit string.
            length = s.Length;

            // A one-character result, such as a single digit, has no two-character tail to
            // inspect.
            if (length < 2)
            {
                return s;
            }

            string tail = s.Substring(length - 2, 2);

            if (tail == GetString(308))
            {
                s = s.Substring(0, length - 2) + GetString(340);
            }
            else if (tail == GetString(316))
            {
                s = s.Substring(0, length - 2) + GetString(346);
            }
            else if (tail == GetString(324))
            {
                s = s.Substring(0, length - 2) + "万";
            }
            else if (tail == GetString(332))
            {
                s = s.Substring(0, length - 2) + "亿";
            }

            return s;
        }

        /// <summary>
        /// 按位数转换一组（不超过四位）数字
        /// </summary>
        private string ConvertGroup(string str)
        {
            // Dispatches on group length 1 to 4; any other length leaves s empty before the final
            // replacement.
            int length = str.Length;
            string s = "";

            switch (length)
            {
                case 1:
                    s = ConvertChar(str);
                    break;
                case 2:
                    s = Convert2Digit(str);
                    break;
                case 3:
                    s = Convert3Digit(str);
                    break;
                case 4:
                    s = Convert4Digit(str);
                    break;
            }

            // One looked-up replacement is applied to every group result, whatever its length.
            s = s.Replace(GetString(358), GetString(366));

            return s;
        }

        /// <summary>
        /// 转换四位数字
        /// </summary>
        private string Convert4Digit(string str)
        {
            // Each digit is converted and followed by a looked-up unit string for its place, and
            // the ones digit gets no unit. Zero-related sequences are then reduced with repeated
            // Replace calls.
            string first = str.Substring(0, 1);
            string second = str.Substring(1, 1);
            string third = str.Substring(2, 1);
            string fourth = str.Substring(3, 1);

            string s = "";
            s += ConvertChar(first) + GetString(346);
            s += ConvertChar(second) + GetString(340);
            s += ConvertChar(third) + GetString(366);
            s += ConvertChar(fourth);

            s = s.Replace(GetString(372), "零");
            s = s.Replace(GetString(380), "零");
            s = s.Replace(GetString(388), "零");
            s = s.Replace(GetString(272), "零");
            s = s.Replace(GetString(272), "零");
            s = s.Replace(GetString(272), "零");

            // allZero stays true when every digit after the first is '0', as in "3000".
            bool allZero = true;

            if (str.Length > 1)
            {
                string rest = str.Substring(1);

                for (int i = 0; i < rest.Length; i++)
                {
                    if (rest[i] != '0')
                    {
                        allZero = false;
                    }
                }
            }

            // For such a group with a nonzero leading digit, every 零 is removed from the result.
            // "0000" keeps its zeros because str[0] is '0'.
            if (allZero && str[0] != '0')
            {
                s = s.Replace("零", "");
            }

            return s;
        }

        /// <summary>
        /// 转换三位数字
        /// </summary>
        private string Convert3Digit(string str)
        {
            string first = str.Substring(0, 1);
            string second = str.Substring(1, 1);
            string third = str.Substring(2, 1);

            string s = "";
            s += ConvertChar(first) + GetString(340);
            s += ConvertChar(second) + GetString(366);
            s += ConvertChar(third);

            // This is the same trailing-zero check as in Convert4Digit, here over the last two
            // digits, as in "500".
            bool allZero = true;

            if (str.Length > 1)
            {
                string rest = str.Substring(1);

                for (int i = 0; i < rest.Length; i++)
                {
                    if (rest[i] != '0')
                    {
                        allZero = false;
                    }
                }
            }

            s = s.Replace(GetString(380), "零");
            s = s.Replace(GetString(388), "零");
            s = s.Replace(GetString(272), "零");
            s = s.Replace(GetString(272), "零");

            if (allZero && str[0] != '0')
            {
                s = s.Replace("零", "");
            }

            return s;
        }

        /// <summary>
        /// 转换两位数字
        /// </summary>
        public string Convert2Digit(string str)
        {
            // Unlike the other converters, this method is public. It builds the tens digit, a unit
            // string and the ones digit, then reduces zero sequences.
            string s = string.Empty;

            string tens = str.Substring(0, 1);
            string ones = str.Substring(1, 1);

            s += ConvertChar(tens) + GetString(366);
            s += ConvertChar(ones);

            s = s.Replace(GetString(388), "零");
            s = s.Replace(GetString(272), "零");

            return s;
        }

        /// <summary>
        /// 转换浮点部分
        /// </summary>
        private string ConvertFlo(string flo)
        {
            int length = flo.Length;

            // str starts from a looked-up prefix, which is only kept when the fraction has two
            // digits.
            string str = GetString(352);

            // A one-digit fraction returns that digit's character alone, without the prefix.
            if (length == 1)
            {
                str = ConvertChar(flo);
                return str;
            }

            // The first fraction digit is converted before the second and appended in that order.
            // ConvertSum passes two digits whenever the formatted text contains '.'.
            string jiao = flo.Substring(0, 1);
            str += ConvertChar(jiao);

            string fen = flo.Substring(1, 1);
            str += ConvertChar(fen);

            return str;
        }

        /// <summary>
        /// 每一位数字转换为对应的中文
        /// </summary>
        private string ConvertChar(string str)
        {
            // Maps one digit string to its character: "0" gives 零 directly, and nine further cases
            // compare against looked-up strings. An unmatched string returns "".
            string result = "";
            if (str == "0")
                result = "零";
            else if (str == GetString(402))
                result = GetString(456);
            else if (str == GetString(408))
                result = GetString(462);
            else if (str == GetString(414))
                result = GetString(468);
            else if (str == GetString(420))
                result = GetString(474);
            else if (str == GetString(426))
                result = GetString(480);
            else if (str == GetString(432))
                result = GetString(486);
            else if (str == GetString(438))
                result = GetString(492);
            else if (str == GetString(444))
                result = GetString(498);
            else if (str == GetString(450))
                result = GetString(504);

            return result;
        }

        internal static string GetString(int id)
        {
            // Every looked-up string in this class goes through this static helper to
            // ResourceProvider.StringLookup, keyed by an integer id.
            return ResourceProvider.StringLookup.GetString(id);
        }
    }
}

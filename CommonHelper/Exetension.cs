using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using System.Globalization;

namespace CommonHelper
{
    /// <summary>
    /// Holds only static extension methods and no fields, so no call depends on an earlier one.
    /// </summary>
    public static class Exetension
    {
        /// <summary>
        /// 重启一下定时器（并不会改变定时器方法的执行间隔）
        /// </summary>
        /// <param name="timer">定时器</param>
        public static void ReStart(this System.Windows.Forms.Timer timer)
        {
            //如果定时器是运行状态，则先停止，再重新启动
            timer.Stop();
            timer.Start();
        }

        /// <summary>
        /// 字典排序
        /// </summary>
        /// <param name="dcKey"></param>
        /// <returns></returns>
        public static Dictionary<string, string> OrderByNew(this Dictionary<string, string> dcKey)
        {
            // Keys are copied out and sorted with a custom comparer, and then a new dictionary is
            // filled in that order, so the sort order is carried only by insertion order into the
            // new dictionary.
            List<String> lsKey = new List<String>();

            foreach (var item in dcKey)
            {
                lsKey.Add(item.Key);
            }
            // Comparison is by raw char code, not culture: "ab" against "abc" matches two chars
            // and then the shorter one gets -1, and "Z" (90) sorts before "a" (97).
            lsKey.Sort(delegate (string x, string y)
            {
                //逐个字符比较，以最小长度为循环，字符大于返回1，小于返回-1
                //字符都相同时，长度大于返回1，长度小于返回-1
                //长度一致返回0
                try
                {
                    // An empty x is tested before y, so an empty key always comes back as the
                    // smaller one.
                    if (string.IsNullOrEmpty((string)x))
                    {
                        return -1;
                    }
                    else if (string.IsNullOrEmpty((string)y))
                    {
                        return 1;
                    }
                    else if ((string)x == (string)y)
                    {
                        return 0;
                    }
                    else
                    {
                        int i = 0;
                        for (i = 0; i < ((string)x).Length && i < ((string)y).Length; i++)
                        {
                            if (((string)x)[i] > ((string)y)[i])
                            {
                                return 1;
                            }

                            if (((string)x)[i] < ((string)y)[i])
                            {
                                return -1;
                            }
                        }

                        // Equal strings already returned 0 above, so reaching here means every
                        // shared char matched and the lengths differ; the longer string is the
                        // greater one.
                        if (((string)x).Length > ((string)y).Length)
                        {
                            return 1;
                        }
                        else
                        {
                            return -1;
                        }
                    }
                }
                catch { return 0; }
            });

            Dictionary<string, string> resultDc = new Dictionary<string, string>();
            foreach (var item in lsKey)
            {
                // Each key came from dcKey, so the indexer lookup always finds it.
                resultDc.Add(item, dcKey[item]);
            }

            return resultDc;
        }

        /// <summary>
        /// Image转换为Base64字符
        /// </summary>
        /// <param name="bmp">Image</param>
        /// <returns></returns>
        public static string ToBase64String(this Image bmp)
        {
            // Encodes the image as JPEG (lossy), then Base64, and swaps each '+' for '-' while '/'
            // and '=' stay, so a decoder must swap '-' back before Convert.FromBase64String. A
            // null image and a failed save both give "".
            byte[] arr;
            string base64;
            if (bmp == null)
            {
                return "";
            }

            try
            {
                using (MemoryStream ms = new MemoryStream())
                {
                    bmp.Save(ms, ImageFormat.Jpeg);
                    // Save leaves the position at the end of the stream; without the rewind, Read
                    // would copy nothing.
                    ms.Position = 0;
                    arr = new byte[ms.Length];
                    // A MemoryStream hands back all requested bytes in one Read, and the int cast
                    // limits this to images under 2 GB encoded.
                    ms.Read(arr, 0, (int)(ms.Length));
                    base64 = Convert.ToBase64String(arr);
                    base64 = base64.Replace("+", "-");
                    ms.Close();
                }

                return base64;

            }
            catch (Exception)
            {
                return "";
            }
        }

        /// <summary>
        /// 返回布尔类型
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static bool ParseBool(this string str)
        {
            bool resultBool;
            // Boolean.TryParse accepts only "true" or "false" (case-insensitive, surrounding
            // whitespace allowed), so "1" or "yes" yields false, the same as bad input.
            if (string.IsNullOrWhiteSpace(str))
            {
                return false;
            }

            resultBool = false;
            bool bResult = Boolean.TryParse(str, out resultBool);
            if (!bResult)
            {
                return false;
            }

            return resultBool;
        }

        /// <summary>
        /// Gzip-compresses the whole array in memory; the result can be read back with Decompress.
        /// </summary>
        public static byte[] Compress(this byte[] bArray)
        {
            byte[] memOut;
            using (MemoryStream ms = new MemoryStream())
            {
                // leaveOpen is true so that disposing the GZipStream writes the gzip footer
                // without closing ms; ToArray must run only after this inner block ends, or the
                // output would be cut short.
                using (GZipStream zip = new GZipStream(ms, CompressionMode.Compress, true))
                {
                    zip.Write(bArray, 0, bArray.Length);
                }

                memOut = ms.ToArray();
            }

            return memOut;
        }

        /// <summary>
        /// Not an extension method, so it is called as Exetension.Decompress(data). It reads the
        /// gzip stream in 4096-byte chunks until Read returns 0 and collects every byte in
        /// byteList, which is what gets returned.
        /// </summary>
        public static byte[] Decompress(byte[] data)
        {
            try
            {
                List<byte> byteList = new List<byte>();
                using (MemoryStream ms = new MemoryStream(data))
                {
                    using (GZipStream zip = new GZipStream(ms, CompressionMode.Decompress, true))
                    {
                        int i = 0;
                        byte[] arr = new byte[4096];   
                        using (MemoryStream output = new MemoryStream())
                        {
                            // Read returns 0 only at the end of the decompressed data, and each
                            // chunk copies just its first i bytes, so a short last chunk adds no
                            // stale bytes from the buffer.
                            while ((i = zip.Read(arr, 0, arr.Length)) > 0)
                            {
                                output.Write(arr, 0, i);

                                for (int index = 0; index < i; index++)
                                {
                                    byteList.Add(arr[index]);
                                }
                            }
                        }
                    }
                }

                // Bad gzip headers, cut-off data or a null array all end in the catch, so callers
                // get null rather than an exception.
                return byteList.ToArray();
            }
            catch (Exception)
            {

            }

            return null;
        }

        /// <summary>
        /// 转换 整型，如果转换失败，就返回默认值
        /// </summary>
        /// <param name="str"></param>
        /// <param name="default"></param>
        /// <returns></returns>
        public static int ToInt(this string str, int _default = 0)
        {
            // Int32.TryParse uses the current culture and allows a sign and surrounding
            // whitespace; "12.5", "abc" and out-of-range "3000000000" all return _default.
            int result = 0;
            if (string.IsNullOrWhiteSpace(str))
            {
                result = _default;
            }
            else
            {
                bool bResult = Int32.TryParse(str, out result);
                if (!bResult)
                {
                    result = _default;
                }
            }

            return result;
        }

        /// <summary>
        /// 转换 整型，如果转换失败，就返回默认值
        /// </summary>
        /// <param name="str"></param>
        /// <param name="default"></param>
        /// <returns></returns>
        public static short ToShort(this string str, short _default = 0)
        {
            // Same rules as ToInt but with the Int16 range, so "40000" falls back to _default.
            short result = 0;
            if (string.IsNullOrWhiteSpace(str))
            {
                result = _default;
            }
            else
            {
                bool bResult = Int16.TryParse(str, out result);
                if (!bResult)
                {
                    result = _default;
                }
            }

            return result;
        }

        /// <summary>
        /// 把Object反转成int类型，默认值 intDefault（0）
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static int ObjectToInt(this Object obj, int _default = 0)
        {
            if (obj == null)
            {
                return _default;
            }

            // Works on the ToString text, so a boxed double 3.7 becomes "3.7", which fails integer
            // parsing and returns _default rather than 3.
            return ToInt(obj.ToString(), _default);
        }

        /// <summary>
        /// 把Object反转成long类型，默认值
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static long ObjectToLong(this Object obj)
        {
            // Has no default parameter: null, DBNull (whose ToString is empty) and text that is
            // not a whole number all give 0.
            long longResult = 0;
            if (obj == null)
            {
                return 0;
            }
            else
            {
                bool bResult = Int64.TryParse(obj.ToString(), out longResult);
                if (!bResult)
                {
                    longResult = 0;
                    return longResult;
                }
            }

            return longResult;
        }

        /// <summary>
        /// 复制DataTable 只有结构没有数据
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static DataTable CopyDataTable(this DataTable dt)
        {
            // Copies only column names; Columns.Add(name) creates string columns, so data types,
            // keys, constraints and the table name are not carried over, and no rows are copied.
            DataTable resultDt = new DataTable();
            foreach (DataColumn dc in dt.Columns)
            {
                resultDt.Columns.Add(dc.ColumnName);
            }

            return resultDt;
        }

        /// <summary>
        /// 复制DataTable 包括结构和数据
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static DataTable CopyDataTableAll(this DataTable dt)
        {
            DataTable resultDt = new DataTable();
            foreach (DataColumn dc in dt.Columns)
            {
                resultDt.Columns.Add(dc.ColumnName);
            }

            foreach (DataRow dr in dt.Rows)
            {
                // The new table has the same number of columns, so each ItemArray fits, but the
                // values are stored in string-typed columns.
                resultDt.Rows.Add(dr.ItemArray);
            }

            return resultDt;
        }

        /// <summary>
        /// 把字符转到Decimal类型，如果转换失败，则返回默认值0
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static Decimal ToDecimal(this Object obj)
        {
            // Parsing goes through ToString and the current culture; a boxed 2.50m becomes "2.50"
            // and parses back to 2.50, while null or bad text gives 0.
            if (obj == null)
            {
                return new decimal(0);
            }

            Decimal resultDecimal;
            bool result;
            string strDecimal = obj.ToString();
            resultDecimal = new decimal(0);
            result = Decimal.TryParse(strDecimal, out resultDecimal);

            if (!result)
            {
                resultDecimal = new decimal(0);
            }

            return resultDecimal;
        }

        /// <summary>
        /// 把之前转换成字符，然后转换成Decimal类型，如果转失败，则返回默认值
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="default"></param>
        /// <returns></returns>
        public static Decimal ToDecimal(this Object obj, Decimal _default)
        {
            // A call with one argument binds to the overload above; this one returns the given
            // _default for null or unparseable values.
            Decimal resultDecimal;
            if (obj == null)
            {
                return _default;
            }

            if (!Decimal.TryParse(obj.ToString(), out resultDecimal))
            {
                resultDecimal = _default;
            }

            return resultDecimal;
        }

        /// <summary>
        /// 转换DateTime类型，如果转换失败，则返回默认值DateTime.MinValue
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static DateTime ToDateTime(this Object obj)
        {
            // Null and unparseable values both end up as DateTime.MinValue.
            DateTime resultDateTime;
            if (obj == null)
            {
                return DateTime.MinValue;
            }

            string strDateTime = obj.ToStringNew();
            // TryParse sets the out value to default(DateTime), which equals DateTime.MinValue,
            // when it fails, so its return value is not needed here.
            DateTime.TryParse(strDateTime, out resultDateTime);
            return resultDateTime;
        }

        /// <summary>
        /// 把一个值转换double类型
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="double"></param>
        /// <returns></returns>
        public static double ToDouble(this Object obj, double _default = Double.MinValue)
        {
            // The default fallback is Double.MinValue, not 0, so callers without their own default
            // must check for that value; "abc" returns Double.MinValue.
            double resultDouble;
            if (obj == null)
            {
                return _default;
            }

            string strDouble = obj.ToStringNew();
            if (!double.TryParse(strDouble, out resultDouble))
            {
                resultDouble = _default;
            }

            return resultDouble;
        }

        /// <summary>
        /// 把一个值转换bool类型
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="double"></param>
        /// <returns></returns>
        public static bool ToBool(this string str)
        {
            // ParseBool is an extension method that handles null, so a null str returns false here
            // without throwing.
            return str.ParseBool();
        }

        /// <summary>
        /// 把一个值转换UInt类型
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="double"></param>
        /// <returns></returns>
        public static uint ToUint(this string str)
        {
            uint resultInt;

            // Negative text such as "-1" fails UInt32 parsing and returns 0, the same as empty or
            // bad input.
            if (string.IsNullOrWhiteSpace(str))
            {
                resultInt = 0;
            }
            else
            {
                bool bResult = UInt32.TryParse(str, out resultInt);
                if (!bResult)
                {
                    resultInt = 0;
                }
            }

            return resultInt;
        }

        /// <summary>
        /// 用二进制序列化克隆(需要克隆类添加特性[Serializable])
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static T CopyClone<T>(this T obj)
        {
            // Makes a deep copy by serializing the whole object graph into memory and reading it
            // back; every type in the graph must be [Serializable], or Serialize throws and the
            // exception reaches the caller.
            try
            {
                //序列化
                BinaryFormatter binaryFormatter = new BinaryFormatter(null, new StreamingContext(StreamingContextStates.Clone));
                using (MemoryStream memStream = new MemoryStream())
                {
                    binaryFormatter.Serialize(memStream, obj);
                    // Serialize leaves the stream at its end, so it is rewound before Deserialize
                    // reads from the start.
                    memStream.Position = 0;
                    var result = binaryFormatter.Deserialize(memStream);
                    memStream.Close();
                    return (T)result;
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 把对象的值调用ToString方法，转换成字符串类类型
        /// 如果对象是NULL的，则返回“”
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static string ToStringNew(this Object obj)
        {
            // Null-safe ToString that many of the converters here use, so null becomes "" instead
            // of throwing.
            if (obj == null)
            {
                return "";
            }

            return obj.ToString();
        }

        /// <summary>
        /// 把一个字符串转换成长整形，离散化
        /// </summary>
        /// <param name="str"></param>
        /// <param name="format"></param>
        /// <returns></returns>
        public static long ToLong(this string str, int format)
        {
            long result = 0;
            try
            {
                // fromBase must be 2, 8, 10 or 16: "ff" with 16 gives 255 and "1010" with 2 gives
                // 10; any other base or bad text throws and is turned into 0.
                result = Convert.ToInt64(str, format);
            }
            catch (Exception)
            {
                result = 0;
            }

            return result;
        }

        /// <summary>
        /// 字符转时间类型
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static DateTime ToDateTime(this string str)
        {
            // A call such as str.ToDateTime() with no arguments binds here rather than to the
            // overload with an optional format, because C# prefers the candidate without omitted
            // optional parameters.
            DateTime dtResult;
            bool bResult;
            if (string.IsNullOrWhiteSpace(str))
            {
                dtResult = DateTime.MinValue;
            }
            else
            {
                // Plain TryParse follows the current culture's date patterns.
                bResult = DateTime.TryParse(str, out dtResult);
                if (!bResult)
                {
                    dtResult = DateTime.MinValue;
                }
            }

            return dtResult;
        }

        /// <summary>
        /// 把图片转换成Byte[]
        /// </summary>
        /// <param name="image"></param>
        /// <returns></returns>
        public static Byte[] ImageToBytes(this Image image)
        {
            // Always encodes as BMP whatever the source format was, so the bytes are uncompressed;
            // the finally block closes the stream even if Save throws.
            MemoryStream ms;
            ImageFormat imageFormat;
            imageFormat = image.RawFormat;
            ms = new MemoryStream();
            try
            {
                image.Save(ms, ImageFormat.Bmp);
                ms.Position = 0L;
                Byte[] buffer = new Byte[ms.Length];
                ms.Read(buffer, 0, Convert.ToInt32(ms.Length));
                ms.Flush();
                return buffer;
            }
            finally
            {
                ms.Close();
            }
        }

        /// <summary>
        /// 把字节数据转换成图片
        /// </summary>
        /// <param name="buffer"></param>
        /// <returns></returns>
        public static Image BytesToImage(this Byte[] buffer)
        {
            // Buffers of three bytes or fewer are turned away with null before any decoding.
            MemoryStream ms;
            Bitmap bitmap;
            Bitmap outBmp;
            Graphics g;
            if (buffer == null)
            {
                return null;
            }
            else if (buffer.Length <= 3)
            {
                return null;
            }

            ms = new MemoryStream(buffer, true);
            try
            {
                ms.Write(buffer, 0, buffer.Length);
                bitmap = new Bitmap(ms);
                // The decoded bitmap is redrawn onto a new 16-bit RGB555 bitmap, so the returned
                // image has 5 bits per color channel and no alpha.
                outBmp = new Bitmap(bitmap.Width, bitmap.Height, System.Drawing.Imaging.PixelFormat.Format16bppRgb555);
                g = Graphics.FromImage(outBmp);
                g.DrawImage(bitmap, 0, 0);
                return outBmp;
            }
            finally
            {
                ms.Close();
            }

        }

        /// <summary>
        /// 把时间转换为日期格式字符串
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static string ToDateFormat(this DateTime dt)
        {
            // "-" is a literal in a custom format string, so the separators do not depend on
            // culture.
            return dt.ToString("yyyy-MM-dd");
        }

        public static string ToDateTimeFormat(this DateTime dt)
        {
            // In a custom format ':' stands for the culture's time separator, so the output can
            // differ from ':' under some cultures.
            return dt.ToString("yyyy-MM-dd HH:mm:ss");
        }

        /// <summary>
        /// 得到开始时间
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static DateTime GetStartTime(this DateTime dt)
        {
            // Keeps the date and sets the time to midnight; the result's Kind is Unspecified.
            return new DateTime(dt.Year,dt.Month,dt.Day, 0, 0, 0);
        }

        /// <summary>
        /// 得到结束时间
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static DateTime GetEndTime(this DateTime dt)
        {
            // Milliseconds are zero, so times later within the final second of the day compare
            // greater than this value.
            return new DateTime(dt.Year, dt.Month, dt.Day, 23, 59, 59);
        }

        /// <summary>
        /// 把字符串按照一定的格式转换成DateTime类型
        /// </summary>
        /// <param name="str"></param>
        /// <param name="format"></param>
        /// <returns></returns>
        public static DateTime ToDateTime(this string str, string format = null)
        {
            DateTime resultDate;
            bool bResult;
            // The zh-CN culture is used only for the exact-format branch; without a format the
            // current culture applies.
            CultureInfo culture = new CultureInfo("zh-CN");
            if (string.IsNullOrWhiteSpace(format))
            {
                bResult = false;
                resultDate = DateTime.MinValue;
                bResult = DateTime.TryParse(str, out resultDate);
                if (!bResult)
                {
                    return DateTime.MinValue;
                }
            }
            else
            {
                resultDate = DateTime.MinValue;
                // DateTimeStyles.None allows no surrounding whitespace, and the input must match
                // the pattern in full; with "yyyyMMdd" it must be exactly eight digits in that
                // order.
                bResult = DateTime.TryParseExact(str, format, culture, DateTimeStyles.None, out resultDate);
                if (!bResult)
                {
                    return DateTime.MinValue;
                }
            }

            return resultDate;
        }

        /// <summary>
        /// 检测一个字符是否为合法的IP
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static bool CheckIPValidate(this string str)
        {
            string[] ips;
            if (string.IsNullOrWhiteSpace(str))
            {
                return false;
            }

            // Empty entries are kept, so "1..2.3.4" counts as five parts and fails.
            ips = str.Split(new string[] { "." },StringSplitOptions.None);
            if (ips.Length != 4)
            {
                return false;
            }

            // The first octet must be 1..255, the others 0..255. Non-numeric or empty parts
            // become -1 through ToInt, so "a.1.1.1" and "1.a.1.1" both fail.
            if (ToInt(ips[0]) <= 0 || ToInt(ips[0]) > 255)
            {
                return false;
            }

            if (ToInt(ips[1], -1) < 0 || ToInt(ips[1], -1) > 255)
            {
                return false;
            }

            if (ToInt(ips[2], -1) < 0 || ToInt(ips[2], -1) > 255)
            {
                return false;
            }

            if (ToInt(ips[3], -1) < 0 || ToInt(ips[3], -1) > 255)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 把DataRow[]装换为DataTable
        /// </summary>
        /// <param name="rows"></param>
        /// <returns></returns>
        public static DataTable ToDataTable(this DataRow[] rows)
        {
            DataTable dt;
            // Null or empty input gives null, not an empty table, so callers must check for null
            // before use.
            if (rows == null || rows.Length == 0)
            {
                return null;
            }

            // Clone copies the source table's schema (column types and constraints) but no rows;
            // ImportRow then copies each row's values into it.
            dt = (DataTable)rows[0].Table.Clone();
            foreach (var row in rows)
            {
                dt.ImportRow(row);
            }

            return dt;
        }

        /// <summary>
        /// 取得时间所对应的时间戳
        /// </summary>
        /// <param name="_dateTime"></param>
        /// <returns></returns>
        public static long GetDateSpanMillSec(this DateTime _dateTime)
        {
            // The epoch at midnight is converted to local time once, and the subtraction compares
            // raw ticks, so _dateTime is read as a local time: in a UTC+8 zone the epoch becomes
            // 08:00 local, and 08:00:01 local on that day gives 1000.
            DateTime dt = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
            return (long)(_dateTime - dt).TotalMilliseconds;
        }

        /// <summary>
        /// 时间戳所对应的时间
        /// </summary>
        /// <param name="_Milliseconds"></param>
        /// <returns></returns>
        public static DateTime GetDateTimeFromMill(this long _Milliseconds)
        {
            // Reverse of GetDateSpanMillSec: the same local epoch plus the milliseconds, so 1000
            // gives one second after that local epoch.
            DateTime dt = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
            DateTime dtLocal = dt.AddMilliseconds(_Milliseconds);
            return dtLocal;
        }

        /// <summary>
        /// 把Bitmap转换为Icon
        /// </summary>
        /// <param name="_map"></param>
        /// <returns></returns>
        public static Icon BitMapToIcon(this Bitmap _map)
        {
            if (_map == null)
            {
                return null;
            }

            // GetHicon makes a native icon handle that Icon.FromHandle does not own, so disposing
            // the Icon does not release it; that needs the native DestroyIcon call.
            IntPtr handle = _map.GetHicon();
            return Icon.FromHandle(handle);
        }

        public static string KeyToString(this Keys _key)
        {
            // Formatting is done entirely by KeysHelp.KeyToString; this only makes it callable on
            // a Keys value.
            string result = KeysHelp.KeyToString(_key);
            return result;
        }

        /// <summary>
        /// 清空
        /// </summary>
        public static void ClearConcurrentQueue<T>(this ConcurrentQueue<T> list)
        {
            // Dequeues until the queue reports empty, so items other threads add during the loop
            // are removed too, and the loop keeps going as long as they keep adding.
            while (!list.IsEmpty)
            {
                T item;
                list.TryDequeue(out item);
            }
        }

        /// <summary>
        /// 去指定值
        /// </summary>
        /// <param name="list"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        public static T GetConcurrentIndex<T>(this ConcurrentQueue<T> list, int index)
        {
            // Index 0 is the head; an index at or past Count, or a negative one that never matches
            // row, returns default(T).
            if (index >= list.Count)
            {
                return default(T);
            }

            int row = 0;
            // ConcurrentQueue enumerates a snapshot, so items added or removed by other threads
            // while this walks are not seen.
            foreach (T data in list)
            {
                if (row == index)
                {
                    return data;
                }

                row++;
            }

            return default(T);
        }

        /// <summary>
        /// 去指定值
        /// </summary>
        /// <param name="list"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        public static void TryDequeueNew<T>(this ConcurrentQueue<T> list, T _item)
        {
            // Each item is taken off the head once and all but the first one equal to _item are
            // put back, so the others keep their order.
            bool removed = false;
            // The starting Count bounds the loop, so re-enqueued items are not visited again; for
            // [A, B, A] and item A, the loop leaves [B, A].
            for (int count = list.Count; count > 0; count--)
            {
                T head;
                bool result = list.TryDequeue(out head);
                if (!result)
                {
                    break;
                }

                if (removed || !EqualityComparer<T>.Default.Equals(head, _item))
                {
                    // Other threads can enqueue or dequeue while this loop runs, so their items
                    // may end up between the ones put back.
                    list.Enqueue(head);
                }
                else
                {
                    removed = true;
                }
            }
        }

        /// <summary>
        /// 去指定值
        /// </summary>
        /// <param name="list"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        public static void TryDequeueNew<T>(this ConcurrentQueue<T> list, int _index)
        {
            // The item at _index is looked up, and the first item equal to it is taken out.
            T item = list.GetConcurrentIndex<T>(_index);
            // With duplicates the first equal item goes, even when _index points at a later copy:
            // for [5, 7, 5] and index 2, the result is [7, 5].
            list.TryDequeueNew(item);
        }

        /// <summary>
        /// 转换为BYTE类型,没有进行任何校验
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static byte ToByte(this Object obj, bool isHexNumber = true)
        {
            // Hex parsing is the default: "10" gives 16 and "FF" gives 255, while "0x10" fails
            // because AllowHexSpecifier takes no prefix. In decimal mode "255" gives 255 and "256"
            // overflows; every failure returns 0.
            string strTemp;
            bool isHex;
            byte byteResult;
            if (obj == null)
            {
                return 0;
            }

            strTemp = obj.ToString();
            isHex = false;
            if (string.IsNullOrWhiteSpace(strTemp))
            {
                return 0;
            }

            if (isHexNumber)
            {
                isHex = byte.TryParse(strTemp, System.Globalization.NumberStyles.AllowHexSpecifier, null, out byteResult);
            }
            else
            {
                isHex = byte.TryParse(strTemp, out byteResult);
            }

            if (isHex)
            {
                return byteResult;
            }

            byteResult = 0;
            return byteResult;
        }

        /// <summary>
        /// 把字符串转换Byte[]
        /// </summary>
        /// <param name="strTxt"></param>
        /// <returns></returns>
        public static List<byte> BytesToString(this string strTxt, bool isHexNumber = true)
        {
            List<byte> resultByte;
            string[] strTemp;
            // Splits on commas and spaces and drops empty pieces, so "0A, ff,1" gives [10, 255,
            // 1]; a bad token such as "ZZ" adds a 0 instead of being skipped, so the list keeps
            // one entry per token.
            strTemp = strTxt.Trim().Split(new string[2] { ",", " " },StringSplitOptions.RemoveEmptyEntries);
            resultByte = new List<byte>();
            foreach(string item in strTemp)
            {
                if (string.IsNullOrWhiteSpace(item))
                {
                    continue;
                }

                byte result = item.ToByte(isHexNumber);
                resultByte.Add(result);
            }
            
            return resultByte;
        }

        /// <summary>
        /// 把字符串转换Byte[]
        /// </summary>
        /// <param name="strTxt"></param>
        /// <returns></returns>
        public static List<byte> StringToBytes(this string strTxt, bool isHexNumber = true)
        {
            List<byte> resultByte;
            string[] strTemp;
            // Same steps as BytesToString: one byte per comma- or space-separated token, with 0
            // for tokens that fail to parse.
            strTemp = strTxt.Trim().Split(new string[2] { ",", " " }, StringSplitOptions.RemoveEmptyEntries);
            resultByte = new List<byte>();
            foreach (string item in strTemp)
            {
                if (string.IsNullOrWhiteSpace(item))
                {
                    continue;
                }

                byte result = item.ToByte(isHexNumber);
                resultByte.Add(result);
            }

            return resultByte;
        }

        /// <summary>
        /// 把数组中的每一个值转换为十六进制，字符串存储
        /// </summary>
        /// <param name="bsArray"></param>
        /// <returns></returns>
        public static string ByteToString(this byte[] bsArray)
        {
            string resultStr;
            byte[] tempArray;
            resultStr = "";
            tempArray = bsArray;
            // Each byte becomes two uppercase hex digits separated by single spaces: {10, 255}
            // gives "0A FF", and an empty array gives "", so the default hex mode of StringToBytes
            // reads the text back.
            foreach (byte item in tempArray)
            {
                // The result is only blank before the first byte is added, so this test tells
                // whether a leading space is needed.
                if (string.IsNullOrWhiteSpace(resultStr))
                {
                    resultStr = item.ToString("X2");
                }
                else
                {
                    resultStr = resultStr + " " + item.ToString("X2");
                }
            }

            return resultStr;
        }

        /// <summary>
        /// 判断一个字符是否相同
        /// </summary>
        /// <param name="cArray"></param>
        /// <param name="target"></param>
        /// <param name="firstIndex"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public static bool IsCharAll(this char[] cArray, char target, int firstIndex, int count)
        {
            // The range must leave at least one element after it: with a 5-element array and count
            // 3, firstIndex 1 passes and indexes 1 to 3 are checked. A count of 0 always returns
            // true.
            if (firstIndex + count + 1 > cArray.Length)
            {
                return false;
            }

            List<char> charList = new List<char>();
            for (int i = firstIndex; i < firstIndex + count; i++)
            {
                charList.Add(cArray[i]);
            }

            bool result = true;
            foreach (char item in charList)
            {
                if (item != target)
                {
                    result = false;
                    break;
                }
            }

            return result;
        }

        /// <summary>
        /// 结构体转字节数组
        /// </summary>
        /// <param name="structObj">要转换的结构体</param>
        /// <returns>转换后的byte数组</returns>
        public static byte[] StructToBytes(this object structObj)
        {
            //得到结构体的大小
            int size = Marshal.SizeOf(structObj);
            //创建byte数组
            byte[] bytes = new byte[size];
            //分配结构体大小的内存空间
            IntPtr structPtr = Marshal.AllocHGlobal(size);
            try
            {
                //将结构体拷到分配好的内存空间
                Marshal.StructureToPtr(structObj, structPtr, false);
                //从内存空间拷到byte数组
                Marshal.Copy(structPtr, bytes, 0, size);
            }
            finally
            {
                //释放内存空间
                Marshal.FreeHGlobal(structPtr);
            }
            return bytes;
        }

        /// <summary>
        /// 字节数组转结构体
        /// </summary>
        /// <param name="bytes">byte数组</param>
        /// <param name="strcutType">结构体类型</param>
        /// <returns>转换后的结构体</returns>
        public static object BytesToStruct(this byte[] bytes, Type strcutType)
        {
            //得到结构体的大小
            int size = Marshal.SizeOf(strcutType);
            //分配结构体大小的内存空间
            IntPtr structPtr = Marshal.AllocHGlobal(size);

            //将byte数组拷到分配好的内存空间
            try
            {
                // Copies exactly size bytes: a shorter array makes Marshal.Copy throw, and extra
                // bytes are ignored. The caller casts the boxed result to the struct type.
                Marshal.Copy(bytes, 0, structPtr, size);
                //将内存空间转换为目标结构体
                return Marshal.PtrToStructure(structPtr, strcutType);
            }
            finally
            {
                //释放内存空间
                Marshal.FreeHGlobal(structPtr);
            }
        }

        /// <summary>
        /// 把颜色转换为字符串
        /// </summary>
        /// <param name="_color"></param>
        /// <returns></returns>
        public static string ColorToString(this Color? _color)
        {
            // Alpha is dropped, so Color.FromArgb(128, 10, 20, 30) gives "10,20,30", and ToColor
            // turns that back into an opaque color.
            if (!_color.HasValue)
            {
                return "";
            }

            Color color = _color.Value;
            return $"{color.R},{color.G},{color.B}";
        }

        /// <summary>
        /// 把字符串转换为颜色
        /// </summary>
        /// <param name="_str"></param>
        /// <returns></returns>
        public static Color? ToColor(this string _str)
        {
            if (string.IsNullOrWhiteSpace(_str))
            {
                return null;
            }

            // ASCII commas, full-width commas and spaces all separate parts, and there must be
            // exactly three non-empty parts.
            string[] arryColor = _str.Split(new string[] { ",", "，", " " }, StringSplitOptions.RemoveEmptyEntries);
            if (arryColor.Length != 3)
            {
                return null;
            }

            int[] colorArry = new int[3];
            for (int i = 0; i < arryColor.Length; i++)
            {
                // The byte cast wraps out-of-range values in the default unchecked context ("256"
                // gives 0, "300" gives 44, "-1" gives 255), and bad text gives 0, so FromArgb
                // always gets 0 to 255.
                colorArry[i] = (byte)arryColor[i].ToInt();
            }

            // The three-argument FromArgb makes an opaque color with alpha 255.
            Color color = Color.FromArgb(colorArry[0], colorArry[1], colorArry[2]);
            return color;
        }
    }
}

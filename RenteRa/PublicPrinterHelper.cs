/*
 * Formats a byte array as text by appending each byte as "0x" plus two uppercase hex digits, with
 * no separator between bytes.
 */
using LogFileHelper;
using Gma.QrCodeNet.Encoding;

namespace RenteRa
{
   public class PublicPrinterHelper
    {
        /// <summary>
        /// 获取字节数组的十六进制字符串
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        static public string GetHexString(byte[] list)
        {
            string hex = "";
            byte temp;
            foreach (var b in list)
            {

                temp = b;
                // This is true only for the first byte, and both branches give the same text, e.g.
                // {0x1A, 0xFF} gives "0x1A0xFF"; an empty array gives an empty string.
                if (string.IsNullOrWhiteSpace(hex))
                {
                    hex = "0x" + temp.ToString("X2");
                }
                else
                {
                    hex = hex + "0x" + temp.ToString("X2");
                }
            }
            return hex;
        }
    }
}

using System.Collections.Generic;
using System.Text;

namespace CommonHelper
{
    /// <summary>
    /// 小票打印机的二维码、条形码字节
    /// </summary>
    public static class BarCodes
    {
        /// <summary>
        /// 二维码：以字符块画出，每行前空 left 个空格
        /// </summary>
        public static byte[] GetQrCode(string content, int left)
        {
            return PublicHelper.qrcode2(content, left);
        }

        /// <summary>
        /// CODE128 条形码（ESC/POS：GS h 高度点数，GS w 模块宽度，GS k 打印）
        /// </summary>
        public static byte[] GetBarCode(string content, int height, int width)
        {
            byte[] data = Encoding.ASCII.GetBytes("{B" + content);
            List<byte> bytes = new List<byte> { 0x1D, 0x68, (byte)height, 0x1D, 0x77, (byte)width, 0x1D, 0x6B, 73, (byte)data.Length };
            bytes.AddRange(data);
            return bytes.ToArray();
        }
    }
}

/*
 * Turns marked-up print text into the byte stream sent to a printer. GetByte searches only for the
 * "[f:d:" and "[f:!]" markers. It cuts the string into leading text, a section rendered by
 * CommonHelper.BarCodes.GetQrCode, a section rendered by GetBarCode, and trailing text, then joins
 * their bytes in that order. Every other bracketed tag stays in the text and is encoded with the
 * caller's Encoding. GetTestPrinterContent supplies a sample string in this format.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace RenteRa
{
    public class PrinterContent
    {
        /// <summary>
        /// Builds the same fixed sample on every get; it contains several "[f:d:" and "[f:!]"
        /// markers, so GetByte produces both code sections from it.
        /// </summary>
        public static string GetTestPrinterContent
        {
            get
            {
                return "[c:L][s:B][n:1]网络打印机测试打印(二维码、条形码、文本、横线、竖线、换行等功能)                        [c:R][n:2][s:X]SN20151105235959T56286773[c:!];[c:L]                                                    [sp:5][s:A]称重方式： 数据采集器                                                        [c:R][n:2][s:X]SN20151105235959I56286773[c:!];[c:L]                                                    [sp:5][s:B]取货码：   [e:05]77288877                                                     [s:X]SN20151105235959G56286773[c:!];[c:L]                                                    [sp:5][s:B]取货码：   [s:C][f:d:1,y:2,w:12,x:1,h:10]77288877                                  [f:!];                                                      [s:A]快件名称：唯美面膜卡西欧   [f:d:2,y:2,w:12,x:1,h:10]服饰男鞋                     [f:!];[n:2]                        快件大小：商品[n:0]                                            [c:C][n:1][s:A]此单如有破损或有其它异常情况，敬请拨打[c:C][s:D] 010-12345678[c:!];[c:L][sp:5][n:1]承运 EMS大学生村[s:A]   包装号码：\n[sp:3][s:C][h:4]唯美服饰公司 收                                            [h:5][sp:0][s:C][f:q:11,c:1,cc:0,v:0,z:0]online101010000069595                        [c:L][sp:5][n:1]寄方：                                   [sp:3][n:1]寄方电话:[n:0]                                 [sp:5][n:1]寄件地址:                                                        [n:0]                                                        [gl:真*非标件—销毁;单价2000*1票*2件=4000元]                             [gw:1kg    RMB:4000(元);签收后中断传递]                                    [n:0][n:0]                                \n                                                        \n[o:010-123]456676999900是的范德萨范电话:010-888888                              [n:0]收：                                       [c:L][sp:20]快递类型:法定文件   [sp:20]递送方式：上门收取                                       [c:L][sp:5]快件名称：水泥            询价类型：议价                                [c:L][sp:5]物品类型：文件            出库渠道：淘宝新橙光                            [c:L][sp:5]客户备注：淘宝订单号:此包裹快件内物品为水泥，可能                            存在毁损、灭失\n等风险，如客户未进行保价              [c:!](表面已严重进水受潮板结等生鲜水果类 感谢使用乐橙、如有咨询，敬请拨打电话 400-180-4567 或登陆 people.cn) 包裹号码： 11000323423 此包裹快件为文件，如有破损严【】重之情况，自愿放弃索赔权利！（承运方系线下代理）[f:d:1,y:2,w:12,x:1,h:10]77288877                                [f:!]\n[sp:5][s:C][f:n:type:EAN128,height:2,moduleWidth:1,hri:true]12345678                   "+ "  \n";
            }
        }

        public static byte[] GetByte(string _content,Encoding _Encode)
        {
            // Section bounds use the first and last occurrence of each marker, so anything between
            // inner markers ends up inside the code section.
            int QR_Code_Start = _content.IndexOf("[f:d:");
            int QR_Code_End = _content.LastIndexOf("[f:d:");
            int Bar_Code_Start = _content.IndexOf("[f:!]");
            int Bar_Code_End = _content.LastIndexOf("[f:!]");
            string left = "";
            string QR_Code_content = "";
            string Bar_Code_Content = "";
            string right = "";
            List<byte> _print = new List<byte>();
            if (QR_Code_Start >= 0)//处理2维码
            {
                left = _content.Substring(0, QR_Code_Start);
                // The first 15 characters from the marker are skipped. With a single "[f:d:",
                // start equals end, the length clamps to 0 and the section is empty. Markers at 10
                // and 40 give text from index 25, length 15.
                QR_Code_content = _content.Substring(Math.Min(QR_Code_Start + 15, _content.Length), Math.Max(0, QR_Code_End - QR_Code_Start - 15));
                if (Bar_Code_Start >= 0)
                {
                    // The same rule applies with a 16-character skip. "[f:!]" at 50 and 80 gives
                    // text from 66, length 14, and trailing text starts at 96, clamped to the
                    // string's length.
                    Bar_Code_Content = _content.Substring(Math.Min(Bar_Code_Start + 16, _content.Length), Math.Max(0, Bar_Code_End - Bar_Code_Start - 16));
                    right = _content.Substring(Math.Min(Bar_Code_End + 16, _content.Length));
                }
                else
                {
                    Bar_Code_Content = null;
                    // Without a bar code section, trailing text starts 15 characters past the last
                    // "[f:d:" marker.
                    right = _content.Substring(QR_Code_End + 15);
                }
            }
            else
            {
                QR_Code_content = null;
                if (Bar_Code_Start >= 0)
                {
                    left = _content.Substring(0, Bar_Code_Start);
                    Bar_Code_Content = _content.Substring(Math.Min(Bar_Code_Start + 16, _content.Length), Math.Max(0, Bar_Code_End - Bar_Code_Start - 16));
                    right = _content.Substring(Math.Min(Bar_Code_End + 16, _content.Length));
                }
                else
                {
                    // With neither marker present, the whole input is encoded as plain text.
                    left = _content;
                    right = null;
                    Bar_Code_Content = null;
                }
            }
            // Null or whitespace-only pieces add no bytes. Regex.Unescape first turns escape
            // sequences written as text, such as a backslash followed by n, into the characters
            // they denote.
            if (!string.IsNullOrWhiteSpace(left))
            {
                _print.AddRange(_Encode.GetBytes(Regex.Unescape(left)));
            }
            //添加二维码的内容
            if (!string.IsNullOrWhiteSpace(QR_Code_content))
            {
                // Output order is fixed: text before the markers, QR bytes, bar code bytes, then
                // trailing text.
                _print.AddRange(CommonHelper.BarCodes.GetQrCode(QR_Code_content, 25));
            }
            if (!string.IsNullOrWhiteSpace(Bar_Code_Content))
            {
                _print.AddRange(CommonHelper.BarCodes.GetBarCode(Bar_Code_Content, 40, 10));
            }
            if (!string.IsNullOrWhiteSpace(right))
            {
                _print.AddRange(_Encode.GetBytes(Regex.Unescape(right)));
            }
            return _print.ToArray();
        }
    }
}

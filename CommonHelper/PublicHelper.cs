/*
 * Static helpers for a Windows Forms program: keeping a point inside the combined area of all
 * screens, turning text into QR codes and Code 128 barcodes (as a byte stream of paired rows or as
 * bitmaps), making random alphanumeric strings, and merging one ConfigXml settings file into
 * another. The methods share no state and can be called in any order; each builds its own encoders
 * and documents per call. Only CompareXml catches exceptions, logging them and returning false,
 * while the others let encoder or argument errors reach the caller.
 */
using GlobalParams;
using Gma.QrCodeNet.Encoding;
using LogFileHelper;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using ZXing.Common;
using ZXing.QrCode;

namespace CommonHelper
{
    /// <summary>
    /// PublicMethod
    /// </summary>
    public class PublicHelper
    {
        #region 
        /// <summary>
        /// Builds a bounding box from every screen's working area, then resets each axis of the
        /// point to 0 on its own when it falls outside that box. The box starts at (0,0)-(0,0), so
        /// its left and top are never above 0. Example: screens of 1920x1040 at (0,0) and (1920,0)
        /// give X 0..3840 and Y 0..1040, so (4000, 500) becomes (0, 500). Point is a struct, so the
        /// caller's value is untouched and only the returned point is adjusted.
        /// </summary>
        public static Point GetScreenPoint(Point _point)
        {
            int ScreenX = 0;
            int ScreenY = 0;
            int WightScreenX = 0;
            int WightScreenY = 0;
            Screen[] screens = Screen.AllScreens;
            foreach (Screen scr in screens)
            {
                int CurX = scr.WorkingArea.X;
                int CurY = scr.WorkingArea.Y;
                // CurHight holds the working-area width and CurWight its height; they feed the
                // right and bottom edges below.
                int CurHight = scr.WorkingArea.Width;
                int CurWight = scr.WorkingArea.Height;
                if (CurX < ScreenX)
                {
                    ScreenX = CurX;
                }
                if (CurX + CurHight > WightScreenX)
                {
                    WightScreenX = CurX + CurHight;
                }
                if (CurY < ScreenY)
                {
                    ScreenY = CurY;
                }
                if (CurY + CurWight > WightScreenY)
                {
                    WightScreenY = CurY + CurWight;
                }
            }
            // The checks use > and <, so a coordinate exactly on the right or bottom edge, such as
            // X equal to WightScreenX, is kept.
            if (_point.X > WightScreenX)
            {
                _point.X = 0;
            }
            if (_point.Y > WightScreenY)
            {
                _point.Y = 0;
            }
            if (_point.X < ScreenX)
            {
                _point.X = 0;
            }
            if (_point.Y < ScreenY)
            {
                _point.Y = 0;
            }
            return _point;
        }
        #endregion
        #region QRCODE
        /// <summary>
        /// Encodes the text at error correction level L and folds two matrix rows into one output
        /// line. Each column becomes 219 when both modules are dark, 223 when only the upper one
        /// is, 220 when only the lower one is, and an ASCII space when neither is. Each line starts
        /// with left spaces and ends with CR LF. QR matrices are square with odd sides, so the last
        /// band holds a single row.
        /// </summary>
        public static byte[] qrcode2(string text, int left = 1)
        {
            List<byte> bytelist;
            QrEncoder encoder;
            QrCode qrcode;

            int i1;
            int i2;
            int i3;
            bytelist = new List<byte>();

            encoder = new QrEncoder(ErrorCorrectionLevel.L);
            qrcode = encoder.Encode(text);

            // Steps two rows at a time. Example: a 21-module matrix gives i2 = 0, 2, ..., 20,
            // which is 11 lines of left + 21 + 2 bytes each, the last one drawn from row 20 alone.
            for (i2 = 0; i2 < qrcode.Matrix.Width; i2+=2)
            {
                for (i1 = 0; i1 < left; i1++)
                {
                    bytelist.Add(32);
                }
                for (i3 = 0; i3 < qrcode.Matrix.Width; i3++)
                {
                    // True only on the final band of an odd-sized matrix, where i2 + 1 would run
                    // past the edge; the lone row maps dark to 223 and light to a space.
                    if (qrcode.Matrix.Width <= i2 + 1)
                    {
                        if (qrcode.Matrix[i3, i2])
                            bytelist.Add(223);
                        else
                            bytelist.Add(32);
                        continue;
                    }

                    if (qrcode.Matrix[i3, i2] == true && qrcode.Matrix[i3, i2 + 1] == true)
                    {
                        bytelist.Add(219);
                        continue;
                    }
                    if (qrcode.Matrix[i3, i2] == true && qrcode.Matrix[i3, i2 + 1] == false)
                    {
                        bytelist.Add(223);
                        continue;
                    }
                    if (qrcode.Matrix[i3, i2] == false && qrcode.Matrix[i3, i2 + 1] == true)
                    {
                        bytelist.Add(220);
                        continue;
                    }
                    if (qrcode.Matrix[i3, i2] == false && qrcode.Matrix[i3, i2 + 1] == false)
                    {
                        bytelist.Add(32);
                        continue;
                    }

                }
                bytelist.Add(13);
                bytelist.Add(10);
            }
            return bytelist.ToArray();
        }
        #endregion

        #region
        /// <summary>
        /// Draws a Code 128 barcode through ZXing at the given pixel size; PureBarcode leaves out
        /// the human-readable text under the bars. Encoding errors from ZXing reach the caller
        /// uncaught.
        /// </summary>
        public static Bitmap CreateBarCode(int width, int height, string code)
        {
            ZXing.Common.EncodingOptions opitons = new ZXing.Common.EncodingOptions();
            opitons.PureBarcode = true;
            opitons.Width = width;
            opitons.Height = height;
            ZXing.BarcodeWriter barcodeWriter = new ZXing.BarcodeWriter();
            barcodeWriter.Options = opitons;
            barcodeWriter.Format = ZXing.BarcodeFormat.CODE_128;
            return barcodeWriter.Write(code);
        }

        /// <summary>
        /// Draws one pixel per QR module with no quiet zone, so the bitmap's side equals the matrix
        /// side, 21 pixels for the smallest code, and any scaling is left to the caller. Light
        /// modules are never painted and keep the new bitmap's initial pixels. SetResolution
        /// changes only the stored DPI, not the pixel count.
        /// </summary>
        public static Bitmap CreateQRCode(string code)
        {
            Bitmap bmp;
            Graphics g;
            int x;
            int y;

            QrEncoder encoder = new QrEncoder(ErrorCorrectionLevel.L);
            QrCode qrcode = new QrCode();
            qrcode = encoder.Encode(code);

            bmp = new Bitmap(qrcode.Matrix.Width, qrcode.Matrix.Height);
            bmp.SetResolution(160, 160);

            g = Graphics.FromImage(bmp);
            g.CompositingQuality = CompositingQuality.HighQuality;
            g.SmoothingMode = SmoothingMode.HighQuality;
            g.InterpolationMode = InterpolationMode.HighQualityBicubic;
            g.PixelOffsetMode = PixelOffsetMode.HighQuality;
            // x runs over Height and y over Width; this works because the QR matrix is square.
            for (x = 0; x < qrcode.Matrix.Height; x++)
            {
                for (y = 0; y < qrcode.Matrix.Width; y++)
                {
                    //检测图像各块是否为黑块
                    if (qrcode.Matrix.InternalArray[x, y])
                    {
                        //绘制黑色色块
                        g.FillRectangle(new SolidBrush(Color.Black), x, y, 1, 1);
                    }
                }
            }
            return bmp;
        }

        /// <summary>
        /// Builds a sized QR bitmap with ZXing: text is encoded as UTF-8 without an ECI marker, and
        /// margin is the quiet zone measured in modules. Unlike the one-argument overload, the
        /// image is scaled to width by height.
        /// </summary>
        public static Bitmap CreateQRCode(int width, int height, string code, int margin = 1)
        {
            QrCodeEncodingOptions opitons = new QrCodeEncodingOptions();
            opitons.DisableECI = true;
            opitons.CharacterSet = "UTF-8";
            opitons.Width = width;
            opitons.Height = height;
            opitons.Margin = margin;
            ZXing.BarcodeWriter barcodeWriter = new ZXing.BarcodeWriter();
            barcodeWriter.Options = opitons;
            barcodeWriter.Format = ZXing.BarcodeFormat.QR_CODE;
            return barcodeWriter.Write(code);
        }
        #endregion


        #region
        /// <summary>
        /// Picks lengthCount characters at random, with repeats, from a 62-character alphabet of
        /// a-z, A-Z and 0-9. The loop adds exactly lengthCount characters, so PadLeft changes
        /// nothing for positive lengths. A length of 0 gives an empty string, and a negative value
        /// makes PadLeft throw ArgumentOutOfRangeException.
        /// </summary>
        public static string GetRandomChar(int lengthCount)
        {
            char start;
            char end;
            List<char> charLists;
            int i;
            int start2;
            int end2;
            string str;
            Random rnd;
            int length;
            int CurCount;

            start = 'a';
            end = 'z';
            charLists = new List<char>();
            // Each loop walks a char range through an int counter and casts back, so the list ends
            // as 26 lowercase letters, 26 uppercase letters and 10 digits.
            for (i = start; i <= end; i++)
            {
                charLists.Add((char)i);
            }
            start = 'A';
            end = 'Z';
            for (start2 = start; start2 <= end; start2++)
            {
                charLists.Add((char)start2);
            }
            start = '0';
            end = '9';
            for (end2 = start; end2 <= end; end2++)
            {
                charLists.Add((char)end2);
            }
            str = "";
            rnd = new Random();
            length = lengthCount;
            // The pre-decrement runs the body exactly lengthCount times: for 3, length goes 2, 1,
            // 0 and the loop stops at -1.
            while (--length >= 0)
            {
                CurCount = rnd.Next(0, charLists.Count);
                str += charLists[CurCount];
            }
            str = str.PadLeft(lengthCount, '0');
            return str;
        }
        #endregion

        #region
        /// <summary>
        /// Merges the settings under the ConfigXml root of _tarPath into the file at _orgPath and
        /// saves the result back to _orgPath. Same-named elements take the target's text and
        /// attributes, missing ones are created, and elements found only in _orgPath are kept.
        /// Returns true also when no merge happens (a copy or a missing source), and false after
        /// logging any exception.
        /// </summary>
        public static bool CompareXml(string _orgPath, string _tarPath)
        {
            bool result;
            string tarPath;
            FileInfo fi;
            String fileFormat;
            XmlDocument destDoc;
            XmlDocument orgDoc;
            XmlNode destNode;
            XmlNode orgNode;
            string tagName;
            XmlElement destElem;
            XmlElement tempElem;
            string attr;
            XmlElement attrElem;
            XmlElement e;
            string nodename;
            XmlElement elem;
            string attrValue;
            try
            {
                tarPath = _tarPath;
                // fileFormat first holds the target's directory; it is later reused as an
                // attribute name and then as a third-level tag name.
                fi = new FileInfo(tarPath);
                fileFormat = fi.Directory.FullName;
                if (!Directory.Exists(fileFormat))
                {
                    Directory.CreateDirectory(fileFormat);
                }
                // With no target yet, the source becomes the target by copy and no merge runs.
                if (File.Exists(_tarPath) == false && File.Exists(_orgPath) == true)
                {
                    File.Copy(_orgPath, _tarPath, true);
                    result = true;
                    return result;
                }
                if (File.Exists(_orgPath) == false)
                {
                    result = true;
                    return result;
                }
                // destDoc is loaded from _orgPath and orgDoc from _tarPath, so values flow from
                // the target file into the source file.
                destDoc = new XmlDocument();
                destDoc.Load(_orgPath);
                orgDoc = new XmlDocument();
                orgDoc.Load(_tarPath);
                destNode = destDoc.SelectSingleNode("ConfigXml");
                orgNode = orgDoc.SelectSingleNode("ConfigXml");
                // If _tarPath has no ConfigXml root, orgNode is null and this line throws, so the
                // catch logs the error and returns false. Lookups use SelectSingleNode, so
                // repeated sibling names all map onto the first matching element in destDoc, and
                // each one overwrites the one before.
                foreach (XmlNode element in orgNode.ChildNodes)
                {
                    tagName = element.Name;
                    destElem = (XmlElement)destDoc.SelectSingleNode("ConfigXml" + "/" + tagName);
                    if (destElem == null)
                    {
                        tempElem = destDoc.CreateElement(tagName);
                        destElem = tempElem;
                        tempElem.InnerText = element.InnerText;
                        destNode.AppendChild(tempElem);
                    }
                    // An element with no children, or whose first child is text, is copied
                    // as one leaf: text plus attributes.
                    if (element.HasChildNodes == false || element.ChildNodes[0].Name == "#text")
                    {
                        // Setting InnerText replaces any child elements destElem had with plain
                        // text; attributes are only added or overwritten, never removed.
                        destElem.InnerText = element.InnerText;
                        foreach (XmlAttribute element2 in element.Attributes)
                        {
                            fileFormat = element2.Name;
                            destElem.SetAttribute(fileFormat, element2.Value);
                        }
                    }
                    else
                    {
                        // Clears the existing text before matching child elements by name; an
                        // element that already holds child elements keeps them.
                        if (!(destElem.FirstChild is XmlElement))
                        {
                            destElem.InnerText = "";
                        }
                        foreach (XmlNode element3 in element.ChildNodes)
                        {
                            attr = element3.Name;
                            // The path repeats the same tag chain, so the match always falls under
                            // the first ConfigXml/tagName element even when several exist.
                            attrElem = (XmlElement)destDoc.SelectSingleNode("ConfigXml" + "/" + tagName + "/" + attr);
                            if (attrElem == null)
                            {
                                tempElem = destDoc.CreateElement(attr);
                                attrElem = tempElem;
                                tempElem.InnerText = element3.InnerText;
                                destElem.AppendChild(tempElem);
                            }
                            if (element3.HasChildNodes == false || element3.ChildNodes[0].Name == "#text")
                            {
                                attrElem.InnerText = element3.InnerText;
                                foreach (XmlAttribute element4 in element3.Attributes)
                                {
                                    attrElem.SetAttribute(element4.Name, element4.Value);
                                }
                            }
                            else
                            {
                                if (!(attrElem.FirstChild is XmlElement))
                                {
                                    attrElem.InnerText = "";
                                }
                                // Third level is the deepest handled: each child's whole
                                // InnerText, including text from any deeper elements, is written
                                // as plain text into e.
                                foreach (XmlNode element5 in element3.ChildNodes)
                                {
                                    fileFormat = element5.Name;
                                    e = (XmlElement)destDoc.SelectSingleNode("ConfigXml" + "/" + tagName + "/" + attr + "/" + fileFormat);
                                    if (e == null)
                                    {
                                        elem = destDoc.CreateElement(fileFormat);
                                        e = elem;
                                        attrElem.AppendChild(elem);
                                    }
                                    e.InnerText = element5.InnerText;
                                    foreach (XmlAttribute element6 in element5.Attributes)
                                    {
                                        nodename = element6.Name;
                                        attrValue = element6.Value;
                                        e.SetAttribute(nodename, attrValue);
                                    }
                                }
                            }
                        }
                    }
                }
                // Saves over _orgPath only after every element is merged, so an exception earlier
                // leaves the file on disk unchanged.
                destDoc.Save(_orgPath);
                result = true;
            }
            catch (Exception ex)
            {
                // Logs with an empty message and the exception, then reports failure through the
                // return value.
                LoggerManagerHelp.AddFatal("", ex);
                result = false;
            }
            return result;
        }
        #endregion
    }
}

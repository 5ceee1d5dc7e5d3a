using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace CommonHelper
{
    /// <summary>
    /// class GdiHelper.
    /// </summary>
    public static partial class GdiHelper
    {
        /// <summary>
        /// Raster operation that inverts the destination with the selected brush.
        /// </summary>
        private const uint PATINVERT = 0x005A0049;

        /// <summary>
        /// Initializes static members of the <see cref="GdiHelper" /> class.
        /// </summary>
        static GdiHelper()
        {
            // Starting at false means the first DrawRegion call inverts the whole region with
            // nothing excluded.
            highlightBrush = IntPtr.Zero;
            highlightErase = false;
        }

		#region Property

        /// <summary>
        /// Gets the highlight brush.
        /// </summary>
        /// <value>The highlight brush.</value>
        public static IntPtr HighlightBrush
        {
            get
            {
                // The brush is created on first use and then kept for the rest of the process. The
                // code never deletes it.
                if (highlightBrush == IntPtr.Zero)
                {
                    highlightBrush = CreateHighlightBrush();
                }
                return highlightBrush;
            }
        }

        /// <summary>
        /// Gets the dashed pen.
        /// </summary>
        /// <value>The dashed pen.</value>
        public static Pen DashedPen
        {
            get
            {
                // The pen is created on first use and the same instance is shared by every caller.
                if (dashedPen == null)
                {
                    Pen pen = new Pen(Color.DarkGray);
                    pen.DashStyle = DashStyle.Dot;
                    dashedPen = pen;
                }
                return dashedPen;
            }
        }

        /// <summary>
        /// Gets the bold font.
        /// </summary>
        /// <value>The bold font.</value>
        public static Font BoldFont
        {
            get
            {
                if (boldFont == null)
                {
                    boldFont = new Font("UNREADABLE_FONT_NAME", 8.25f, FontStyle.Bold, GraphicsUnit.Point);
                }
                return boldFont;
            }
        }

        /// <summary>
        /// Gets the under line font.
        /// </summary>
        /// <value>The under line font.</value>
        public static Font UnderlineFont
        {
            get
            {
                if (underlineFont == null)
                {
                    underlineFont = new Font("UNREADABLE_FONT_NAME", 8.25f, FontStyle.Underline, GraphicsUnit.Point);
                }
                return underlineFont;
            }
        }

        /// <summary>
        /// Gets the center format.
        /// </summary>
        /// <value>The center format.</value>
        public static StringFormat CenterFormat
        {
            get
            {
                if (centerFormat == null)
                {
                    // Text does not wrap. It is centred only vertically and stays left-aligned
                    // horizontally.
                    StringFormat format = new StringFormat(StringFormatFlags.NoWrap);
                    format.Alignment = StringAlignment.Near;
                    format.LineAlignment = StringAlignment.Center;
                    centerFormat = format;
                }
                return centerFormat;
            }
        }
        #endregion

        #region Method

		#region CreateRectangleRegion

        /// <summary>
        /// Creates the rectangle region.
        /// </summary>
        /// <param name="rect">The outer rectangle.</param>
        /// <param name="thickness">The frame thickness.</param>
        /// <returns>The rectangle Region object.</returns>
        public static Region CreateRectangleRegion(Rectangle rect, int thickness)
        {
            Region region = new Region(rect);
            // A frame is cut only when the inner rectangle keeps a positive size. Otherwise the
            // full rectangle is returned filled. For example, 100x50 with thickness 5 gives an
            // inner 90x40 offset by 5, and the Xor leaves a 5-pixel ring.
            if (thickness > 0 && rect.Width > 2 * thickness && rect.Height > 2 * thickness)
            {
                rect.X += thickness;
                rect.Y += thickness;
                rect.Width -= 2 * thickness;
                rect.Height -= 2 * thickness;
                region.Xor(rect);
            }
            return region;
        }
		#endregion

		#region DrawRegion

        /// <summary>
        /// Draws the region.
        /// </summary>
        /// <param name="rct">The rectangle.</param>
        /// <param name="handle">The handle.</param>
        public static void DrawRegion(Rectangle rct, IntPtr handle)
        {
            DrawRegion(CreateRectangleRegion(rct, 3), handle);
        }

        /// <summary>
        /// Inverts the region.
        /// </summary>
        /// <param name="region">The region.</param>
        /// <param name="handle">The handle.</param>
        public static void DrawRegion(Region region, IntPtr handle)
        {
            if (region == null)
            {
                return;
            }

            // Each call flips this flag, so calls alternate between two modes. On the second,
            // fourth and later calls the window's own screen rectangle is cut out of the region
            // before inverting. Exclude changes the caller's Region object in place.
            highlightErase = !highlightErase;
            if (highlightErase)
            {
                WinAPI.RECT windowRect = new WinAPI.RECT();
                WinAPI.GetWindowRect(handle, out windowRect);
                Rectangle rect = new Rectangle(windowRect.Left, windowRect.Top, windowRect.Width, windowRect.Height);
                region.Exclude(rect);
            }

            // This is the DC for the whole screen, so the region is read in screen coordinates,
            // not window coordinates.
            IntPtr hdc = WinAPI.GetDC(IntPtr.Zero);
            // The clip region limits the inversion to the region's exact shape, such as a hollow
            // frame, and not just its bounding box.
            IntPtr hrgn;
            using (Graphics graphics = Graphics.FromHdc(hdc))
            {
                hrgn = region.GetHrgn(graphics);
            }
            WinAPI.SelectClipRgn(hdc, hrgn);
            region.ReleaseHrgn(hrgn);
            WinAPI.RECT clipBox = new WinAPI.RECT();
            WinAPI.GetClipBox(hdc, ref clipBox);
            IntPtr oldBrush = WinAPI.SelectObject(hdc, HighlightBrush);
            // This covers only the clip box, and the clip keeps it inside the region. PATINVERT
            // flips pixels, so inverting the same area twice restores the original image.
            WinAPI.PatBlt(hdc, clipBox.Left, clipBox.Top, clipBox.Right - clipBox.Left, clipBox.Bottom - clipBox.Top, PATINVERT);
            // Put the brush and clip back before releasing the screen DC, because the same DC is
            // shared with other drawing.
            WinAPI.SelectObject(hdc, oldBrush);
            WinAPI.SelectClipRgn(hdc, IntPtr.Zero);
            WinAPI.ReleaseDC(IntPtr.Zero, hdc);
        }
		#endregion
		#endregion

		#region Field

        /// <summary>
        /// The highlight
        /// </summary>
        private static IntPtr highlightBrush;
        /// <summary>
        /// The dashed pen
        /// </summary>
        private static Pen dashedPen;
        /// <summary>
        /// The bold font
        /// </summary>
        private static Font boldFont;
        /// <summary>
        /// The under line font
        /// </summary>
        private static Font underlineFont;
        /// <summary>
        /// The center format
        /// </summary>
        private static StringFormat centerFormat;
        /// <summary>
        /// The highlight erase
        /// </summary>
        private static bool highlightErase;
        #endregion
    }
}

/*
 * Draws a skinned track bar on top of TrackBarBase in one of three looks chosen by BarStyle:
 * bitmap images for the track and thumb, a white track with a zigzag under a
 * base-colour-to-transparent gradient, or a gradient across saturation levels of the base colour.
 * BaseColor and HSL hold the same colour in two forms, and setting either one recomputes the
 * other, rebuilds the saturation blend and repaints. OnPaint first has the base class compute the
 * track and thumb rectangles, then picks the thumb alpha from the scroll state, draws the track,
 * and draws the thumb over it. Many steps go through small static helpers that take object
 * arguments and cast them to the WinForms or GDI+ type they expect.
 */
namespace CCWin.SkinControl
{
    using System;
    using System.Windows.Forms;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Drawing;
    using System.Drawing.Text;
    using System.Drawing.Drawing2D;
    using CCWin;
    using CCWin.Imaging;
    using CCWin.SkinClass;
    using System.Collections.Generic;
    [System.Drawing.ToolboxBitmap(typeof(TrackBar))]
    public partial class SkinTrackBar : TrackBarBase
    {
        /// <summary>
        /// The same colour as m_baseColor, in HSL form; the BaseColor and HSL setters keep the two
        /// fields in step.
        /// </summary>
        private HSL m_hsl;
        /// <summary>
        /// Three-stop saturation gradient read by DrawSaturationTrack; it is created and filled
        /// only by UpdateColorBlend, and only while BarStyle is Saturation.
        /// </summary>
        private ColorBlend m_start;
        /// <summary>
        /// Translucent near-white used for the inner outline of the saturation track; assigned once
        /// in the static constructor.
        /// </summary>
        private static readonly Color BorderColor;
        private Color m_baseColor = Color.Red;
        
        /// <summary>
        /// Thumb image, drawn only in the Img style; a null image means no thumb is drawn in that
        /// style.
        /// </summary>
        private Image m_bar;
        private Image m_track;
        private HSLTrackBarStyle m_barStyle;
        /// <summary>
        /// Nine-slice margins for the Track image, passed to ImageDrawRect.DrawRect; the default is
        /// 5 on every side.
        /// </summary>
        private Rectangle BackBounds = new Rectangle(5, 5, 5, 5);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public SkinTrackBar()
        {
            // Only the HSL copy is derived here; m_start is not built until a BaseColor, HSL or
            // BarStyle setter calls UpdateColorBlend while the style is Saturation.
            this.m_hsl = (HSL) ConvertToHsl(this.m_baseColor);
        }
        [Description("非图片绘制时SkinTrackBar色调。"), DefaultValue(typeof(Color), "Red"), Category("Skin")]
        public Color BaseColor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.m_baseColor;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Color equality also compares the known-colour name, so Color.Red and an
                // ARGB-built red count as different and still run the update.
                if (IsColorDifferent(this.m_baseColor, value))
                {
                    this.m_baseColor = value;
                    this.m_hsl = (HSL) ConvertToHsl(this.m_baseColor);
                    this.UpdateColorBlend();
                    // Refresh repaints at once rather than queueing a paint as Invalidate does, so
                    // the new colour shows immediately.
                    RefreshControl(this);
                }
            }
        }
        [Description("滑块"), Category("Skin")]
        public Image Bar
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.m_bar;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Images are compared by reference: assigning the same Image object again does
                // nothing, while any other object, even an identical picture, invalidates.
                if (this.m_bar != value)
                {
                    this.m_bar = value;
                    InvalidateControl(this);
                }
            }
        }
        [Category("Skin"), Description("滑块条")]
        public Image Track
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.m_track;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (this.m_track != value)
                {
                    this.m_track = value;
                    InvalidateControl(this);
                }
            }
        }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public HSL HSL
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.m_hsl;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Compared by reference, so assigning back the same HSL object, even after
                // changing its fields, is ignored and nothing is recomputed.
                if ((object) this.m_hsl != (object) value)
                {
                    this.m_hsl = value;
                    // BaseColor is rebuilt from the new HSL so that painting, which reads
                    // m_baseColor, picks up the change.
                    this.m_baseColor = ConvertHslToColor(this.m_hsl);
                    this.UpdateColorBlend();
                    RefreshControl(this);
                }
            }
        }
        [Description("指示在 SkinTrackBar 上的哪些位置上显示刻度。"), Category("外观"), DefaultValue(typeof(TickStyle), "2")]
        public override TickStyle TickStyle
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return base.TickStyle;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Storage and behaviour stay in the base class; only the designer attributes
                // differ from the base property.
                base.TickStyle = value;
            }
        }
        [Category("Skin"), Description("滑块的绘画模式。"), DefaultValue(typeof(HSLTrackBarStyle), "0")]
        public HSLTrackBarStyle BarStyle
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.m_barStyle;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (this.m_barStyle != value)
                {
                    this.m_barStyle = value;
                    // Switching to Saturation builds or refreshes m_start; switching to another
                    // style leaves any existing blend untouched.
                    this.UpdateColorBlend();
                    InvalidateControl(this);
                }
            }
        }
        [Category("Skin"), Description("滑块条九宫绘画区域"), DefaultValue(typeof(Rectangle), "5,5,5,5")]
        public Rectangle BackRectangle
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.BackBounds;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Only a different rectangle is stored, but the control is invalidated on every
                // set, even when the value is unchanged.
                if (IsRectangleDifferent(this.BackBounds, value))
                {
                    this.BackBounds = value;
                }
                InvalidateControl(this);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnPaint(PaintEventArgs e)
        {
            bool horizontal;
            Color color;
            Color color2;
            // All drawing below goes to the paint event's Graphics; nothing is drawn to an
            // off-screen buffer here.
            Graphics graphics = (Graphics) GetPaintGraphics(e);
            SetTextRenderingHint(graphics, TextRenderingHint.ClearTypeGridFit);
            horizontal = this.Orientation == Orientation.Horizontal;
            // Must run before the style switch, because the drawing below reads _tackRect and
            // _scrollRect.
            CalculateTrackRect(this);
            // Thumb fill alpha by state: 160 when pressed, 200 when hovered, 180 otherwise; for
            // example, a red BaseColor while hovered gives ARGB(200, 255, 0, 0).
            switch (this.ScrollState)
            {
                case ControlState.Pressed:
                    color = WithAlpha(160, this.m_baseColor);
                    break;

                case ControlState.Hover:
                    color = WithAlpha(200, this.m_baseColor);
                    break;

                default:
                    color = WithAlpha(180, this.m_baseColor);
                    break;
            }
            // The white start of the thumb gradient uses the same alpha as the coloured end, so
            // both ends fade together per state.
            switch (this.ScrollState)
            {
                case ControlState.Pressed:
                    color2 = CreateColor(160, 0xff, 0xff, 0xff);
                    break;

                case ControlState.Hover:
                    color2 = CreateColor(200, 0xff, 0xff, 0xff);
                    break;

                default:
                    color2 = CreateColor(180, 0xff, 0xff, 0xff);
                    break;
            }
            // Angle 90 runs the thumb gradient top to bottom on a horizontal bar; angle 0 runs it
            // left to right on a vertical one.
            float angle = 0f;
            if (horizontal)
            {
                angle = 90f;
            }
            // The wrapper is disposed in the finally block, so it is released even if a draw call
            // throws.
            SmoothingModeGraphics g = new SmoothingModeGraphics(graphics);
            try
            {
                // A BarStyle value other than these three draws no track, and the thumb is still
                // drawn below.
                switch (this.m_barStyle)
                {
                    case HSLTrackBarStyle.Img:
                        this.DrawTrackImage(graphics, this._tackRect, horizontal);
                        break;

                    case HSLTrackBarStyle.Opacity:
                        this.DrawOpacityTrack(graphics, this._tackRect, horizontal);
                        break;

                    case HSLTrackBarStyle.Saturation:
                        this.DrawSaturationTrack(graphics, this._tackRect, horizontal);
                        break;
                }
                // The thumb is drawn after the track so that it sits on top of it.
                if (this.m_barStyle == HSLTrackBarStyle.Img)
                {
                    this.DrawBarImage(graphics, this._scrollRect, this.Orientation, GetTickStyle(this));
                }
                else
                {
                    this.DrawThumb(graphics, this._scrollRect, color, color2, this.m_baseColor, angle, this.Orientation, GetTickStyle(this));
                }
            }
            finally
            {
                if (g != null)
                {
                    DisposeObject(g);
                }
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DrawBarImage(Graphics g, Rectangle rect, Orientation orientation, TickStyle tickStyle)
        {
            // A null Bar draws nothing, so the Img style shows no thumb until an image is set.
            if (this.Bar != null)
            {
                // RotateFlip changes an image in place, so a clone is rotated and then disposed,
                // which leaves Bar itself unrotated for the next paint.
                Image clone = (Image) CloneImage(this.Bar);
                if (orientation != Orientation.Horizontal)
                {
                    // Vertical bars turn 90° when the ticks are on the left and 270° otherwise;
                    // horizontal bars turn 180° when the ticks are on top and are not turned
                    // otherwise.
                    RotateFlipImage(clone, (tickStyle == TickStyle.TopLeft) ? RotateFlipType.Rotate90FlipNone : RotateFlipType.Rotate270FlipNone);
                }
                else
                {
                    RotateFlipImage(clone, (tickStyle == TickStyle.TopLeft) ? RotateFlipType.Rotate180FlipNone : RotateFlipType.RotateNoneFlipNone);
                }
                DrawImageOnGraphics(g, clone, rect);
                DisposeObject(clone);
            }
        }

        /// <summary>
        /// 绘制滑块：指向刻度一侧的箭头形，从 color2 渐变到 color，边框为 borderColor
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DrawThumb(Graphics g, Rectangle rect, Color color, Color color2, Color borderColor, float angle, Orientation orientation, TickStyle tickStyle)
        {
            // TickStyle.None matches no case below, so the direction stays None.
            ThumbArrowDirection direction = ThumbArrowDirection.None;
            switch (tickStyle)
            {
                case TickStyle.TopLeft:
                    direction = (orientation == Orientation.Horizontal) ? ThumbArrowDirection.Up : ThumbArrowDirection.Left;
                    break;

                case TickStyle.BottomRight:
                    direction = (orientation == Orientation.Horizontal) ? ThumbArrowDirection.Down : ThumbArrowDirection.Right;
                    break;

                case TickStyle.Both:
                    direction = (orientation == Orientation.Horizontal) ? ThumbArrowDirection.UpDown : ThumbArrowDirection.LeftRight;
                    break;
            }
            GraphicsPath path = (GraphicsPath) CreateThumbPath(rect, direction);
            try
            {
                LinearGradientBrush brush = new LinearGradientBrush(rect, color2, color, angle);
                try
                {
                    Blend blend = new Blend();
                    // Positions 0, 0.5 and 1 with factors 0, 0.6 and 1 put the midpoint 60% of the
                    // way from color2 toward color, so the fill leans toward the end colour.
                    SetBlendPositions(blend, new float[] { 0f, 0.5f, 1f });
                    SetBlendFactors(blend, new float[] { 0f, 0.6f, 1f });
                    SetBrushBlend(brush, blend);
                    FillGraphicsPath(g, brush, path);
                }
                finally
                {
                    DisposeObject(brush);
                }
                // The outline uses borderColor as given; OnPaint passes the base colour at full
                // alpha, so the edge is stronger than the translucent fill.
                Pen pen = new Pen(borderColor);
                try
                {
                    DrawGraphicsPath(g, pen, path);
                }
                finally
                {
                    DisposeObject(pen);
                }
            }
            finally
            {
                DisposeObject(path);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DrawTrackImage(Graphics g, Rectangle rect, bool horizontal)
        {
            if (this.Track != null)
            {
                Image image = (Image) CloneImage(this.Track);
                // A horizontal bar draws the Track image unrotated, and a vertical one turns a
                // clone by 270°, leaving Track itself unchanged.
                if (this.Orientation == Orientation.Vertical)
                {
                    RotateFlipImage(image, RotateFlipType.Rotate270FlipNone);
                }
                // BackRectangle gives the nine-slice margins, and the image is treated as frame 1
                // of 1 total.
                DrawNineSlice(g, (Bitmap) image, rect, this.BackRectangle, 1, 1);
                DisposeObject(image);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DrawSaturationTrack(Graphics g, Rectangle rect, bool horizontal)
        {
            // Angle 0 runs the saturation gradient along a horizontal track; angle 90 runs it down
            // a vertical one.
            float angle = 90f;
            if (horizontal)
            {
                angle = 0f;
            }
            GraphicsPath path = (GraphicsPath) CreateRoundedPath(rect, 6, RoundStyle.All, true);
            try
            {
                // The two Empty end colours are replaced by InterpolationColors from m_start,
                // which supplies the three stops.
                LinearGradientBrush brush = new LinearGradientBrush(rect, Color.Empty, Color.Empty, angle);
                try
                {
                    SetInterpolationColors(brush, this.m_start);
                    FillGraphicsPath(g, brush, path);
                }
                finally
                {
                    if (brush != null)
                    {
                        DisposeObject(brush);
                    }
                }
                Pen pen = new Pen(this.m_baseColor);
                try
                {
                    DrawGraphicsPath(g, pen, path);
                }
                finally
                {
                    if (pen != null)
                    {
                        DisposeObject(pen);
                    }
                }
            }
            finally
            {
                if (path != null)
                {
                    DisposeObject(path);
                }
            }
            // rect is a copy of the caller's value, so shrinking it by one pixel on each side
            // affects only the inner outline drawn next.
            rect.Inflate(-1, -1);
            GraphicsPath innerPath = (GraphicsPath) CreateRoundedPath(rect, 6, RoundStyle.All, true);
            try
            {
                Pen borderPen = new Pen(BorderColor);
                try
                {
                    DrawGraphicsPath(g, borderPen, innerPath);
                }
                finally
                {
                    if (borderPen != null)
                    {
                        DisposeObject(borderPen);
                    }
                }
            }
            finally
            {
                if (innerPath != null)
                {
                    DisposeObject(innerPath);
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DrawOpacityTrack(Graphics g, Rectangle rect, bool horizontal)
        {
            // Angle 0 runs the gradient left to right on a horizontal track; a vertical track uses
            // 270°.
            float angle = 270f;
            if (horizontal)
            {
                angle = 0f;
            }
            GraphicsPath path = (GraphicsPath) CreateRoundedPath(rect, 6, RoundStyle.All, true);
            try
            {
                // White background first, so the zigzag and the partly transparent gradient drawn
                // later have something to show against.
                FillGraphicsPath(g, GetWhiteBrush(), path);
                Pen pen = new Pen(this.m_baseColor);
                try
                {
                    DrawGraphicsPath(g, pen, path);
                }
                finally
                {
                    if (pen != null)
                    {
                        DisposeObject(pen);
                    }
                }
            }
            finally
            {
                if (path != null)
                {
                    DisposeObject(path);
                }
            }
            // The zigzag and gradient are drawn one pixel inside the outline so they do not cover
            // it.
            rect.Inflate(-1, -1);
            // A step of 3 pixels spaces the zigzag corners; the silver line shows through where
            // the gradient above fades out.
            List<Point> points = this.GetZigzagPoints(rect, 3, horizontal);
            DrawPolyline(g, GetSilverPen(), ListToArray(points));
            GraphicsPath innerPath = (GraphicsPath) CreateRoundedPath(rect, 6, RoundStyle.All, true);
            try
            {
                // The gradient runs from the opaque base colour to Transparent, so the zigzag is
                // hidden at one end and visible at the other.
                LinearGradientBrush brush = new LinearGradientBrush(rect, this.m_baseColor, GetTransparentColor(), angle);
                try
                {
                    FillGraphicsPath(g, brush, innerPath);
                }
                finally
                {
                    if (brush != null)
                    {
                        DisposeObject(brush);
                    }
                }
            }
            finally
            {
                if (innerPath != null)
                {
                    DisposeObject(innerPath);
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private List<Point> GetZigzagPoints(Rectangle rect, int step, bool horizontal)
        {
            // Corner count along the length after 2 pixels of padding at each end; for example,
            // width 50 and step 3 give (50 − 4) / 3 = 15.
            int num = (horizontal ? (rect.Width - 4) : (rect.Height - 4)) / step;
            List<Point> list = new List<Point>(num + 1);
            if (horizontal)
            {
                // The padding is applied on rect, a copy, and Height shrinks by 1 so that Bottom
                // lands on the last pixel row inside the rectangle.
                rect.X += 2;
                rect.Width -= 4;
                rect.Height--;
                // Each pass adds a bottom point at i and a top point at i + 1; with num 15, i runs
                // 0, 2, … 14 and gives 16 points, from X+2 up to X+47.
                for (int i = 0; i <= num; i += 2)
                {
                    list.Add(new Point(rect.X + (i * step), rect.Bottom));
                    if ((i + 1) <= num)
                    {
                        list.Add(new Point(rect.X + ((i + 1) * step), rect.Y));
                    }
                }
            }
            else
            {
                // Same layout turned sideways: points alternate between the left edge and Right,
                // with Width shrunk by 1 so Right stays inside.
                rect.Y += 2;
                rect.Height -= 4;
                rect.Width--;
                for (int j = 0; j <= num; j += 2)
                {
                    list.Add(new Point(rect.X, rect.Y + (j * step)));
                    if ((j + 1) <= num)
                    {
                        list.Add(new Point(rect.Right, rect.Y + ((j + 1) * step)));
                    }
                }
            }
            // When num is 0 or more the list holds num + 1 points, which matches the capacity
            // given above.
            return list;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateColorBlend()
        {
            // Only the Saturation style reads m_start, so other styles skip the work and leave the
            // blend as it is.
            if (this.m_barStyle != HSLTrackBarStyle.Saturation)
            {
                return;
            }
            // The ColorBlend is created once and then reused, with its colours and positions
            // replaced on each update.
            if (this.m_start == null)
            {
                this.m_start = new ColorBlend();
            }
            // hsl is a copy built from the base colour, so the SetSaturation calls leave m_hsl as it
            // is. The three colors are read one after another: full saturation at index 2, half
            // at index 1, none at index 0.
            HSL hsl = (HSL) ConvertToHsl(this.m_baseColor);
            Color[] colorArray = new Color[3];
            SetSaturation(hsl, 1.0);
            colorArray[2] = ConvertHslToColor(hsl);
            SetSaturation(hsl, 0.5);
            colorArray[1] = ConvertHslToColor(hsl);
            SetSaturation(hsl, 0.0);
            colorArray[0] = ConvertHslToColor(hsl);
            SetBlendColors(this.m_start, colorArray);
            // The positions pair with the colour order, so the track runs from no saturation at
            // its start to full saturation at its end.
            SetColorBlendPositions(this.m_start, new float[] { 0f, 0.5f, 1f });
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static SkinTrackBar()
        {
            // Alpha 160 on near-white makes a soft highlight just inside the base-colour outline
            // of the saturation track.
            BorderColor = CreateColor(160, 250, 250, 250);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Color GetRedColor()
        {
            return Color.Red;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Color GetTransparentColor()
        {
            return Color.Transparent;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlBackColor(object control, Color color)
        {
            ((Control) control).BackColor = color;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsColorDifferent(Color color1, Color color2)
        {
            // Color equality, as described for the BaseColor setter: the name and state count, not
            // only ARGB.
            return (color1 != color2);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConvertToHsl(Color color)
        {
            // Returns the HSL as object; callers cast it back to HSL.
            return ColorConverterEx.ColorToHSL(color);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RefreshControl(object control)
        {
            ((Control) control).Refresh();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InvalidateControl(object control)
        {
            ((Control) control).Invalidate();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Color ConvertHslToColor(object hsl)
        {
            return ColorConverterEx.HSLToColor((HSL) hsl);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsRectangleDifferent(Rectangle rect1, Rectangle rect2)
        {
            return (rect1 != rect2);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetPaintGraphics(object args)
        {
            // Each helper casts its object arguments, so passing the wrong type throws
            // InvalidCastException at that cast.
            return ((PaintEventArgs) args).Graphics;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTextRenderingHint(object graphics, TextRenderingHint textRenderingHint)
        {
            ((Graphics) graphics).TextRenderingHint = textRenderingHint;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CalculateTrackRect(object trackBar)
        {
            ((TrackBarBase) trackBar).CalculateRect();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Color WithAlpha(int alpha, Color color)
        {
            // Keeps the RGB of color and replaces only its alpha.
            return Color.FromArgb(alpha, color);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Color CreateColor(int alpha, int red, int green, int blue)
        {
            return Color.FromArgb(alpha, red, green, blue);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static TickStyle GetTickStyle(object trackBar)
        {
            return ((TrackBarBase) trackBar).TickStyle;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DisposeObject(object disposable)
        {
            ((IDisposable) disposable).Dispose();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CloneImage(object image)
        {
            // Image.Clone returns object, which callers cast back to Image or Bitmap before
            // drawing or rotating.
            return ((Image) image).Clone();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RotateFlipImage(object image, RotateFlipType rotateFlipType)
        {
            ((Image) image).RotateFlip(rotateFlipType);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DrawImageOnGraphics(object graphics, object image, Rectangle rect)
        {
            ((Graphics) graphics).DrawImage((Image) image, rect);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DrawNineSlice(object graphics, object bitmap, Rectangle r, Rectangle lrBianjie, int index, int Totalindex)
        {
            // Draws the bitmap stretched into r with lrBianjie as the fixed margins, selecting
            // frame index out of Totalindex frames.
            ImageDrawRect.DrawRect((Graphics) graphics, (Bitmap) bitmap, r, lrBianjie, index, Totalindex);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CreateRoundedPath(Rectangle rect, int radius, RoundStyle style, bool correction)
        {
            // The radius is fixed at 6 by every caller in this class, and RoundStyle.All rounds
            // all four corners.
            return GraphicsPathHelper.CreatePath(rect, radius, style, correction);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetInterpolationColors(object brush, object colorBlend)
        {
            ((LinearGradientBrush) brush).InterpolationColors = (ColorBlend) colorBlend;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void FillGraphicsPath(object graphics, object brush, object path)
        {
            ((Graphics) graphics).FillPath((Brush) brush, (GraphicsPath) path);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DrawGraphicsPath(object graphics, object pen, object path)
        {
            ((Graphics) graphics).DrawPath((Pen) pen, (GraphicsPath) path);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetWhiteBrush()
        {
            // Shared static brush; DrawOpacityTrack fills with it and does not dispose it.
            return Brushes.White;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSilverPen()
        {
            return Pens.Silver;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ListToArray(object list)
        {
            // Graphics.DrawLines takes an array, so the zigzag list is copied into one.
            return ((List<Point>) list).ToArray();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DrawPolyline(object graphics, object pen, object points)
        {
            ((Graphics) graphics).DrawLines((Pen) pen, (Point[]) points);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CreateThumbPath(Rectangle rect, ThumbArrowDirection arrowDirection)
        {
            // The arrow direction comes from DrawThumb's tick-style mapping; None gives a shape
            // with no arrow side.
            return GraphicsPathHelper.CreateTrackBarThumbPath(rect, arrowDirection);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InitializeArrayFromHandle(object array, RuntimeFieldHandle fieldHandle)
        {
            RuntimeHelpers.InitializeArray((Array) array, fieldHandle);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetBlendPositions(object blend, object positions)
        {
            ((Blend) blend).Positions = (float[]) positions;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetBlendFactors(object blend, object factors)
        {
            ((Blend) blend).Factors = (float[]) factors;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetBrushBlend(object brush, object blend)
        {
            ((LinearGradientBrush) brush).Blend = (Blend) blend;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSaturation(object hsl, double value)
        {
            ((HSL) hsl).Saturation = value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetBlendColors(object colorBlend, object colors)
        {
            ((ColorBlend) colorBlend).Colors = (Color[]) colors;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetColorBlendPositions(object colorBlend, object positions)
        {
            ((ColorBlend) colorBlend).Positions = (float[]) positions;
        }
    }
}

/*
 * Paints a check box with its own look in place of the standard WinForms rendering. Mouse and
 * focus overrides move the control through ControlState values, and each change causes a repaint.
 * OnPaint reads that state to choose colors derived from BaseColor and an optional image picked by
 * Checked. It asks CalcRectangles for the box and text areas, then draws either the image or a box
 * with a check mark or gradient dot. Text comes last, either as a glow image from
 * SkinTools.ImageLightEffect or through TextRenderer. Each skin property setter repaints only when
 * its value actually changes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using CCWin.SkinClass;
namespace CCWin.SkinControl
{
    [System.Drawing.ToolboxBitmap(typeof(System.Windows.Forms.CheckBox))]
    public class SkinCheckBox : CheckBox
    {
        #region Field
        /// <summary>
        /// Current visual state; OnPaint switches on it, and it starts as Normal until a mouse or
        /// focus event moves it.
        /// </summary>
        private ControlState state = ControlState.Normal;
        /// <summary>
        /// Masks holding all three right-hand or left-hand ContentAlignment flags, so
        /// CalcRectangles can test CheckAlign with one bitwise AND; the three center alignments
        /// match neither mask.
        /// </summary>
        private static readonly ContentAlignment anyRight = ((ContentAlignment.TopRight | ContentAlignment.MiddleRight) | ContentAlignment.BottomRight);
        private static readonly ContentAlignment anyLeft = ((ContentAlignment.TopLeft | ContentAlignment.MiddleLeft) | ContentAlignment.BottomLeft);
        /// <summary>
        /// Base tint for the drawn box; the hover and pressed shades are computed from it by
        /// GetColor rather than stored.
        /// </summary>
        private Color m_BaseColor = Color.FromArgb(51, 161, 224);

        private bool m_IsEnabledDraw = true;
        /// <summary>
        /// Side length in pixels of the square box; CalcRectangles uses it for both width and
        /// height.
        /// </summary>
        private int m_CheckButtonWidth = 12;

        /// <summary>
        /// Images for the unchecked state by mouse state; when the one matching the current state
        /// is null, OnPaint draws the box itself.
        /// </summary>
        private Image m_mouseBack;
        private Image m_downBack;
        private Image m_normlBack;

        /// <summary>
        /// Images for the checked state, chosen instead of the three above whenever Checked is
        /// true.
        /// </summary>
        private Image m_mouseBack2;
        private Image m_downBack2;
        private Image m_normlBack2;

        /// <summary>
        /// Glow-text settings passed to SkinTools.ImageLightEffect in OnPaint.
        /// </summary>
        private bool m_LightEffect = true;
        private Color lightEffectBack = Color.White;
        private int lightEffectWidth = 4;

        /// <summary>
        /// Assigned only in InitializeComponent, so Dispose must allow for it being null.
        /// </summary>
        private IContainer components;
        #endregion

        public SkinCheckBox()
        {
            // Init runs before BackColor is set, because WinForms rejects a transparent BackColor
            // unless SupportsTransparentBackColor is already enabled.
            Init();

            this.ResizeRedraw = true;

            base.BackColor = Color.Transparent;
            // Replaces the inherited font with a fixed 9-point regular face, so the control no
            // longer takes its parent's font.
            this.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
        }
        /// <summary>
        /// Public, so callers can reapply the paint styles; the styles only take effect once
        /// UpdateStyles runs at the end.
        /// </summary>
        public void Init()
        {
            //重绘时调整大小
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            //双缓冲
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            //所有绘画必须在WM_PAINT里面进行
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            //需要自己绘画(重载Paint事件)
            this.SetStyle(ControlStyles.UserPaint, true);
            //支持透明背景颜色
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);

            this.UpdateStyles();
        }

        #region Property
        /// <summary>
        /// Used as the border color in every state and as the start point for the hover and pressed
        /// shades; DefaultValue lets the designer skip serializing the default.
        /// </summary>
        [Category("Skin")]
        [DefaultValue(typeof(Color), "51, 161, 224")]
        [Description("非图片绘制时CheckBox色调")]
        public Color BaseColor
        {
            get { return this.m_BaseColor; }
            set
            {
                if (m_BaseColor != value)
                {
                    this.m_BaseColor = value;
                    this.Invalidate();
                }
            }
        }
        /// <summary>
        /// When false, a disabled control keeps its state colors and images unchanged, but its text
        /// still turns gray, since the text color depends only on Enabled.
        /// </summary>
        [Category("Skin")]
        [Description("是否画禁用状态下的效果。")]
        [DefaultValue(true)]
        public bool IsEnabledDraw
        {
            get { return this.m_IsEnabledDraw; }
            set
            {
                if (m_IsEnabledDraw != value)
                {
                    m_IsEnabledDraw = value;
                    this.Invalidate();
                }
            }
        }
        /// <summary>
        /// No range check; a value larger than the control's height makes the box's Y negative,
        /// e.g. height 10 with width 12 at a middle alignment gives Y = (10 - 12) / 2 = -1.
        /// </summary>
        [Category("Skin")]
        [Description("选择框大小")]
        [DefaultValue(12)]
        public int DefaultCheckButtonWidth
        {
            get { return m_CheckButtonWidth; }
            set
            {
                if (m_CheckButtonWidth != value)
                {
                    m_CheckButtonWidth = value;
                    this.Invalidate();
                }
            }
        }
        /// <summary>
        /// Public setter, but the next mouse or focus event overwrites any value set from outside.
        /// </summary>
        public ControlState ControlState
        {
            get { return this.state; }
            set
            {
                if (this.state != value)
                {
                    this.state = value;
                    this.Invalidate();
                }
            }
        }
        #region MouseEnter
        /// <summary>
        /// Shown while hovering over an unchecked box.
        /// </summary>
        [Category("MouseEnter")]
        [Description("悬浮时图像")]
        public Image MouseBack
        {
            get { return m_mouseBack; }
            set
            {
                if (m_mouseBack != value)
                {
                    m_mouseBack = value;
                    this.Invalidate();
                }
            }
        }
        /// <summary>
        /// Shown while the left button is held on an unchecked box.
        /// </summary>
        [Category("MouseDown")]
        [Description("点击时图像")]
        public Image DownBack
        {
            get { return m_downBack; }
            set
            {
                if (m_downBack != value)
                {
                    m_downBack = value;
                    this.Invalidate();
                }
            }
        }
        /// <summary>
        /// Shown for an unchecked box in the Normal or Focused state.
        /// </summary>
        [Category("MouseNorml")]
        [Description("初始时图像")]
        public Image NormlBack
        {
            get { return m_normlBack; }
            set
            {
                if (m_normlBack != value)
                {
                    m_normlBack = value;
                    this.Invalidate();
                }
            }
        }
        #endregion


        #region MouseEnter
        /// <summary>
        /// Hover image used instead of MouseBack when Checked is true.
        /// </summary>
        [Category("MouseEnter")]
        [Description("选中悬浮时图像")]
        public Image SelectedMouseBack
        {
            get { return m_mouseBack2; }
            set
            {
                if (m_mouseBack2 != value)
                {
                    m_mouseBack2 = value;
                    this.Invalidate();
                }
            }
        }
        /// <summary>
        /// Pressed image used instead of DownBack when Checked is true.
        /// </summary>
        [Category("MouseDown")]
        [Description("选中点击时图像")]
        public Image SelectedDownBack
        {
            get { return m_downBack2; }
            set
            {
                if (m_downBack2 != value)
                {
                    m_downBack2 = value;
                    this.Invalidate();
                }
            }
        }
        /// <summary>
        /// Normal image used instead of NormlBack when Checked is true.
        /// </summary>
        [Category("MouseNorml")]
        [Description("选中初始时图像")]
        public Image SelectedNormlBack
        {
            get { return m_normlBack2; }
            set
            {
                if (m_normlBack2 != value)
                {
                    m_normlBack2 = value;
                    this.Invalidate();
                }
            }
        }
        #endregion

        #region LightEffect
        /// <summary>
        /// When true, the text becomes an image stretched into the text rectangle, so TextAlign has
        /// no effect; when false, TextRenderer draws the text using TextAlign.
        /// </summary>
        [Category("Skin")]
        [Description("是否绘制发光字体")]
        [DefaultValue(typeof(bool), "true")]
        public bool LightEffect
        {
            get { return m_LightEffect; }
            set
            {
                if (m_LightEffect != value)
                {
                    m_LightEffect = value;
                    this.Invalidate();
                }

            }
        }
        [Category("Skin")]
        [Description("发光字体背景色")]
        [DefaultValue(typeof(Color), "White")]
        public Color LightEffectBack
        {
            get { return lightEffectBack; }
            set
            {
                if (lightEffectBack != value)
                {
                    lightEffectBack = value;
                    this.Invalidate();
                }
            }
        }
        /// <summary>
        /// Passed unchanged to SkinTools.ImageLightEffect as the glow width.
        /// </summary>
        [Category("Skin")]
        [Description("光圈大小")]
        [DefaultValue(typeof(int), "4")]
        public int LightEffectWidth
        {
            get { return lightEffectWidth; }
            set
            {
                if (lightEffectWidth != value)
                {
                    lightEffectWidth = value;
                    this.Invalidate();
                }
            }
        }
        #endregion
        #endregion

        #region Event
        protected override void OnMouseEnter(EventArgs e)
        {
            this.ControlState = ControlState.Hover;
            // The setter already repaints on a change; this call also repaints when the state was
            // already Hover.
            this.Invalidate();
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            this.ControlState = ControlState.Normal;
            this.Invalidate();
            base.OnMouseLeave(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            // Non-left presses return before base.OnMouseDown, so they neither show the pressed
            // look nor reach the base handling.
            if ((e.Button & MouseButtons.Left) != MouseButtons.Left)
                return;
            this.ControlState = ControlState.Pressed;
            this.Invalidate();
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            // Only a single-click left release restores Hover or Normal; on the second release of
            // a double click Clicks is 2, so the state stays Pressed until the mouse leaves.
            if (e.Button == MouseButtons.Left && e.Clicks == 1)
            {
                if (this.ClientRectangle.Contains(e.Location))
                    this.ControlState = ControlState.Hover;
                else
                    this.ControlState = ControlState.Normal;
            }
            this.Invalidate();
            base.OnMouseUp(e);
        }

        protected override void OnEnter(EventArgs e)
        {
            // Gaining focus sets Focused, which OnPaint draws the same as Normal; losing focus
            // does not reset it.
            this.ControlState = ControlState.Focused;
            base.OnEnter(e);
        }
        #endregion

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // The background is painted after base.OnPaint, over whatever the base drew.
            base.OnPaintBackground(e);
            Graphics g = e.Graphics;
            Rectangle rect, rect2;

            // rect is the box and rect2 is the area for the text, both in client coordinates.
            CalcRectangles(out rect, out rect2);

            g.SmoothingMode = SmoothingMode.AntiAlias;
            g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            Bitmap img = null;
            Color borderColor = Color.Empty;
            Color backColor = Color.Empty;
            Color foreColor = Color.Empty;
            // Set only for Hover and Pressed; without an image, it adds a 2-pixel outline in
            // backColor.
            bool mhc = false;

            switch (this.ControlState)
            {
                case ControlState.Hover:
                    {
                        borderColor = this.BaseColor;
                        backColor = this.BaseColor;
                        // Lightens the base color for the check mark, e.g. 51,161,224 plus 35,24,9
                        // gives 86,185,233.
                        foreColor = GetColor(this.BaseColor, 0, 35, 24, 9);
                        if (Checked)
                            img = (Bitmap)SelectedMouseBack;
                        else
                            img = (Bitmap)MouseBack;
                        mhc = true;
                        break;
                    }
                case ControlState.Pressed:
                    {
                        borderColor = this.BaseColor;
                        // Pressed darkens instead, e.g. the fill outline becomes 38,153,221 and
                        // the mark 16,137,215.
                        backColor = GetColor(this.BaseColor, 0, -13, -8, -3);
                        foreColor = GetColor(this.BaseColor, 0, -35, -24, -9);
                        if (Checked)
                            img = (Bitmap)SelectedDownBack;
                        else
                            img = (Bitmap)DownBack;
                        mhc = true;
                        break;
                    }
                // Covers Normal and Focused; there is no outline, and the mark uses the base color
                // itself.
                default:
                    {
                        borderColor = this.BaseColor;
                        backColor = Color.Empty;
                        foreColor = this.BaseColor;
                        if (Checked)
                            img = (Bitmap)SelectedNormlBack;
                        else
                            img = (Bitmap)NormlBack;
                        break;
                    }
            }

            // The disabled look replaces all three colors and swaps the image for a grayed copy.
            if (!Enabled && IsEnabledDraw)
            {
                borderColor = SystemColors.ControlDark;
                backColor = SystemColors.ControlDark;
                foreColor = SystemColors.ControlDark;

                if (img != null)
                {
                    Bitmap renderImage = new Bitmap(img.Width, img.Height);
                    using (Graphics rendererGraphics = Graphics.FromImage(renderImage))
                    {
                        // Draws a grayed version of the image at its own size onto a new bitmap,
                        // leaving the assigned image untouched.
                        ControlPaint.DrawImageDisabled(rendererGraphics, img, 0, 0, BaseColor);
                    }
                    img = renderImage;
                }
            }

            if (img != null)
            {
                // DrawImage scales the image to fit the box, so an image of any size is stretched
                // to the box's width and height.
                g.DrawImage(img, rect);
            }
            else
            {
                // The box interior is always filled white first, so the mark and gradient sit on a
                // white background whatever the state.
                using (SolidBrush brush = new SolidBrush(Color.White))
                    g.FillRectangle(brush, rect);

                if (mhc)
                {
                    using (Pen p = new Pen(backColor, 2f))
                        g.DrawRectangle(p, rect);
                }

                // Unchecked draws nothing inside the box.
                switch (this.CheckState)
                {
                    case CheckState.Checked:
                        {
                            DrawCheckMark(g, rect, foreColor);
                            break;
                        }
                    case CheckState.Indeterminate:
                        {
                            rect.Inflate(-1, -1);
                            using (GraphicsPath path = new GraphicsPath())
                            {
                                path.AddEllipse(rect);
                                using (PathGradientBrush brush = new PathGradientBrush(path))
                                {
                                    brush.CenterColor = foreColor;
                                    brush.SurroundColors = new Color[] { Color.White };
                                    // For a path gradient, position 0 is the ellipse edge and 1
                                    // its center: the edge is white, 30% of foreColor appears 40%
                                    // of the way in, and the center is full foreColor.
                                    Blend blend = new Blend();
                                    blend.Positions = new float[] { 0f, 0.4f, 1f };
                                    blend.Factors = new float[] { 0f, 0.3f, 1f };
                                    brush.Blend = blend;
                                    g.FillEllipse(brush, rect);
                                }
                            }
                            rect.Inflate(1, 1);
                            break;
                        }
                }

                // The border is drawn last so it sits over the white fill and the state outline.
                using (Pen pen = new Pen(borderColor))
                    g.DrawRectangle(pen, rect);
            }

            // Disabled text is always gray, regardless of IsEnabledDraw.
            Color textColor = this.Enabled ? this.ForeColor : SystemColors.GrayText;
            if (LightEffect)
            {
                if (!String.IsNullOrEmpty(Text))
                {
                    // The glow image is disposed as soon as it has been drawn.
                    using (Image img2 = SkinTools.ImageLightEffect(this.Text, this.Font, textColor, LightEffectBack, LightEffectWidth))
                        g.DrawImage(img2, rect2);
                }
            }
            else
            {
                TextFormatFlags flags = GetTextFormatFlags(TextAlign, this.RightToLeft == RightToLeft.Yes);
                TextRenderer.DrawText(g, this.Text, this.Font, rect2, textColor, flags);
            }
        }

        /// <summary>
        /// Draws a two-segment tick at fixed fractions of the box; for 12x12 at (1,0) the points
        /// are about (3.7,4.8), (5.8,8) and (10,2.7).
        /// </summary>
        private void DrawCheckMark(Graphics g, Rectangle rect, Color color)
        {
            PointF[] pointF = new PointF[3];

            pointF[0] = new PointF(rect.X + rect.Width / 4.5f, rect.Y + rect.Height / 2.5f);
            pointF[1] = new PointF(rect.X + rect.Width / 2.5f, rect.Bottom - rect.Height / 3f);
            pointF[2] = new PointF(rect.Right - rect.Width / 4f, rect.Y + rect.Height / 4.5f);

            using (Pen pen = new Pen(color, 2))
            {
                if (g != null)
                    g.DrawLines(pen, pointF);
            }


        }

        /// <summary>
        /// Maps a ContentAlignment to TextRenderer flags; alignments not listed, such as combined
        /// flag values, add nothing and fall back to top-left.
        /// </summary>
        public static TextFormatFlags GetTextFormatFlags(ContentAlignment alignment, bool rightToleft)
        {
            TextFormatFlags flags = TextFormatFlags.SingleLine | TextFormatFlags.WordBreak;
            // Right-to-left adds Right before alignment flags are merged, so left alignments end
            // up right-aligned.
            if (rightToleft)
                flags |= TextFormatFlags.Right | TextFormatFlags.RightToLeft;
            switch (alignment)
            {
                case ContentAlignment.MiddleCenter: flags |= TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter; break;
                case ContentAlignment.BottomRight: flags |= TextFormatFlags.Bottom | TextFormatFlags.Right; break;
                case ContentAlignment.TopRight: flags |= TextFormatFlags.Right; break;
                case ContentAlignment.TopCenter: flags |= TextFormatFlags.HorizontalCenter; break;
                case ContentAlignment.BottomCenter: flags |= TextFormatFlags.Bottom | TextFormatFlags.HorizontalCenter; break;
                case ContentAlignment.MiddleRight: flags |= TextFormatFlags.Right | TextFormatFlags.VerticalCenter; break;
                case ContentAlignment.TopLeft: break;
                case ContentAlignment.MiddleLeft: flags |= TextFormatFlags.VerticalCenter; break;
                case ContentAlignment.BottomLeft: flags |= TextFormatFlags.Bottom; break;
            }
            return flags;
        }
        /// <summary>
        /// Places the box beside the text or, for center alignments, above or below it. Example:
        /// width 100, height 20, MiddleLeft, left-to-right gives box (1,4,12,12) and text
        /// (15,0,83,20).
        /// </summary>
        private void CalcRectangles(out Rectangle rect, out Rectangle rect2)
        {
            bool isLeft, isRight, rightToLeft;
            ContentAlignment align;

            rect = new Rectangle(0, 0, DefaultCheckButtonWidth, DefaultCheckButtonWidth);
            rect2 = Rectangle.Empty;

            isLeft = (SkinCheckBox.anyLeft & this.CheckAlign) != 0;
            isRight = (SkinCheckBox.anyRight & this.CheckAlign) != 0;
            rightToLeft = this.RightToLeft == RightToLeft.Yes;

            align = this.CheckAlign;

            // Left alignment, or right alignment mirrored by right-to-left, puts the box on the
            // left with the text filling the rest after a 2-pixel gap.
            if ((isLeft && !rightToLeft) || (isRight && rightToLeft))
            {
                switch (align)
                {
                    case ContentAlignment.TopLeft:
                    case ContentAlignment.TopRight:
                        rect.Y = 2;
                        break;
                    case ContentAlignment.MiddleLeft:
                    case ContentAlignment.MiddleRight:
                        rect.Y = (this.Height - this.DefaultCheckButtonWidth) / 2;
                        break;
                    case ContentAlignment.BottomLeft:
                    case ContentAlignment.BottomRight:
                        rect.Y = this.Height - this.DefaultCheckButtonWidth - 2;
                        break;
                }
                rect.X = 1;
                rect2 = new Rectangle(rect.Right + 2, 0, this.Width - rect.Right - 4, this.Height);
            }
            else if ((isRight && !rightToLeft) || (isLeft && rightToLeft))
            {
                switch (align)
                {
                    case ContentAlignment.TopLeft:
                    case ContentAlignment.TopRight:
                        rect.Y = 2;
                        break;
                    case ContentAlignment.MiddleLeft:
                    case ContentAlignment.MiddleRight:
                        rect.Y = (this.Height - this.DefaultCheckButtonWidth) / 2;
                        break;
                    case ContentAlignment.BottomLeft:
                    case ContentAlignment.BottomRight:
                        rect.Y = this.Height - this.DefaultCheckButtonWidth - 2;
                        break;
                }
                rect.X = this.Width - this.DefaultCheckButtonWidth - 1;
                rect2 = new Rectangle(2, 0, this.Width - this.DefaultCheckButtonWidth - 6, this.Height);
            }
            else
            {
                // Center alignments stack the box and text vertically; rect2 starts as Empty, so
                // any field not set here stays 0.
                switch (align)
                {
                    // With height 40, the box is at Y 2 and the text starts at 16 with height 40 -
                    // 12 - 6 = 22.
                    case ContentAlignment.TopCenter:
                        rect.Y = 2;
                        rect2.Y = rect.Bottom + 2;
                        rect2.Height = this.Height - this.DefaultCheckButtonWidth - 6;
                        break;
                    case ContentAlignment.MiddleCenter:
                        rect.Y = (this.Height - this.DefaultCheckButtonWidth) / 2;
                        rect2.Y = 0;
                        rect2.Height = this.Height;
                        break;
                    // The box sits at the bottom and the text fills the space above it from Y 0.
                    case ContentAlignment.BottomCenter:
                        rect.Y = this.Height - this.DefaultCheckButtonWidth - 2;
                        rect2.Y = 0;
                        rect2.Height = this.Height - this.DefaultCheckButtonWidth - 6;
                        break;
                }
                // Centers the box horizontally, e.g. (100 - 12) / 2 = 44.
                rect.X = (this.Width - this.DefaultCheckButtonWidth) / 2;
                rect2.X = 2;
                rect2.Width = this.Width - 4;
            }
        }
        /// <summary>
        /// Adds a signed offset to each channel and clamps the result to 0..255; passing 0 for a
        /// keeps the base alpha.
        /// </summary>
        private Color GetColor(Color colorBase, int a, int r, int g, int b)
        {
            int a0 = colorBase.A;
            int r0 = colorBase.R;
            int g0 = colorBase.G;
            int b0 = colorBase.B;

            if (a + a0 > 255) { a = 255; } else { a = Math.Max(a + a0, 0); }
            if (r + r0 > 255) { r = 255; } else { r = Math.Max(r + r0, 0); }
            if (g + g0 > 255) { g = 255; } else { g = Math.Max(g + g0, 0); }
            if (b + b0 > 255) { b = 255; } else { b = Math.Max(b + b0, 0); }

            return Color.FromArgb(a, r, g, b);
        }

        /// <summary>
        /// Releases unmanaged resources and performs other cleanup operations before the <see cref="T:System.Windows.Forms.CheckBox"/> is reclaimed by garbage collection.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // components may be null here because only InitializeComponent assigns it.
                if (components != null) components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the container that Dispose releases.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
    }
}

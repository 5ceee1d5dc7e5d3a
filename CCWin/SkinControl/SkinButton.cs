using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using CCWin.SkinClass;

namespace CCWin.SkinControl
{
    /// <summary>
    /// 皮肤按钮：按状态绘制图片，或以底色绘制的圆角按钮
    /// </summary>
    [ToolboxBitmap(typeof(Button))]
    public class SkinButton : Button
    {
        #region Field
        private ControlState controlState = ControlState.Normal;
        private Color baseColor = Color.FromArgb(51, 161, 224);
        private DrawStyle drawType = DrawStyle.Draw;
        private RoundStyle roundStyle = RoundStyle.All;
        private Image normlBack;
        private Image mouseBack;
        private Image downBack;
        private Image checkedImage;
        private bool isChecked;
        private bool fadeGlow = true;
        private bool inheritColor;
        private bool foreColorSuit;
        #endregion

        public SkinButton()
        {
            //双缓冲、自绘、支持透明背景、重绘时调整大小
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor | ControlStyles.ResizeRedraw, true);
            this.UpdateStyles();
        }

        #region Property
        [Category("Skin")]
        [Description("控件当前状态")]
        public ControlState ControlState
        {
            get { return controlState; }
            set { controlState = value; this.Invalidate(); }
        }

        [Category("Skin")]
        [Description("非图片绘制时按钮色调")]
        public Color BaseColor
        {
            get { return baseColor; }
            set { baseColor = value; this.Invalidate(); }
        }

        [Category("Skin")]
        [DefaultValue(DrawStyle.Draw)]
        [Description("按钮的绘制方式")]
        public DrawStyle DrawType
        {
            get { return drawType; }
            set { drawType = value; this.Invalidate(); }
        }

        [Category("Skin")]
        [Description("圆角的位置")]
        public RoundStyle RoundStyle
        {
            get { return roundStyle; }
            set { roundStyle = value; this.Invalidate(); }
        }

        [Category("MouseNorml")]
        [Description("常态时的图片")]
        public Image NormlBack
        {
            get { return normlBack; }
            set { normlBack = value; this.Invalidate(); }
        }

        [Category("MouseEnter")]
        [Description("悬停时的图片")]
        public Image MouseBack
        {
            get { return mouseBack; }
            set { mouseBack = value; this.Invalidate(); }
        }

        [Category("MouseDown")]
        [Description("按下时的图片")]
        public Image DownBack
        {
            get { return downBack; }
            set { downBack = value; this.Invalidate(); }
        }

        [Category("Skin")]
        [Description("选中时的图片")]
        public Image CheckedImage
        {
            get { return checkedImage; }
            set { checkedImage = value; this.Invalidate(); }
        }

        [Category("Skin")]
        [Description("是否选中(选中时绘制CheckedImage)")]
        public bool IsChecked
        {
            get { return isChecked; }
            set { isChecked = value; this.Invalidate(); }
        }

        [Category("Skin")]
        [DefaultValue(true)]
        [Description("悬停和按下时是否绘制玻璃光泽")]
        public bool FadeGlow
        {
            get { return fadeGlow; }
            set { fadeGlow = value; this.Invalidate(); }
        }

        [Category("Skin")]
        [Description("是否以父容器的背景色作为色调")]
        public bool InheritColor
        {
            get { return inheritColor; }
            set { inheritColor = value; this.Invalidate(); }
        }

        [Category("Skin")]
        [Description("文字颜色是否随色调的明暗取黑或白")]
        public bool ForeColorSuit
        {
            get { return foreColorSuit; }
            set { foreColorSuit = value; this.Invalidate(); }
        }
        #endregion

        #region Override
        protected override void OnMouseEnter(System.EventArgs e)
        {
            base.OnMouseEnter(e);
            this.ControlState = ControlState.Hover;
        }

        protected override void OnMouseLeave(System.EventArgs e)
        {
            base.OnMouseLeave(e);
            this.ControlState = ControlState.Normal;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button == MouseButtons.Left)
            {
                this.ControlState = ControlState.Pressed;
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (e.Button == MouseButtons.Left)
            {
                this.ControlState = this.ClientRectangle.Contains(e.Location) ? ControlState.Hover : ControlState.Normal;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (drawType == DrawStyle.None)
            {
                base.OnPaint(e);
                return;
            }
            Graphics g = e.Graphics;
            base.OnPaintBackground(e);
            Rectangle rect = this.ClientRectangle;
            bool glow = fadeGlow && this.Enabled && controlState != ControlState.Normal;
            Color color = inheritColor && this.Parent != null ? this.Parent.BackColor : baseColor;
            if (drawType == DrawStyle.Img)
            {
                // The state's image, falling back to the normal one; a checked button shows its checked image.
                Image image = normlBack;
                if (isChecked && checkedImage != null)
                    image = checkedImage;
                else if (controlState == ControlState.Pressed && downBack != null)
                    image = downBack;
                else if (controlState == ControlState.Hover && mouseBack != null)
                    image = mouseBack;
                if (image != null)
                    g.DrawImage(image, rect);
                if (glow)
                    ControlPaintEx.DrawGlass(g, rect, 100, 0);
            }
            else
            {
                // Lighter under the mouse, darker while pressed.
                if (!this.Enabled)
                    color = ColorHelper.GetLighterColor(Color.Gray, 60);
                else if (controlState == ControlState.Hover)
                    color = ColorHelper.GetLighterColor(color, 20);
                else if (controlState == ControlState.Pressed)
                    color = ColorHelper.GetDarkerColor(color, 20);
                using (new NewSmoothModeGraphics(g, SmoothingMode.AntiAlias))
                {
                    SkinPainting.SkinPainter.DrawGlassGradient(g, rect, color, ColorHelper.GetDarkerColor(color, 30), Color.FromArgb(80, Color.White), roundStyle, 8, true, glow, LinearGradientMode.Vertical);
                }
            }
            Color foreColor = this.Enabled ? this.ForeColor : SystemColors.GrayText;
            if (foreColorSuit && this.Enabled)
                foreColor = color.GetBrightness() > 0.5f ? Color.Black : Color.White;
            TextRenderer.DrawText(g, this.Text, this.Font, rect, foreColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine);
        }
        #endregion
    }
}

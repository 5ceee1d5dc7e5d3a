/*
 * Owner-drawn tooltip that paints its own gradient background, border, icon, title and text, with
 * every color faded by an opacity value. When opacity is below 1, the Popup handler copies the
 * desktop pixels under the tooltip window into an off-screen image DC. The Draw handler blits that
 * copy back first, so the semi-transparent fill blends over what was on screen. The native window
 * handle is read by reflection from the base ToolTip, and in design mode it counts as absent,
 * which skips both steps. A custom Image forces the base icon mode to Info so that Draw's icon
 * branch runs.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Text;
using System.Drawing.Drawing2D;
using System.Reflection;
using CCWin.Win32;
using CCWin.Win32.Struct;

namespace CCWin
{
    [ToolboxBitmap(typeof(ToolTip))]
    public class SkinToolTip : ToolTip
    {
        /// <summary>
        /// Holds the screen capture of the area under the tooltip; it is rebuilt on each popup,
        /// blitted back in Draw and released in Dispose.
        /// </summary>
        private SkinClass.ImageDc MiniImageDc;
        private Image image;
        /// <summary>
        /// Kept in 0..1 by the Opacity setter and scaled to an alpha in Draw, e.g. 0.5 gives
        /// (int)127.5 = 127.
        /// </summary>
        private double opacity;
        private Font titleFont;
        /// <summary>
        /// Starts at the system small icon size; Draw sizes the icon rectangle from it.
        /// </summary>
        private Size iconSize;

        /// <summary>
        /// 构造提示工具。
        /// </summary>
        public SkinToolTip()
            : base()
        {
            // Both constructors set the same defaults as the DefaultValue attributes, then wire up
            // the events through InitializeComponent.
            Border = Color.FromArgb(204, 153, 51);
            BackColor2 = Color.FromArgb(255, 180, 105);
            titleFont = new Font("宋体", 9, FontStyle.Bold);
            TitleFore = Color.Brown;
            TipFore = Color.Chocolate;
            iconSize = SystemInformation.SmallIconSize;
            Opacity = 1;
            InitializeComponent();
        }
        /// <summary>
        /// 构造提示工具。
        /// </summary>
        /// <param name="cont">组件容器</param>
        public SkinToolTip(IContainer cont)
            : base(cont)
        {
            Border = Color.FromArgb(204, 153, 51);
            BackColor2 = Color.FromArgb(255, 180, 105);
            titleFont = new Font("宋体", 9, FontStyle.Bold);
            TitleFore = Color.Brown;
            TipFore = Color.Chocolate;
            iconSize = SystemInformation.SmallIconSize;
            Opacity = 1;
            InitializeComponent();
        }
        /// <summary>
        /// 边框颜色。
        /// </summary>
        [Category("Skin")]
        [Description("边框颜色。")]
        [DefaultValue(typeof(Color), "204, 153, 51")]
        public Color Border { get; set; }
        /// <summary>
        /// 仅用于设计Demo模式
        /// </summary>
        [Browsable(false)]
        public new Color ForeColor
        {
            get { return base.ForeColor; }
            set { base.ForeColor = value; }
        }

        /// <summary>
        /// 渐变背景色1。
        /// </summary>
        [Category("Skin")]
        [Description("渐变背景色1。")]
        public new Color BackColor
        {
            get { return base.BackColor; }
            set { base.BackColor = value; }
        }
        /// <summary>
        /// 渐变背景色2。
        /// </summary>
        [Category("Skin")]
        [Description("渐变背景色2。")]
        [DefaultValue(typeof(Color), "255, 180, 105")]
        public Color BackColor2 { get; set; }
        /// <summary>
        /// 标题字体色。
        /// </summary>
        [Category("Skin")]
        [Description("标题字体色。")]
        [DefaultValue(typeof(Color), "Brown")]
        public Color TitleFore { get; set; }
        /// <summary>
        /// 提示字体色。
        /// </summary>
        [Category("Skin")]
        [Description("提示字体色。")]
        [DefaultValue(typeof(Color), "Chocolate")]
        public Color TipFore { get; set; }
        [DefaultValue(typeof(Font), "宋体, 9pt, style=Bold")]
        private Font TitleFont
        {
            get { return titleFont; }
            set
            {
                if (titleFont == null)
                {
                    throw new ArgumentNullException("Font");
                }
                // System fonts are left alone; only a font this class created is disposed before
                // it is replaced.
                if (!titleFont.IsSystemFont)
                {
                    titleFont.Dispose();
                }
                titleFont = value;
            }
        }

        /// <summary>
        /// ICon图标模式。 
        /// </summary>
        [Description("ICon图标模式。")]
        [Category("Skin")]
        public new ToolTipIcon ToolTipIcon
        {
            get { return base.ToolTipIcon; }
            set
            {
                // While a custom image is set, any requested mode becomes Info, so Draw keeps
                // drawing the image instead of a system icon.
                if (image == null)
                {
                    base.ToolTipIcon = value;
                }
                else
                {
                    base.ToolTipIcon = ToolTipIcon.Info;
                }
            }
        }
        /// <summary>
        /// ICon图标。
        /// </summary>
        [Category("Skin")]
        [DefaultValue(null)]
        [Description("ICon图标。")]
        public Image Image
        {
            get { return image; }
            set
            {
                image = value;
                // Clearing the image sets the mode to None, so Draw no longer reserves an icon in
                // the title row.
                if (image != null)
                {
                    base.ToolTipIcon = ToolTipIcon.Info;
                }
                else
                {
                    base.ToolTipIcon = ToolTipIcon.None;
                }
            }
        }
        [DefaultValue(typeof(Size), "16, 16")]
        private Size IconSize
        {
            get { return iconSize; }
            set
            {
                // The new value is compared before it is clamped; each dimension is capped at 32,
                // e.g. 48x20 becomes 32x20.
                if (iconSize != value)
                {
                    iconSize = value;
                    if (iconSize.Width > 32)
                    {
                        iconSize.Width = 32;
                    }
                    if (iconSize.Height > 32)
                    {
                        iconSize.Height = 32;
                    }
                }
            }
        }
        /// <summary>
        /// 操作透明度。 
        /// </summary>
        [Category("Skin")]
        [DefaultValue(typeof(double), "1")]
        [Description("透明度。")]
        [TypeConverter(typeof(OpacityConverter))]
        public double Opacity
        {
            get { return opacity; }
            set
            {
                // Both 0 and 1 are accepted; anything outside that range throws.
                if (value < 0 || value > 1)
                {
                    throw new ArgumentOutOfRangeException("值应该大于等于0");
                }
                opacity = value;
            }
        }
        /// <summary>
        /// 句柄。
        /// </summary>
        protected IntPtr Handle
        {
            get
            {
                // A zero handle makes Popup skip the capture and Draw skip the blit.
                if (DesignMode)
                {
                    return IntPtr.Zero;
                }
                // Reads the base class's non-public Handle property by reflection.
                Type t = typeof(ToolTip);
                PropertyInfo p = t.GetProperty("Handle", BindingFlags.NonPublic | BindingFlags.NonPublic | BindingFlags.Instance);
                IntPtr a = (IntPtr)p.GetValue(this, null);
                return a;
            }
        }

        /// <summary>
        /// 重写销毁资源的方法。
        /// </summary>
        /// <param name="disposing">是否正在销毁。</param>
        protected override void Dispose(bool disposing)
        {
            // Base disposal runs first; then the owned font, the captured DC and the image
            // reference are released, and the image itself is only dropped.
            base.Dispose(disposing);
            if (disposing)
            {
                if (titleFont != null)
                {
                    if (!titleFont.IsSystemFont)
                    {
                        titleFont.Dispose();
                    }
                    titleFont = null;
                }
                if (MiniImageDc != null)
                {
                    MiniImageDc.Dispose();
                    MiniImageDc = null;
                }
                image = null;
            }
        }

        /// <summary>
        /// Sets owner drawing and the show delays, then attaches two handlers: Popup captures the
        /// screen only when opacity is below 1. Draw paints in layers: the captured background,
        /// then a vertical gradient from BackColor to BackColor2 and the border, all at the opacity
        /// alpha. With an icon mode set, the icon sits in the 20-pixel title row, e.g. a 16x16 icon
        /// lands at rect.X+5, rect.Y+4. A system icon is converted to a bitmap and that bitmap is
        /// disposed afterward. Title and text start 3 pixels right of the icon, and the text top
        /// moves from 3 to 20 when there is an icon or a title.
        /// </summary>
        private void InitializeComponent()
        {
            OwnerDraw = true;
            ReshowDelay = 800;
            InitialDelay = 500;
            Popup += delegate(object sender, PopupEventArgs e)
            {
                if (opacity < 1)
                {
                    GetToolTipWindow();
                }
            };
            Draw += delegate(object sender, DrawToolTipEventArgs e)
            {
                Graphics g = e.Graphics;
                g.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
                Rectangle rect = e.Bounds;
                int alpha = (int)(opacity * 255);
                int margin = 5;
                int titleHeight = 20;
                int textLeft = 5;
                int textTop = 3;
                if (Handle != IntPtr.Zero && opacity < 1)
                {
                    IntPtr hdc = g.GetHdc();
                    NativeMethods.BitBlt(hdc, 0, 0, rect.Width, rect.Height, MiniImageDc.Hdc, 0, 0, 0xcc0020);
                    g.ReleaseHdc(hdc);
                }
                Color backColor1 = Color.FromArgb(alpha, BackColor);
                Color backColor2 = Color.FromArgb(alpha, BackColor2);
                Color borderColor = Color.FromArgb(alpha, Border);
                using (LinearGradientBrush brush = new LinearGradientBrush(rect, backColor1, backColor2, LinearGradientMode.Vertical))
                {
                    g.FillRectangle(brush, rect);
                }
                ControlPaint.DrawBorder(g, rect, borderColor, ButtonBorderStyle.Solid);
                Rectangle iconRect = Rectangle.Empty;
                if (ToolTipIcon != ToolTipIcon.None)
                {
                    textLeft = margin;
                    textTop = titleHeight;
                    iconRect = new Rectangle(rect.X + margin - (IconSize.Width - 16) / 2,
                        rect.Y + (titleHeight - iconSize.Height) / 2 + 2,
                        iconSize.Width, iconSize.Height);
                    Image icon = image;
                    bool ownsIcon = false;
                    if (icon == null)
                    {
                        Icon systemIcon = GetIcon();
                        if (systemIcon != null)
                        {
                            icon = systemIcon.ToBitmap();
                            ownsIcon = true;
                        }
                    }
                    if (icon != null)
                    {
                        using (new SkinClass.InterpolationModeGraphics(g))
                        {
                            if (opacity < 1)
                            {
                                ImageRenderer.DrawImage(g, icon, iconRect, (float)opacity);
                            }
                            else
                            {
                                g.DrawImage(icon, iconRect, 0, 0, icon.Width, icon.Height, GraphicsUnit.Pixel);
                            }
                        }
                        if (ownsIcon)
                        {
                            icon.Dispose();
                        }
                    }
                }
                StringFormat sf = new StringFormat();
                sf.LineAlignment = StringAlignment.Center;
                if (!string.IsNullOrEmpty(ToolTipTitle))
                {
                    textLeft = margin;
                    textTop = titleHeight;
                    int titleLeft = iconRect.IsEmpty ? margin : iconRect.Right + 3;
                    Rectangle titleRect = new Rectangle(titleLeft, rect.Y + 2, rect.Width - titleLeft, titleHeight);
                    using (SolidBrush brush = new SolidBrush(Color.FromArgb(alpha, TitleFore)))
                    {
                        g.DrawString(ToolTipTitle, TitleFont, brush, titleRect, sf);
                    }
                }
                if (!string.IsNullOrEmpty(e.ToolTipText))
                {
                    int left = iconRect.IsEmpty ? rect.X + textLeft : iconRect.Right + 3;
                    Rectangle textRect = new Rectangle(left, rect.Y + textTop, rect.Width - textLeft * 2, rect.Height - textTop);
                    sf = StringFormat.GenericTypographic;
                    using (SolidBrush brush = new SolidBrush(Color.FromArgb(alpha, TipFore)))
                    {
                        g.DrawString(e.ToolTipText, e.Font, brush, textRect, sf);
                    }
                }
            };
        }
        /// <summary>
        /// Measures the tooltip window's screen rectangle, replaces any earlier capture with an
        /// image DC of that size, and copies the desktop pixels at that spot into it. Draw relies
        /// on this copy when opacity is below 1.
        /// </summary>
        private void GetToolTipWindow()
        {
            IntPtr handle = this.Handle;
            // Without a handle, any earlier capture stays as it was.
            if (handle == IntPtr.Zero)
            {
                return;
            }
            RECT rect = new RECT();
            NativeMethods.GetWindowRect(handle, ref rect);
            Size s = new Size(rect.Right - rect.Left, rect.Bottom - rect.Top);
            if (MiniImageDc != null)
            {
                MiniImageDc.Dispose();
            }
            MiniImageDc = new SkinClass.ImageDc(s.Width, s.Height);
            IntPtr gdc = NativeMethods.GetDesktopWindow();
            // The desktop DC is fetched only for this copy and is released right after it.
            IntPtr hdc = NativeMethods.GetDC(gdc);
            NativeMethods.BitBlt(MiniImageDc.Hdc, 0, 0, s.Width, s.Height, hdc, rect.Left, rect.Top, 0xcc0020);
            NativeMethods.ReleaseDC(gdc, hdc);
        }

        /// <summary>
        /// Maps the icon mode to a shared system icon; None and any other value give null, so Draw
        /// draws no icon.
        /// </summary>
        private Icon GetIcon()
        {
            switch (ToolTipIcon)
            {
                case ToolTipIcon.Info:
                    return SystemIcons.Information;
                case ToolTipIcon.Warning:
                    return SystemIcons.Warning;
                case ToolTipIcon.Error:
                    return SystemIcons.Error;
                default:
                    return null;
            }
        }

    }
}

#region 命名空间

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using CCWin.SkinClass;
using CCWin.SkinControl;

#endregion

namespace CCWin
{
    /// <summary>
    /// 自定义系统按钮点击事件
    /// </summary>
    public delegate void SysBottomEventHandler(object sender, SysButtonEventArgs e);

    /// <summary>
    /// CCSkin换肤引擎之 主窗体：无边框，自绘标题栏、控制按钮、边框与背景，可拖动、可调整大小，带阴影窗体
    /// </summary>
    public class TalteNiaMain : Form
    {
        #region 声明

        private TalteNiaForm skin;
        private object hotBox, downBox;
        private int resizeEdge;
        private bool moving;
        private Point downMouse;
        private Rectangle downBounds;
        private FormBorderStyle formBorderStyle = FormBorderStyle.Sizable;

        private bool shadow = true, isShadowStraight, canResize = true, showBorder = true, showDrawIcon = true;
        private bool backLayout = true, backShade = true, backToColor = true, titleCenter, titleSuitColor;
        private int shadowWidth = 4, radius = 6, captionHeight = 24, controlBoxSpace;
        private Color shadowColor = Color.Black, borderColor = Color.FromArgb(100, 100, 100), innerBorderColor = Color.FromArgb(200, 255, 255, 255);
        private Color captionBackColorTop = Color.Transparent, captionBackColorBottom = Color.Transparent, titleColor = Color.Black;
        private Image shadowPalace, back, borderPalace;
        private Rectangle shadowRectangle = new Rectangle(10, 10, 10, 10), backRectangle = new Rectangle(10, 10, 10, 10);
        private RoundStyle roundStyle = RoundStyle.All;
        private Font captionFont = SystemFonts.CaptionFont;
        private TitleType effectCaption = TitleType.EffectTitle;
        private Point titleOffset, iCoOffset, controlBoxOffset = new Point(6, 0);
        private Padding borderPadding = new Padding(4);
        private Size closeBoxSize = new Size(32, 18), maxSize = new Size(32, 18), miniSize = new Size(32, 18);
        private Image closeNormlBack, closeMouseBack, closeDownBack, maxNormlBack, maxMouseBack, maxDownBack;
        private Image miniNormlBack, miniMouseBack, miniDownBack, restoreNormlBack, restoreMouseBack, restoreDownBack;
        private CustomSysButtonCollection sysButtonItems;

        /// <summary>
        /// 自定义系统按钮被点击
        /// </summary>
        public event SysBottomEventHandler SysBottomClick;

        #endregion

        #region 构造函数

        public TalteNiaMain()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            base.FormBorderStyle = FormBorderStyle.None;
            this.sysButtonItems = new CustomSysButtonCollection(this);
        }

        #endregion

        #region 属性

        // 阴影
        public bool Shadow { get { return shadow; } set { shadow = value; Invalidate(); } }
        public int ShadowWidth { get { return shadowWidth; } set { shadowWidth = value; Invalidate(); } }
        public Color ShadowColor { get { return shadowColor; } set { shadowColor = value; Invalidate(); } }
        /// <summary>图片阴影，以 ShadowRectangle（左、上、右、下）九宫格绘制</summary>
        public Image ShadowPalace { get { return shadowPalace; } set { shadowPalace = value; Invalidate(); } }
        public Rectangle ShadowRectangle { get { return shadowRectangle; } set { shadowRectangle = value; Invalidate(); } }
        /// <summary>直线阴影（无圆角）</summary>
        public bool IsShadowStraight { get { return isShadowStraight; } set { isShadowStraight = value; Invalidate(); } }

        // 边框与圆角
        public int Radius { get { return radius; } set { radius = value; SetRegion(); Invalidate(); } }
        public RoundStyle RoundStyle { get { return roundStyle; } set { roundStyle = value; SetRegion(); Invalidate(); } }
        public bool ShowBorder { get { return showBorder; } set { showBorder = value; Invalidate(); } }
        public Color BorderColor { get { return borderColor; } set { borderColor = value; Invalidate(); } }
        public Color InnerBorderColor { get { return innerBorderColor; } set { innerBorderColor = value; Invalidate(); } }
        /// <summary>边框宽度：文字与按钮的边距，也是调整大小的拖动区</summary>
        public Padding BorderPadding { get { return borderPadding; } set { borderPadding = value; Invalidate(); } }
        /// <summary>边框图片，以 BackRectangle（左、上、右、下）九宫格绘制到整个窗体</summary>
        public Image BorderPalace { get { return borderPalace; } set { borderPalace = value; Invalidate(); } }
        public Rectangle BackRectangle { get { return backRectangle; } set { backRectangle = value; Invalidate(); } }
        public BorderStyle MdiBorderStyle { get; set; } = BorderStyle.Fixed3D;

        /// <summary>
        /// 窗体始终无边框，由本窗体自绘边框；这里只记下所要的样式
        /// </summary>
        public new FormBorderStyle FormBorderStyle { get { return formBorderStyle; } set { formBorderStyle = value; } }

        // 背景
        /// <summary>背景图片</summary>
        public Image Back { get { return back; } set { back = value; Invalidate(); } }
        /// <summary>背景图片铺满窗体（否则按原大小画在左上角）</summary>
        public bool BackLayout { get { return backLayout; } set { backLayout = value; Invalidate(); } }
        /// <summary>背景图片上加玻璃高光</summary>
        public bool BackShade { get { return backShade; } set { backShade = value; Invalidate(); } }
        /// <summary>背景图片的右边和下边渐变到背景色</summary>
        public bool BackToColor { get { return backToColor; } set { backToColor = value; Invalidate(); } }
        /// <summary>拖放图片文件到窗体上作背景</summary>
        public bool DropBack { get { return AllowDrop; } set { AllowDrop = value; } }
        /// <summary>显示时继承所属 TalteNiaMain 窗体的背景图片</summary>
        public bool InheritBack { get; set; }
        /// <summary>显示时继承所属 TalteNiaMain 窗体的颜色</summary>
        public bool InheritTheme { get; set; }

        // 标题栏
        public int CaptionHeight { get { return captionHeight; } set { captionHeight = value; Invalidate(); } }
        public Font CaptionFont { get { return captionFont; } set { captionFont = value; Invalidate(); } }
        public Color CaptionBackColorTop { get { return captionBackColorTop; } set { captionBackColorTop = value; Invalidate(); } }
        public Color CaptionBackColorBottom { get { return captionBackColorBottom; } set { captionBackColorBottom = value; Invalidate(); } }
        /// <summary>标题：None 不画，Title 普通文字，EffectTitle 发光文字</summary>
        public TitleType EffectCaption { get { return effectCaption; } set { effectCaption = value; Invalidate(); } }
        public bool TitleCenter { get { return titleCenter; } set { titleCenter = value; Invalidate(); } }
        public Point TitleOffset { get { return titleOffset; } set { titleOffset = value; Invalidate(); } }
        public Color TitleColor { get { return titleColor; } set { titleColor = value; Invalidate(); } }
        /// <summary>标题颜色随背景色深浅取黑或白</summary>
        public bool TitleSuitColor { get { return titleSuitColor; } set { titleSuitColor = value; Invalidate(); } }
        public bool ShowDrawIcon { get { return showDrawIcon; } set { showDrawIcon = value; Invalidate(); } }
        public Point ICoOffset { get { return iCoOffset; } set { iCoOffset = value; Invalidate(); } }
        /// <summary>拖动方式：None 不可拖动，TitleMobile 拖标题栏，Mobile 拖窗体任意处</summary>
        public MobileStyle Mobile { get; set; } = MobileStyle.TitleMobile;
        public bool CanResize { get { return canResize; } set { canResize = value; } }
        /// <summary>任务栏右键系统菜单（Windows）</summary>
        public bool ShowSystemMenu { get; set; }

        // 控制按钮：从右往左依次为关闭、最大化（还原）、最小化、自定义按钮
        public Point ControlBoxOffset { get { return controlBoxOffset; } set { controlBoxOffset = value; Invalidate(); } }
        public int ControlBoxSpace { get { return controlBoxSpace; } set { controlBoxSpace = value; Invalidate(); } }
        public Size CloseBoxSize { get { return closeBoxSize; } set { closeBoxSize = value; Invalidate(); } }
        public Size MaxSize { get { return maxSize; } set { maxSize = value; Invalidate(); } }
        public Size MiniSize { get { return miniSize; } set { miniSize = value; Invalidate(); } }
        public Image CloseNormlBack { get { return closeNormlBack; } set { closeNormlBack = value; Invalidate(); } }
        public Image CloseMouseBack { get { return closeMouseBack; } set { closeMouseBack = value; Invalidate(); } }
        public Image CloseDownBack { get { return closeDownBack; } set { closeDownBack = value; Invalidate(); } }
        public Image MaxNormlBack { get { return maxNormlBack; } set { maxNormlBack = value; Invalidate(); } }
        public Image MaxMouseBack { get { return maxMouseBack; } set { maxMouseBack = value; Invalidate(); } }
        public Image MaxDownBack { get { return maxDownBack; } set { maxDownBack = value; Invalidate(); } }
        public Image MiniNormlBack { get { return miniNormlBack; } set { miniNormlBack = value; Invalidate(); } }
        public Image MiniMouseBack { get { return miniMouseBack; } set { miniMouseBack = value; Invalidate(); } }
        public Image MiniDownBack { get { return miniDownBack; } set { miniDownBack = value; Invalidate(); } }
        public Image RestoreNormlBack { get { return restoreNormlBack; } set { restoreNormlBack = value; Invalidate(); } }
        public Image RestoreMouseBack { get { return restoreMouseBack; } set { restoreMouseBack = value; Invalidate(); } }
        public Image RestoreDownBack { get { return restoreDownBack; } set { restoreDownBack = value; Invalidate(); } }
        /// <summary>自定义系统按钮，画在最小化按钮左边</summary>
        public CustomSysButtonCollection SysButtonItems { get { return sysButtonItems; } }

        #endregion

        #region 方法

        /// <summary>
        /// 控制按钮的总宽度，space 为真时加上按钮间距和偏移
        /// </summary>
        public int AllButtonWidth(bool space)
        {
            int width = 0;
            foreach (KeyValuePair<object, Rectangle> box in ControlBoxes())
                width += box.Value.Width + (space ? controlBoxSpace : 0);
            return space && width > 0 ? width - controlBoxSpace + controlBoxOffset.X : width;
        }

        /// <summary>
        /// 最大尺寸（无边框窗体的客户区即整个窗体）
        /// </summary>
        public Size MaximumSizeFromMaximinClientSize()
        {
            return MaximumSize;
        }

        /// <summary>
        /// 最小尺寸（无边框窗体的客户区即整个窗体）
        /// </summary>
        public Size MinimumSizeFromMiniminClientSize()
        {
            return MinimumSize;
        }

        /// <summary>
        /// 控制按钮及其区域，从右往左；键为 ControlBoxStyle 或 CmSysButton
        /// </summary>
        private List<KeyValuePair<object, Rectangle>> ControlBoxes()
        {
            List<KeyValuePair<object, Rectangle>> boxes = new List<KeyValuePair<object, Rectangle>>();
            if (!ControlBox)
                return boxes;
            int x = Width - controlBoxOffset.X;
            Action<object, Size> add = delegate (object key, Size size)
            {
                x -= size.Width;
                boxes.Add(new KeyValuePair<object, Rectangle>(key, new Rectangle(new Point(x, controlBoxOffset.Y), size)));
                x -= controlBoxSpace;
            };
            add(ControlBoxStyle.Close, closeBoxSize);
            if (MaximizeBox)
                add(ControlBoxStyle.Maximize, maxSize);
            if (MinimizeBox)
                add(ControlBoxStyle.Minimize, miniSize);
            foreach (CmSysButton button in sysButtonItems)
                add(button, button.Size);
            return boxes;
        }

        private object BoxAt(Point p)
        {
            foreach (KeyValuePair<object, Rectangle> box in ControlBoxes())
                if (box.Value.Contains(p))
                    return box.Key;
            return null;
        }

        /// <summary>
        /// 按钮状态对应的图片：按下、悬停（或按下后移出）、正常
        /// </summary>
        private Image BoxImage(object key)
        {
            ControlBoxState state = Equals(downBox, key) ? (Equals(hotBox, key) ? ControlBoxState.Pressed : ControlBoxState.PressedLeave)
                : Equals(hotBox, key) ? ControlBoxState.Hover : ControlBoxState.Normal;
            Image[] images;
            CmSysButton button = key as CmSysButton;
            if (button != null)
                images = new Image[] { button.NormlBack, button.MouseBack, button.DownBack };
            else if (ControlBoxStyle.Close.Equals(key))
                images = new Image[] { closeNormlBack, closeMouseBack, closeDownBack };
            else if (ControlBoxStyle.Minimize.Equals(key))
                images = new Image[] { miniNormlBack, miniMouseBack, miniDownBack };
            else if (WindowState == FormWindowState.Maximized)
                images = new Image[] { restoreNormlBack, restoreMouseBack, restoreDownBack };
            else
                images = new Image[] { maxNormlBack, maxMouseBack, maxDownBack };
            return images[state == ControlBoxState.Pressed ? 2 : state == ControlBoxState.Hover ? 1 : 0];
        }

        private void BoxClick(object key)
        {
            CmSysButton button = key as CmSysButton;
            if (button != null)
            {
                if (SysBottomClick != null)
                    SysBottomClick(this, new SysButtonEventArgs(button));
            }
            else if (ControlBoxStyle.Close.Equals(key))
                Close();
            else if (ControlBoxStyle.Minimize.Equals(key))
                WindowState = FormWindowState.Minimized;
            else if (WindowState == FormWindowState.Maximized)
                WindowState = FormWindowState.Normal;
            else
            {
                // 无边框窗体最大化时不盖住任务栏
                MaximizedBounds = Screen.FromControl(this).WorkingArea;
                WindowState = FormWindowState.Maximized;
            }
        }

        /// <summary>
        /// 鼠标所在的边框：1 左，2 上，4 右，8 下
        /// </summary>
        private int EdgeAt(Point p)
        {
            if (!canResize || WindowState != FormWindowState.Normal)
                return 0;
            return (p.X < borderPadding.Left ? 1 : 0) | (p.Y < borderPadding.Top ? 2 : 0)
                | (p.X >= Width - borderPadding.Right ? 4 : 0) | (p.Y >= Height - borderPadding.Bottom ? 8 : 0);
        }

        private static bool IsWindows
        {
            get { return Environment.OSVersion.Platform == PlatformID.Win32NT; }
        }

        private void SetRegion()
        {
            if (WindowState == FormWindowState.Maximized || roundStyle == RoundStyle.None || radius <= 0)
                Region = null;
            else
                SkinTools.CreateRegion(this, new Rectangle(Point.Empty, Size), radius, roundStyle);
        }

        #endregion

        #region 绘制

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
            Graphics g = e.Graphics;
            if (back != null)
            {
                Rectangle rect = backLayout ? ClientRectangle : new Rectangle(Point.Empty, back.Size);
                g.DrawImage(back, rect);
                if (backToColor)
                {
                    Rectangle right = new Rectangle(rect.Right - rect.Width / 5, rect.Y, rect.Width / 5 + 1, rect.Height);
                    Rectangle bottom = new Rectangle(rect.X, rect.Bottom - rect.Height / 5, rect.Width, rect.Height / 5 + 1);
                    using (LinearGradientBrush brush = new LinearGradientBrush(right, Color.Transparent, BackColor, LinearGradientMode.Horizontal))
                        g.FillRectangle(brush, right);
                    using (LinearGradientBrush brush = new LinearGradientBrush(bottom, Color.Transparent, BackColor, LinearGradientMode.Vertical))
                        g.FillRectangle(brush, bottom);
                }
                if (backShade)
                    ControlPaintEx.DrawGlass(g, new RectangleF(rect.X, rect.Y - rect.Height / 2, rect.Width, rect.Height), 120, 0);
            }
            if (borderPalace != null)
                ImageDrawRect.DrawRect(g, (Bitmap)borderPalace, ClientRectangle, Rectangle.FromLTRB(backRectangle.X, backRectangle.Y, backRectangle.Width, backRectangle.Height), 1, 1);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            SkinPaint(e.Graphics, this);
            base.OnPaint(e);
        }

        /// <summary>
        /// 绘制标题栏、图标、标题、控制按钮和边框
        /// </summary>
        public virtual void SkinPaint(Graphics g, TalteNiaMain f)
        {
            Rectangle caption = new Rectangle(0, 0, f.Width, f.captionHeight);
            if ((f.captionBackColorTop.A > 0 || f.captionBackColorBottom.A > 0) && caption.Height > 0)
            {
                using (LinearGradientBrush brush = new LinearGradientBrush(caption, f.captionBackColorTop, f.captionBackColorBottom, LinearGradientMode.Vertical))
                    g.FillRectangle(brush, caption);
            }
            int x = f.borderPadding.Left + 2;
            if (f.showDrawIcon && f.ShowIcon && f.Icon != null)
            {
                Rectangle icon = new Rectangle(x + f.iCoOffset.X, (f.captionHeight - 16) / 2 + f.iCoOffset.Y, 16, 16);
                g.DrawIcon(f.Icon, icon);
                x = icon.Right + 2;
            }
            if (f.effectCaption != TitleType.None && !string.IsNullOrEmpty(f.Text))
            {
                Color color = f.titleSuitColor ? (f.BackColor.GetBrightness() < 0.5f ? Color.White : Color.Black) : f.titleColor;
                Size size = TextRenderer.MeasureText(f.Text, f.captionFont);
                Point p = new Point(f.titleCenter ? (f.Width - size.Width) / 2 : x, (f.captionHeight - size.Height) / 2);
                p.Offset(f.titleOffset);
                if (f.effectCaption == TitleType.EffectTitle)
                {
                    using (Image title = SkinTools.ImageLightEffect(f.Text, f.captionFont, color, Color.White, 4))
                        g.DrawImage(title, p.X - 4, p.Y - 4);
                }
                else
                    TextRenderer.DrawText(g, f.Text, f.captionFont, p, color, TextFormatFlags.NoPrefix | TextFormatFlags.SingleLine);
            }
            foreach (KeyValuePair<object, Rectangle> box in f.ControlBoxes())
            {
                Image image = f.BoxImage(box.Key);
                if (image != null)
                    g.DrawImage(image, box.Value);
            }
            if (f.showBorder && f.WindowState != FormWindowState.Maximized)
            {
                using (new NewSmoothModeGraphics(g, SmoothingMode.AntiAlias))
                using (GraphicsPath outer = GraphicsPathHelper.CreatePath(new Rectangle(Point.Empty, f.Size), f.radius, f.roundStyle, true))
                using (GraphicsPath inner = GraphicsPathHelper.CreatePath(new Rectangle(1, 1, f.Width - 2, f.Height - 2), f.radius, f.roundStyle, true))
                using (Pen pen = new Pen(f.borderColor))
                using (Pen innerPen = new Pen(f.innerBorderColor))
                {
                    g.DrawPath(pen, outer);
                    g.DrawPath(innerPen, inner);
                }
            }
        }

        #endregion

        #region 鼠标：控制按钮、拖动、调整大小

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button != MouseButtons.Left)
                return;
            downBox = BoxAt(e.Location);
            if (downBox != null)
            {
                hotBox = downBox;
                Invalidate();
                return;
            }
            resizeEdge = EdgeAt(e.Location);
            moving = resizeEdge == 0 && WindowState == FormWindowState.Normal
                && (Mobile == MobileStyle.Mobile || (Mobile == MobileStyle.TitleMobile && e.Y < captionHeight));
            downMouse = Control.MousePosition;
            downBounds = Bounds;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            Point mouse = Control.MousePosition;
            int dx = mouse.X - downMouse.X, dy = mouse.Y - downMouse.Y;
            if (moving)
            {
                Location = new Point(downBounds.X + dx, downBounds.Y + dy);
                return;
            }
            if (resizeEdge != 0)
            {
                int left = downBounds.Left, top = downBounds.Top, right = downBounds.Right, bottom = downBounds.Bottom;
                if ((resizeEdge & 1) != 0) left = Math.Min(left + dx, right - Math.Max(MinimumSize.Width, 1));
                if ((resizeEdge & 2) != 0) top = Math.Min(top + dy, bottom - Math.Max(MinimumSize.Height, 1));
                if ((resizeEdge & 4) != 0) right += dx;
                if ((resizeEdge & 8) != 0) bottom += dy;
                Bounds = Rectangle.FromLTRB(left, top, right, bottom);
                return;
            }
            object hot = BoxAt(e.Location);
            if (!Equals(hot, hotBox))
            {
                hotBox = hot;
                Invalidate();
            }
            int edge = downBox == null ? EdgeAt(e.Location) : 0;
            Cursor = edge == 0 ? Cursors.Default : edge == 1 || edge == 4 ? Cursors.SizeWE : edge == 2 || edge == 8 ? Cursors.SizeNS
                : edge == 3 || edge == 12 ? Cursors.SizeNWSE : Cursors.SizeNESW;
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            object down = downBox;
            downBox = null;
            moving = false;
            resizeEdge = 0;
            if (down != null)
            {
                Invalidate();
                if (Equals(BoxAt(e.Location), down))
                    BoxClick(down);
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            hotBox = null;
            Cursor = Cursors.Default;
            Invalidate();
        }

        #endregion

        #region 窗体事件

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            if (ShowSystemMenu && IsWindows)
                TalteNiaForm.CommonClass.SetTaskMenu(this);
        }

        protected override void OnLoad(EventArgs e)
        {
            TalteNiaMain owner = Owner as TalteNiaMain;
            if (owner != null && InheritBack)
                Back = owner.Back;
            if (owner != null && InheritTheme)
            {
                BorderColor = owner.BorderColor;
                InnerBorderColor = owner.InnerBorderColor;
                TitleColor = owner.TitleColor;
                BackColor = owner.BackColor;
            }
            base.OnLoad(e);
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            // 阴影窗体是分层窗口（user32），只在 Windows 上创建
            if (Visible && skin == null && shadow && !IsMdiChild && !DesignMode && IsWindows)
            {
                skin = new TalteNiaForm(this);
                skin.Show();
                Activate();
            }
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            if (skin != null)
                skin.Close();
            base.OnFormClosed(e);
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            SetRegion();
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            Invalidate();
        }

        protected override void OnDragEnter(DragEventArgs e)
        {
            base.OnDragEnter(e);
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
                e.Effect = DragDropEffects.Copy;
        }

        protected override void OnDragDrop(DragEventArgs e)
        {
            base.OnDragDrop(e);
            string[] files = e.Data.GetData(DataFormats.FileDrop) as string[];
            if (files != null && files.Length > 0)
            {
                try { Back = Image.FromFile(files[0]); }
                catch (OutOfMemoryException) { } // 不是图片文件
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                sysButtonItems.Dispose();
            base.Dispose(disposing);
        }

        #endregion
    }
}

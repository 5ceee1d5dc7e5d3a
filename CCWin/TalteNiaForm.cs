/*
 * Draws a drop shadow for a borderless main window in a separate layered window that sits behind
 * it, ShadowWidth larger on every side, and follows it around. The constructor sizes and places
 * this form, hooks the main window's move, resize and visibility events, then calls SetBits.
 * SetBits renders the shadow into an off-screen bitmap from a supplied shadow image, as a plain
 * straight frame, or as gradient edges plus four gradient corners, or leaves it blank. It then
 * pushes that bitmap to the window with UpdateLayeredWindow. Closing the form disposes it, and
 * disposal frees the bitmap pointers recorded in IntPtrCollection.
 */
#region 命名空间

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using CCWin.Win32;
using M_Model;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

#endregion

namespace CCWin
{
    /// <summary>
    /// CCSkin换肤引擎之 阴影窗体 (为了性能优化，通过用P/Invoke实现)
    /// </summary>
    public class TalteNiaForm : Form
    {
        #region  声明

        /// <summary>
        /// TalteNiaForm.CommonClass
        /// 通用类
        /// </summary>
        public class CommonClass
        {
            /// <summary>
            /// Reads the window's value at index -16 and writes it back with two extra bits ORed
            /// in, so bits already set are kept; reading form.Handle creates the window handle if
            /// it does not exist yet.
            /// </summary>
            public static void SetTaskMenu(Form form)
            {

                int style = NativeMethods.GetWindowLong(new System.Runtime.InteropServices.HandleRef(form, form.Handle), -16);
                NativeMethods.SetWindowLong(new System.Runtime.InteropServices.HandleRef(form, form.Handle), -16, style | 524288 | 131072);
            }

        }

        /// <summary>
        /// 阴影所属的主窗体
        /// </summary>
        private TalteNiaMain TalteNiaMain1;

        /// <summary>
        /// 阴影颜色
        /// </summary>
        public Color[] ShadowColors = { Color.FromArgb(60, Color.Black), Color.Transparent };

        /// <summary>
        /// 边角颜色
        /// </summary>
        public Color[] CornerColors = { Color.FromArgb(155, Color.Black), Color.Transparent };

        /// <summary>
        /// IntPtr集合，用来储存需要释放的指针
        /// </summary>
        private List<IntPtr> IntPtrCollection = new List<IntPtr>();

        /// <summary>
        /// 组件容器
        /// </summary>
        private IContainer components = null;

        #endregion

        #region TalteNiaForm

        /// <summary>
        /// 创建CCSkinForm窗口对象的新实例
        /// </summary>
        public TalteNiaForm(TalteNiaMain main)
        {
            // InitializeComponent runs before the main window is stored, and settings it makes,
            // such as TopMost, are then overwritten from the main window below.
            InitializeComponent();
            this.TalteNiaMain1 = main;
            InitializeStyles();
            // The shadow takes the main window's TopMost so both sit in the same band, and the
            // main window is then brought in front so the shadow stays behind it.
            this.TopMost = TalteNiaMain1.TopMost;
            TalteNiaMain1.TopMost = this.TopMost;
            //让CCSkinMain处于CCSkinForm上方
            this.TalteNiaMain1.BringToFront();
            //不在任务栏显示
            this.ShowInTaskbar = false;
            FormBorderStyle = FormBorderStyle.None;
            // Offsets up and left by ShadowWidth, e.g. a main window at (100,100) with ShadowWidth
            // 10 puts the shadow at (90,90).
            this.Location = new Point(TalteNiaMain1.Location.X - TalteNiaMain1.ShadowWidth, TalteNiaMain1.Location.Y - TalteNiaMain1.ShadowWidth);
            this.Icon = TalteNiaMain1.Icon;
            this.ShowIcon = TalteNiaMain1.ShowIcon;
            // Grows by one ShadowWidth on each side, e.g. a 300x200 main window gives a 320x220
            // shadow.
            this.Width = TalteNiaMain1.Width + TalteNiaMain1.ShadowWidth * 2;
            this.Height = TalteNiaMain1.Height + TalteNiaMain1.ShadowWidth * 2;
            // A move only needs a reposition, because the shadow bitmap does not depend on
            // location.
            this.TalteNiaMain1.LocationChanged += delegate
            {
                this.Location = new Point(TalteNiaMain1.Left - TalteNiaMain1.ShadowWidth, TalteNiaMain1.Top - TalteNiaMain1.ShadowWidth);
            };
            // A size change needs a full SetBits, since the bitmap size and the edge lengths all
            // come from the main window's size.
            this.TalteNiaMain1.SizeChanged += delegate
            {
                SetBits();
            };
            // Visibility is mirrored only while Shadow is on; with Shadow off, hiding or showing
            // the main window leaves this form as it is.
            this.TalteNiaMain1.VisibleChanged += delegate
            {
                if (TalteNiaMain1.Shadow)
                {
                    this.Visible = TalteNiaMain1.Visible;
                }
            };
            // First render; SetBits reads Handle, which creates the window so UpdateLayeredWindow
            // has a target.
            SetBits();
            ShadowFormShown();
            // Releases the bitmap pointers SetBits records once the form is gone.
            this.Disposed += new EventHandler(TalteNiaForm_Disposed);
        }
        #endregion

        #region CreateParams

        /// <summary>
        /// 创建分层窗口
        /// </summary>
        protected override CreateParams CreateParams
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // The bit is ORed onto the base extended style so existing bits stay; this is the
                // layered style the summary names, which UpdateLayeredWindow in SetBits relies on.
                CreateParams v_cp = base.CreateParams;
                v_cp.ExStyle = v_cp.ExStyle | 524288;
                return v_cp;
            }
        }

        #endregion

        #region InitializeStyles

        /// <summary>
        /// 设置双缓冲绘制样式
        /// </summary>
        private void InitializeStyles()
        {
            // UpdateStyles applies the new flags to the window's current style bits.
            SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer | ControlStyles.OptimizedDoubleBuffer, true);
            UpdateStyles();
        }

        #endregion

        #region OnClosed

        /// <summary>
        /// 关闭时释放窗体
        /// </summary>
        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            // Disposing on close ends the form's life, which raises Disposed and frees the
            // recorded pointers, so a closed shadow cannot be shown again.
            this.Dispose();
        }

        #endregion

        #region ShadowFormShown

        /// <summary>
        /// 设置为分层且鼠标穿透的窗口
        /// </summary>
        private void ShadowFormShown()
        {
            NativeMethods.GetWindowLong(this.Handle, -20);

            // Writes a fixed extended style, replacing the whole set rather than adding to it; per
            // the summary this leaves the window layered and lets mouse input pass through to
            // windows beneath.
            NativeMethods.SetWindowLong(this.Handle, -20, 524320);
        }
        #endregion

        /// <summary>
        /// 绘制边角阴影
        /// </summary>
        /// <param name="graphics">graphics</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DrawCornerShaow(Graphics graphics)
        {
            int alpha;
            Size cor_Size, leftTopSize, leftBottomSize;

            // Refreshed on every call, so a changed ShadowColor on the main window shows at the
            // next SetBits; the edges always use alpha 60.
            ShadowColors[0] = Color.FromArgb(60, TalteNiaMain1.ShadowColor);
            int shadowWidth = TalteNiaMain1.ShadowWidth;
            // Corner alpha depends on width, e.g. ShadowWidth 10 gives 155, 30 gives 140 and 120
            // gives 180.
            if (shadowWidth <= 4)
                alpha = 180;
            else if (shadowWidth <= 15)
                alpha = 155;
            else if (shadowWidth <= 50)
                alpha = 140;
            else if (shadowWidth <= 100)
                alpha = 135;
            else
                alpha = 180;
            CornerColors[0] = Color.FromArgb(alpha, TalteNiaMain1.ShadowColor);

            // Each corner square is ShadowWidth plus Radius per side, e.g. 10 and 5 give 15x15.
            cor_Size = new Size(TalteNiaMain1.ShadowWidth + TalteNiaMain1.Radius, TalteNiaMain1.ShadowWidth + TalteNiaMain1.Radius);
            // The edges are the strips between corners: for a 320x220 shadow with 15x15 corners,
            // top and bottom strips are 290x10 and left and right are 10x190.
            leftBottomSize = new Size(TalteNiaMain1.ShadowWidth, Size.Height - cor_Size.Height * 2);
            leftTopSize = new Size(Size.Width - cor_Size.Width * 2, TalteNiaMain1.ShadowWidth); //不绘制中间的椭圆

            // Edges are drawn first, then the corners fill the four squares they leave out.
            LeftToRightShadow(graphics, leftTopSize, leftBottomSize, cor_Size);
            DrawCorners(graphics, cor_Size);
        }

        /// <summary>
        /// 绘制阴影
        /// </summary>
        /// <param name="graphics">graphics</param>
        /// <param name="cor_Size">cor_Size</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DrawCorners(Graphics graphics, Size cor_Size)
        {
            ShadowPainter painter = new ShadowPainter();
            painter.graphics = graphics;
            painter.corSize = cor_Size;
            painter.owner = this;
            // Each call draws one corner; 9 falls into DrawCorner's default branch, the
            // bottom-right corner.
            Action<int> action = new Action<int>(painter.DrawCorner);
            action(1);
            action(3);
            action(7);
            action(9);
        }

        /// <summary>
        /// 绘制四条边的渐变阴影
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LeftToRightShadow(Graphics graphics, Size leftTopSize, Size leftBottomSize, Size cor_Size)
        {
            // With the 15x15 corner and ShadowWidth 10 on a 320x220 form, the strips start at top
            // (15,0), left (0,15), right (310,15) and bottom (15,210).
            Rectangle rectangle1 = new Rectangle(new Point(cor_Size.Width, 0), leftTopSize);
            Rectangle rectangle2 = new Rectangle(new Point(0, cor_Size.Width), leftBottomSize);
            Rectangle rectangle4 = new Rectangle(new Point(this.Size.Width - TalteNiaMain1.ShadowWidth, cor_Size.Width), leftBottomSize);
            Rectangle rectangle3 = new Rectangle(new Point(cor_Size.Width, this.Size.Height - TalteNiaMain1.ShadowWidth), leftTopSize);

            // Each gradient runs from ShadowColors[1] on the outer side to ShadowColors[0] next to
            // the main window; right and bottom swap the order because their outer side is at the
            // far end.
            using (LinearGradientBrush topBrush = new LinearGradientBrush(rectangle1, ShadowColors[1], ShadowColors[0], LinearGradientMode.Vertical))
            using (LinearGradientBrush leftBrush = new LinearGradientBrush(rectangle2, ShadowColors[1], ShadowColors[0], LinearGradientMode.Horizontal))
            using (LinearGradientBrush rightBrush = new LinearGradientBrush(rectangle4, ShadowColors[0], ShadowColors[1], LinearGradientMode.Horizontal))
            using (LinearGradientBrush bottomBrush = new LinearGradientBrush(rectangle3, ShadowColors[0], ShadowColors[1], LinearGradientMode.Vertical))
            {
                graphics.FillRectangle(topBrush, rectangle1);
                graphics.FillRectangle(leftBrush, rectangle2);
                graphics.FillRectangle(rightBrush, rectangle4);
                graphics.FillRectangle(bottomBrush, rectangle3);
            }
        }

        #region 绘制纯边框形状

        /// <summary>
        /// 绘制纯边框窗口
        /// </summary>
        /// <returns>Bitmap.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private Bitmap GetStraightBitMap()
        {
            return (Bitmap)PaintStraightFrameForm(TalteNiaMain1.ShadowColor, ClientRectangle);
        }

        /// <summary>
        /// 绘制无边角的窗口
        /// </summary>
        /// <param name="shadowColor">阴影颜色</param>
        /// <param name="clientRectangle">客户端区域，一般是<see cref="Control.ClientRectangle"/> </param>
        /// <returns>图片 <see cref="Image"/></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private Image PaintStraightFrameForm(Color shadowColor, Rectangle clientRectangle)
        {
            // A 32bpp ARGB bitmap keeps undrawn pixels transparent and passes the pixel format
            // check in SetBits.
            Bitmap bitmap = new Bitmap(clientRectangle.Width, clientRectangle.Height, PixelFormat.Format32bppArgb);
            Rectangle rect = clientRectangle;
            Graphics rectangle = Graphics.FromImage(bitmap);
            // The outline lies one pixel outside the main window: with ShadowWidth 10 and a
            // 300-wide main window, lines fall at x=9 and x=310 while the window covers 10 to 309.
            Rectangle arcRectangle = new Rectangle(TalteNiaMain1.ShadowWidth - 1, TalteNiaMain1.ShadowWidth - 1,
                TalteNiaMain1.Width + 1,
                TalteNiaMain1.Height + 1);

            using (Pen penBlinkBlack = new Pen(Color.FromArgb(30, shadowColor)))
            {
                // The pen is centred on the client edge, so half of it falls outside the bitmap;
                // with ShadowWidth 10 the width is 18 and 9 pixels show, leaving a one-pixel gap
                // before the outline.
                penBlinkBlack.Width = TalteNiaMain1.ShadowWidth * 2 - 2;
                rectangle.DrawRectangle(penBlinkBlack, rect);
            }

            //外部阴影线
            using (Pen pen = new Pen(Color.FromArgb(60, shadowColor)))
            {
                rectangle.DrawRectangle(pen, arcRectangle);
            }
            rectangle.Flush();
            rectangle.Dispose();

            // The caller owns the returned bitmap; SetBits disposes it in its finally block.
            return bitmap;
        }
        #endregion

        #region SetBits

        /// <summary>
        /// 使用分层窗口需要设置窗口，达到边角透明效果
        /// </summary>
        public void SetBits()
        {
            // SizeChanged can still fire after this form is disposed, and reading Handle on a live
            // form creates it if needed.
            if (this.IsDisposed)
                return;
            if (this.Handle == IntPtr.Zero)
                return;

            // Size and location are recomputed on every call so a resize of the main window is
            // followed.
            this.Width = TalteNiaMain1.Width + TalteNiaMain1.ShadowWidth * 2;
            this.Height = TalteNiaMain1.Height + TalteNiaMain1.ShadowWidth * 2;
            this.Location = new Point(TalteNiaMain1.Left - TalteNiaMain1.ShadowWidth, TalteNiaMain1.Top - TalteNiaMain1.ShadowWidth);

            // The new bitmap is 32bpp ARGB and fully transparent, so when no branch draws
            // (maximized, shadow off or MDI child) the window shows nothing.
            Bitmap bitmap = new Bitmap(this.Width, this.Height);
            Graphics graphics = Graphics.FromImage(bitmap);
            graphics.SmoothingMode = SmoothingMode.HighQuality;
            graphics.PixelOffsetMode = PixelOffsetMode.HighQuality;

            if (TalteNiaMain1.WindowState != FormWindowState.Maximized && TalteNiaMain1.Shadow && !TalteNiaMain1.IsMdiChild)
            {
                // Precedence is the supplied shadow image, then the straight frame, then the
                // gradient edges and corners.
                if (TalteNiaMain1.ShadowPalace != null)
                {
                    Rectangle shadowRect = TalteNiaMain1.ShadowRectangle;
                    // Stretches the supplied image over the whole client area, using
                    // ShadowRectangle to build the rectangle handed to ImageDrawRect.DrawRect.
                    ImageDrawRect.DrawRect(graphics, (Bitmap)TalteNiaMain1.ShadowPalace, ClientRectangle, Rectangle.FromLTRB(shadowRect.X, shadowRect.Y, shadowRect.Width, shadowRect.Height), 1, 1);
                }
                else if (TalteNiaMain1.IsShadowStraight)
                {
                    // The blank bitmap is released before being replaced by the straight-frame
                    // bitmap of client size.
                    graphics.Dispose();
                    bitmap.Dispose();
                    bitmap = GetStraightBitMap();
                }
                else
                {
                    DrawCornerShaow(graphics);
                }
            }

            // UpdateLayeredWindow with per-pixel alpha needs an alpha-capable format, so any other
            // format throws with a resource string.
            if (!Image.IsCanonicalPixelFormat(bitmap.PixelFormat) || !Image.IsAlphaPixelFormat(bitmap.PixelFormat))
                throw new ApplicationException(Resources2.ResourceLookup.GetString(0));

            IntPtr hObject = IntPtr.Zero;
            IntPtr dc1 = NativeMethods.GetDC(IntPtr.Zero); //屏幕DC
            IntPtr hBitmap = IntPtr.Zero;
            IntPtr dc2 = NativeMethods.CreateCompatibleDC(dc1); //创建一个新的显示源
            try
            {
                NativeMethods.Point topPos = new NativeMethods.Point(this.Left, this.Top);
                NativeMethods.Size size = new NativeMethods.Size(this.Width, this.Height);
                NativeMethods.BLENDFUNCTION blend = new NativeMethods.BLENDFUNCTION();
                NativeMethods.Point pointSource = new NativeMethods.Point(0, 0);
                // Converts the bitmap to a GDI bitmap handle; IntPtrCollection is passed along and
                // later handed to DisposeObject by the Disposed handler.
                hBitmap = CommonHelperJia.GetBitMapInptr(bitmap, Color.FromArgb(0), IntPtrCollection);
                // The object previously selected into the memory DC is kept so it can be restored
                // before the new bitmap is deleted.
                hObject = NativeMethods.SelectObject(dc2, hBitmap);
                blend.BlendOp = 0;
                // The constant alpha comes from a resource string; byte.Parse throws unless it is
                // a whole number from 0 to 255.
                blend.SourceConstantAlpha = byte.Parse(Resources2.ResourceLookup.GetString(504));
                blend.AlphaFormat = 1;
                blend.BlendFlags = 0;
                // Places, sizes and paints the window in one call, using topPos and size from
                // above and reading the memory DC from (0,0).
                NativeMethods.UpdateLayeredWindow(this.Handle, dc1, ref topPos, ref size,
                    dc2,
                    ref pointSource, 0, ref blend, 2);
            }
            finally
            {
                // Only runs when a handle was made; the old object goes back in first because a
                // GDI bitmap should not be deleted while selected into a DC.
                if (hBitmap != IntPtr.Zero)
                {
                    NativeMethods.SelectObject(dc2, hObject);
                    NativeMethods.DeleteObject(hBitmap);
                }
                // Both DCs are released even when drawing threw, and the managed bitmap is
                // disposed since its pixels now live in the layered window.
                NativeMethods.ReleaseDC(IntPtr.Zero, dc1); //屏幕DC
                NativeMethods.DeleteDC(dc2); //删除用于本次操作的临时DC
                graphics.Dispose();
                bitmap.Dispose();
            }
        }

        #endregion

        #region Dispose

        /// <summary>
        /// 释放资源
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container when it exists, then lets the base form release its
            // own resources.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region InitializeComponent

        /// <summary>
        /// 组件设计器生成的代码
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new SizeF(6f, 12f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackgroundImageLayout = ImageLayout.None;
            this.ClientSize = new Size(259, 271);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = Resources2.ResourceLookup.GetString(514);
            this.Text = Resources2.ResourceLookup.GetString(44);
            this.TopMost = true;
            this.ResumeLayout(false);
        }

        #endregion

        #region 释放

        /// <summary>
        /// 窗体释放时释放已创建的位图句柄
        /// </summary>
        private void TalteNiaForm_Disposed(object sender, EventArgs e)
        {
            // Frees the pointers gathered across all SetBits calls, after the last use of the
            // window.
            CommonHelperJia.DisposeObject(IntPtrCollection);
        }
        #endregion

        #region ShadowPainter

        /// <summary>
        /// 绘制圆角阴影
        /// </summary>
        private sealed class ShadowPainter
        {
            /// <summary>
            /// DrawCorners fills these before drawing; owner gives access to the main window's
            /// Radius and ShadowWidth and to this form's size and CornerColors.
            /// </summary>
            public TalteNiaForm owner;
            public Graphics graphics;
            public Size corSize;

            /// <summary>
            /// 绘制一个边角
            /// </summary>
            /// <param name="n">1 左上，3 右上，7 左下，其余为右下</param>
            public void DrawCorner(int n)
            {
                using (GraphicsPath path = new GraphicsPath())
                {
                    int radius = owner.TalteNiaMain1.Radius;
                    int shadowWidth = owner.TalteNiaMain1.ShadowWidth;
                    // The outer ellipse box is twice the corner square, so a 90 degree arc spans
                    // exactly one corner, e.g. corSize 15 gives 30x30.
                    Size arcSize = new Size(corSize.Width * 2, corSize.Height * 2);
                    Size innerSize = new Size(radius * 2, radius * 2);
                    Point location;
                    float startAngle;
                    PointF center;
                    Point lineStart, lineEnd;

                    // Case 1 sits at (0,0) with its arc starting at 180 degrees, 3 at top-right
                    // from 270, 7 at bottom-left from 90, and the default at bottom-right from 0.
                    switch (n)
                    {
                        case 1:
                            location = new Point(0, 0);
                            startAngle = 180f;
                            // With a 30x30 arc box and Radius 5 the gradient centre for this
                            // corner is (25,25).
                            center = new PointF(arcSize.Width - innerSize.Width * 0.5f, arcSize.Height - innerSize.Height * 0.5f);
                            lineStart = new Point(corSize.Width, shadowWidth);
                            lineEnd = new Point(shadowWidth, corSize.Height);
                            break;
                        case 3:
                            location = new Point(owner.Width - arcSize.Width, 0);
                            startAngle = 270f;
                            center = new PointF(location.X + innerSize.Width * 0.5f, arcSize.Height - innerSize.Height * 0.5f);
                            lineStart = new Point(owner.Width - shadowWidth, corSize.Height);
                            lineEnd = new Point(owner.Width - corSize.Width, shadowWidth);
                            break;
                        case 7:
                            location = new Point(0, owner.Height - arcSize.Height);
                            startAngle = 90f;
                            center = new PointF(arcSize.Width - innerSize.Width * 0.5f, location.Y + innerSize.Height * 0.5f);
                            lineStart = new Point(shadowWidth, owner.Height - corSize.Height);
                            lineEnd = new Point(corSize.Width, owner.Height - shadowWidth);
                            break;
                        default:
                            location = new Point(owner.Width - arcSize.Width, owner.Height - arcSize.Height);
                            startAngle = 0f;
                            center = new PointF(location.X + innerSize.Width * 0.5f, location.Y + innerSize.Height * 0.5f);
                            lineStart = new Point(owner.Width - corSize.Width, owner.Height - shadowWidth);
                            lineEnd = new Point(owner.Width - shadowWidth, owner.Height - corSize.Height);
                            break;
                    }

                    Rectangle outerRect = new Rectangle(location, arcSize);
                    // The inner box is centred in the outer one, e.g. (30-10)/2 gives (10,10) with
                    // size 10x10 at the top-left corner.
                    Point innerLocation = new Point(location.X + (arcSize.Width - innerSize.Width) / 2, location.Y + (arcSize.Height - innerSize.Height) / 2);
                    Rectangle innerRect = new Rectangle(innerLocation, innerSize);

                    path.AddArc(outerRect, startAngle, 90f);
                    // Above Radius 3 the path closes with the inner arc traced backwards;
                    // otherwise a straight line between the inner ends of the two edge strips
                    // closes it.
                    if (radius > 3)
                    {
                        path.AddArc(innerRect, startAngle + 90f, -90f);
                    }
                    else
                    {
                        path.AddLine(lineStart, lineEnd);
                    }

                    using (PathGradientBrush brush = new PathGradientBrush(path))
                    {
                        // Position 0 is the path outline and 1 the centre point, so
                        // CornerColors[1] sits on the outline and CornerColors[0] at the centre;
                        // with the defaults the corner is darkest near the centre and transparent
                        // at the outline.
                        Color[] colors = new Color[2];
                        float[] positions = new float[2];
                        ColorBlend blend = new ColorBlend();
                        colors[0] = owner.CornerColors[1];
                        colors[1] = owner.CornerColors[0];
                        positions[0] = 0f;
                        positions[1] = 1f;
                        blend.Colors = colors;
                        blend.Positions = positions;
                        brush.InterpolationColors = blend;
                        brush.CenterPoint = center;
                        graphics.FillPath(brush, path);
                    }
                }
            }
        }

        #endregion
    }
}

/*
 * NCPanel is a WinForms panel that draws its own non-client frame, a band borderWidth pixels wide
 * on every side, with corners rounded by Radius and RoundStyle. WndProc routes WM_NCCALCSIZE to
 * WmNcCalcSize, which shrinks the client area by that width. It routes paint messages to
 * WmNcPaint, which draws the band and its outline. Both WmNcPaint and OnPaintBackground use
 * DrawTransparentBackground to copy the parent's rendered pixels under the panel. GetWindowInfo
 * supplies the client offset inside the window that these copies rely on.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using CCWin.SkinControl;
using CCWin.SkinClass;
using CCWin.Win32.Struct;
using CCWin.Win32;
using CCWin.Win32.Const;

namespace CCWin.SkinControl
{
    [ToolboxItem(false), Browsable(false), DesignTimeVisible(false)]
    public class NCPanel : Panel
    {
        private PanelColorTable colorTable;
        private int borderWidth = 2;
        private int radius = 6;
        private RoundStyle roundStyle = RoundStyle.All;

        /// <summary>
        /// Enables double buffering and user painting, and turns scrolling on by default.
        /// </summary>
        public NCPanel()    {            
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint, true);
            AutoScroll = true;            
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public PanelColorTable ColorTable
        {
            get
            {
                // The table is created lazily on first read, so the getter never returns null.
                if (this.colorTable == null)
                {
                    this.colorTable = new PanelColorTable();
                }
                return this.colorTable;
            }
            set
            {
                this.colorTable = value;
                this.Invalidate();
            }
        }

        [DefaultValue(6)]
        public int Radius
        {
            get
            {
                return radius;
            }
            set
            {
                // The comparison uses the raw value and the clamp comes after it. Setting 1 when
                // radius is 6 stores 2, and setting 1 again then redraws with the same value.
                if (value != radius)
                {
                    radius = value < 2 ? 2 : value;
                    Redraw();
                }
            }
        }

        [DefaultValue(typeof(RoundStyle), "15")]
        public RoundStyle RoundStyle
        {
            get
            {
                return roundStyle;
            }
            set
            {
                // Only a real change triggers Redraw, which repaints the rounded frame.
                if (value != roundStyle)
                {
                    roundStyle = value;
                    Redraw();
                }
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
        public BorderStyle BorderStyle
        {
            get
            {
                return base.BorderStyle;
            }
            // Assignments are ignored and the base value is always returned, so the frame drawn
            // here is the only border.
            set
            {
            }
        }

        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        public override bool AutoScroll
        {
            get
            {
                return base.AutoScroll;
            }
            set
            {
                base.AutoScroll = value;
            }
        }

        [DefaultValue(2)]
        public int BorderWidth//边框的宽度
        {
            get
            {
                return this.borderWidth;
            }
            set
            {
                // Values below 1 become 1. ChangeFrame follows so that the non-client size is
                // recalculated with the new width.
                if (this.borderWidth != value)
                {
                    this.borderWidth = (value < 1) ? 1 : value;
                    this.ChangeFrame();
                }
            }
        }

        protected override void WndProc(ref Message m)
        {
            switch (m.Msg)
            {
                // WM_PAINT and WM_NCPAINT both let the base handler run first, then redraw the
                // frame so that it is painted after the base handler has run.
                case Msgs.WM_PAINT:
                case Msgs.WM_NCPAINT:
                    {
                        base.WndProc(ref m);
                        this.WmNcPaint(ref m);
                        return;
                    }
                case Msgs.WM_NCCALCSIZE:
                    {
                        // The rectangle is adjusted before the base handler sees the message.
                        this.WmNcCalcSize(ref m);
                        base.WndProc(ref m);
                        return;
                    }
                default:
                    {
                        base.WndProc(ref m);
                        return;
                    }
            }
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            Graphics graphics = e.Graphics;
            // With an image, the image is laid out over the whole window size so that it lines up
            // with the frame that WmNcPaint paints from the same image.
            if (base.BackgroundImage != null)
            {
                Rectangle rectangle = new Rectangle(Point.Empty, base.Size);
                Rectangle clientRectangle = base.ClientRectangle;
                WINDOWINFO windowinfo = this.GetWindowInfo();
                // Offset of the client area inside the window. With borderWidth 2 this is (2,2),
                // so the copy takes the image pixels that sit under the client area.
                Point point = new Point(windowinfo.rcClient.Left - windowinfo.rcWindow.Left, windowinfo.rcClient.Top - windowinfo.rcWindow.Top);
                IntPtr hDC = graphics.GetHdc();
                try
                {
                    using (ImageDc dc = new ImageDc(rectangle.Width, rectangle.Height))
                    {
                        using (Graphics graphics2 = Graphics.FromHdc(dc.Hdc))
                        {
                            ControlPaintEx.DrawBackgroundImage(graphics2, base.BackgroundImage, this.BackColor, base.BackgroundImageLayout, rectangle, rectangle);
                        }
                        NativeMethods.BitBlt(hDC, clientRectangle.X, clientRectangle.Y, clientRectangle.Width, clientRectangle.Height, dc.Hdc, point.X, point.Y, 0xcc0020);
                    }
                }
                catch
                {
                }
                finally
                {
                    graphics.ReleaseHdc(hDC);
                }
            }
            else if (this.BackColor != Color.Transparent)
            {
                base.OnPaintBackground(e);
            }
            else
            {
                // A transparent BackColor with no image falls back to copying the parent's pixels.
                IntPtr hdc = graphics.GetHdc();
                try
                {
                    WINDOWINFO windowinfo = this.GetWindowInfo();
                    Point point = new Point(windowinfo.rcClient.Left - windowinfo.rcWindow.Left, windowinfo.rcClient.Top - windowinfo.rcWindow.Top);
                    // Location plus the client offset locates the client area in the parent. At
                    // Location (10,20) with borderWidth 2, copying starts at (12,22) of the
                    // parent's rendering.
                    this.DrawTransparentBackground(hdc, this.ClientRectangle, base.Location + new Size(point));
                }
                catch
                {
                }
                finally
                {
                    graphics.ReleaseHdc(hdc);
                }
            }
        }

        protected virtual void WmNcCalcSize(ref Message m)
        {
            // A nonzero wParam means lParam points to an NCCALCSIZE_PARAMS structure whose first
            // rectangle is adjusted. Otherwise lParam is a single RECT.
            if (m.WParam != IntPtr.Zero)
            {
                NCCALCSIZE_PARAMS nccalcsize_params = (NCCALCSIZE_PARAMS)m.GetLParam(typeof(NCCALCSIZE_PARAMS));
                // Each edge moves inward by borderWidth. A 100x50 window with width 2 yields a
                // 96x46 client area.
                nccalcsize_params.rgrc0.Bottom -= this.borderWidth;
                nccalcsize_params.rgrc0.Left += this.borderWidth;
                nccalcsize_params.rgrc0.Right -= this.borderWidth;
                nccalcsize_params.rgrc0.Top += this.borderWidth;
                Marshal.StructureToPtr(nccalcsize_params, m.LParam, false);
            }
            else
            {
                RECT lParam = (RECT)m.GetLParam(typeof(RECT));
                lParam.Bottom -= this.borderWidth;
                lParam.Left += this.borderWidth;
                lParam.Right -= this.borderWidth;
                lParam.Top += this.borderWidth;
                Marshal.StructureToPtr(lParam, m.LParam, true);
            }
            m.Result = Result.FALSE;
        }

        protected virtual void WmNcPaint(ref Message m)
        {
            // GetWindowDC covers the whole window, frame included, and is released in finally.
            IntPtr hdc = NativeMethods.GetWindowDC(m.HWnd);
            if (hdc == IntPtr.Zero)
            {
                return;
            }
            try
            {
                Rectangle bounds = new Rectangle(Point.Empty, this.Size);
                Rectangle clientRectangle = base.ClientRectangle;
                // ClientRectangle is relative to the client origin. Shifting it by borderWidth
                // places it in window coordinates for clipping.
                clientRectangle.X = this.borderWidth;
                clientRectangle.Y = this.borderWidth;
                using (ImageDc dc = new ImageDc(base.Width, base.Height))
                {
                    // The client area is excluded so only the frame band receives the parent
                    // background.
                    NativeMethods.ExcludeClipRect(dc.Hdc, clientRectangle.Left, clientRectangle.Top, clientRectangle.Right, clientRectangle.Bottom);
                    this.DrawTransparentBackground(dc.Hdc, bounds, this.Location);
                    using (Graphics graphics = Graphics.FromHdc(dc.Hdc))
                    {
                        using (GraphicsPath path = GraphicsPathHelper.CreatePath(bounds, this.radius, this.roundStyle, true))
                        {
                            // Fill is limited to the rounded shape minus the client area. Corners
                            // outside the path keep the parent background drawn just before.
                            graphics.SetClip(path);
                        }
                        graphics.ExcludeClip(clientRectangle);
                        if (base.BackgroundImage != null)
                        {
                            ControlPaintEx.DrawBackgroundImage(graphics, base.BackgroundImage, this.BackColor, base.BackgroundImageLayout, bounds, bounds);
                        }
                        else if (this.BackColor != Color.Transparent)
                        {
                            using (Brush brush = new SolidBrush(this.BackColor))
                            {
                                graphics.FillRectangle(brush, bounds);
                            }
                        }
                        // The clip is cleared so the full outline path can be stroked.
                        graphics.ResetClip();
                        using (GraphicsPath path2 = GraphicsPathHelper.CreatePath(bounds, this.radius, this.roundStyle, true))
                        {
                            Pen black = Pens.Black;
                            using (new SmoothingModeGraphics(graphics))
                            {
                                graphics.DrawPath(black, path2);
                            }
                        }
                    }
                    // Excluding the client area again on the window DC keeps the copy from
                    // overwriting client content.
                    NativeMethods.ExcludeClipRect(hdc, clientRectangle.Left, clientRectangle.Top, clientRectangle.Right, clientRectangle.Bottom);
                    NativeMethods.BitBlt(hdc, bounds.X, bounds.Y, bounds.Width, bounds.Height, dc.Hdc, 0, 0, 0xcc0020);
                }
            }
            catch
            {
            }
            finally
            {
                NativeMethods.ReleaseDC(m.HWnd, hdc);
            }
        }

        internal WINDOWINFO GetWindowInfo()
        {
            WINDOWINFO lpwi = new WINDOWINFO();
            // GetWindowInfo requires cbSize to hold the structure size before the call.
            lpwi.cbSize = (uint)Marshal.SizeOf(lpwi);
            NativeMethods.GetWindowInfo(base.Handle, ref lpwi);
            return lpwi;
        }

        protected void ChangeFrame()
        {
            // Called after BorderWidth changes. It passes a zero position and size with a fixed
            // flag set.
            NativeMethods.SetWindowPos(Handle, IntPtr.Zero, 0, 0, 0, 0, 0x27);
        }

        protected void Redraw()
        {
            var intPtr = IntPtr.Zero;
            // Called after Radius or RoundStyle changes. It passes a null region and a fixed flag
            // set.
            NativeMethods.RedrawWindow(Handle, intPtr, intPtr, 0x542);
        }

        protected void DrawTransparentBackground(IntPtr hDC, Rectangle bounds, Point offset)
        {
            // Without a parent, or when the parent has no handle or is disposed, nothing is drawn
            // and the target keeps its current pixels.
            if (base.Parent != null)
            {
                if (!base.Parent.IsHandleCreated)
                {
                    return;
                }
                if (base.Parent.IsDisposed)
                {
                    return;
                }
                Size clientSize = base.Parent.ClientSize;
                // The buffer matches the parent's client size, and offset selects which part of it
                // is copied into bounds.
                ImageDc ic = new ImageDc(clientSize.Width, clientSize.Height);
                try
                {
                    // The parent is asked, through two messages, to render into the memory DC
                    // passed as wParam.
                    NativeMethods.SendMessage(base.Parent.Handle, 20, ic.Hdc, IntPtr.Zero);
                    NativeMethods.SendMessage(base.Parent.Handle, 15, ic.Hdc, IntPtr.Zero);
                    NativeMethods.BitBlt(hDC, bounds.X, bounds.Y, bounds.Width, bounds.Height, ic.Hdc, offset.X, offset.Y, 0xcc0020);
                }
                finally
                {
                    if (ic != null)
                    {
                        ic.Dispose();
                    }
                }
            }
        }
    }
}

using CCWin.Win32;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CCWin
{
    /// <summary>
    /// SkinMain 的绘图层：把 SkinMain 的背景图按像素透明度画成分层窗体，SkinMain 作为它的附属窗体浮在上面并随它移动
    /// </summary>
    public class SkinForm : System.Windows.Forms.Form
    {
        private SkinMain Main;

        public SkinForm(SkinMain main)
        {
            Main = main;
            this.FormBorderStyle = FormBorderStyle.None;
            this.StartPosition = FormStartPosition.Manual;
            this.ShowInTaskbar = main.SkinShowInTaskbar;
            this.Text = main.Text;
            this.Location = main.Location;
            this.Size = main.Size;
            this.BackgroundImage = main.SkinBack != null ? main.TrankBack() : null;
            // SkinMain stays above its owner, and its fading close ends by closing this owner.
            main.Owner = this;
        }

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                // WS_EX_LAYERED: the window shows only what UpdateLayeredWindow gives it.
                cp.ExStyle |= 0x00080000;
                return cp;
            }
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            SetBits();
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            if (IsHandleCreated)
            {
                SetBits();
            }
        }

        protected override void OnLocationChanged(EventArgs e)
        {
            // Dragging this layer (SkinMain hands its drag on to it) carries SkinMain along.
            Main.Location = this.Location;
            base.OnLocationChanged(e);
        }

        /// <summary>
        /// Draws the back image, stretched to the window, with its per-pixel alpha and SkinMain's opacity.
        /// </summary>
        public void SetBits()
        {
            if (this.BackgroundImage == null)
            {
                return;
            }
            Bitmap bitmap = new Bitmap(this.BackgroundImage, this.Width, this.Height);
            IntPtr oldBitmap = IntPtr.Zero;
            IntPtr hBitmap = IntPtr.Zero;
            IntPtr screenDC = NativeMethods.GetDC(IntPtr.Zero);
            IntPtr memDC = NativeMethods.CreateCompatibleDC(screenDC);
            try
            {
                NativeMethods.Point pptDst = new NativeMethods.Point(this.Left, this.Top);
                NativeMethods.Size psize = new NativeMethods.Size(this.Width, this.Height);
                NativeMethods.Point pprSrc = new NativeMethods.Point(0, 0);
                NativeMethods.BLENDFUNCTION pblend = new NativeMethods.BLENDFUNCTION();
                hBitmap = bitmap.GetHbitmap(Color.FromArgb(0));
                oldBitmap = NativeMethods.SelectObject(memDC, hBitmap);
                pblend.BlendOp = 0;
                pblend.BlendFlags = 0;
                pblend.SourceConstantAlpha = (byte)(Main.Opacity * 255);
                // AC_SRC_ALPHA: the bitmap's own alpha shapes the window.
                pblend.AlphaFormat = 1;
                // ULW_ALPHA
                NativeMethods.UpdateLayeredWindow(this.Handle, screenDC, ref pptDst, ref psize, memDC, ref pprSrc, 0, ref pblend, 2);
            }
            finally
            {
                if (hBitmap != IntPtr.Zero)
                {
                    NativeMethods.SelectObject(memDC, oldBitmap);
                    NativeMethods.DeleteObject(hBitmap);
                }
                NativeMethods.ReleaseDC(IntPtr.Zero, screenDC);
                NativeMethods.DeleteDC(memDC);
                bitmap.Dispose();
            }
        }
    }
}

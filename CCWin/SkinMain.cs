/*
 * Turns a borderless form into a skinned window. A background image, optionally with one key color
 * made transparent, is scaled to the form size. That image cuts the form's window region and is
 * also given to a companion SkinForm layer, which is created the first time the form is shown.
 * When Special is on, a 10 ms timer fades the form in from opacity 0 to the opacity it had when
 * shown. When an owned form closes, the same timer fades it out before closing the owner.
 */
using CCWin.SkinClass;
using CCWin.Win32;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace CCWin
{
    public class SkinMain : System.Windows.Forms.Form
    {
        #region...变量集合...


        /// <summary>
        /// 是否可以移动
        /// </summary>
        bool _mobile=true;


        //是否支持淡入淡出
        private bool _movie = true;


        /// <summary>
        /// 背景图像
        /// </summary>
        private System.Drawing.Image _back;


        /// <summary>
        /// 透明背景颜色
        /// </summary>
        private Color _tcol = Color.Transparent;


        bool _showintaskbar = true;

        #endregion


        /// <summary>
        /// Only stored; timer1_Tick reads it on every tick and stops the timer once it is off, so
        /// switching it off mid-fade ends the fade where it stands.
        /// </summary>
        [Category("Skin"), Description("是否启用窗口淡入淡出"), DefaultValue(true)]
        public bool Special
        {
            get { return _movie; }
            set
            {
                if (_movie != value)
                {
                    _movie = value;
                }
            }
        }



        /// <summary>
        /// Hidden from the designer, and the setter ignores its value: any assignment leaves the
        /// base style at None, so the form stays borderless.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), EditorBrowsable(EditorBrowsableState.Never)]
        public new FormBorderStyle FormBorderStyle
        {
            get
            {
                return base.FormBorderStyle;
            }
            set
            {
                base.FormBorderStyle = FormBorderStyle.None;
            }
        }



        [Category("Skin"), Description("该窗体的背景图像")]
        public System.Drawing.Image SkinBack
        {
            get { return _back; }
            // The region is rebuilt only after OnVisibleChanged has set _loaded, and never in the
            // designer; an existing skin gets the processed image (or null when cleared) and is
            // redrawn through its SetBits.
            set
            {
                if (_back != value)
                {
                    _back = value;
                    if (value != null && _loaded && !DesignMode)
                    {
                        SkinTools.CreateControlRegion(this, TrankBack(), 255);
                    }
                    if (skin != null)
                    {
                        skin.BackgroundImage = value != null ? TrankBack() : null;
                        skin.SetBits();
                    }
                    this.Invalidate();
                }
            }
        }



        [Category("Skin"), Description("背景需要透明的颜色"), DefaultValue(typeof(System.Drawing.Color), "Color.Transparent")]
        public Color SkinTrankColor
        {
            get { return _tcol; }
            // The skin's image changes at once, but in this class the form's region is rebuilt
            // only by SkinBack changes, size changes or the first show.
            set
            {
                if (_tcol != value)
                {
                    _tcol = value;
                    this.Invalidate();
                    if (skin != null)
                    {
                        skin.BackgroundImage = TrankBack();
                    }
                }
            }
        }



        /// <summary>
        /// Only stored here; the constructor itself keeps the form out of the taskbar.
        /// </summary>
        [DefaultValue(typeof(bool), "true"), Category("Skin"), Description("绘图层是否出现在Windows任务栏中。")]
        public bool SkinShowInTaskbar
        {
            get { return _showintaskbar; }
            set
            {
                if (_showintaskbar != value)
                {
                    _showintaskbar = value;
                }
            }
        }



        #region...外观属性...
        [Category("Skin"), Description("窗体是否可以移动"), DefaultValue(typeof(bool), "true")]
        public bool SkinMobile
        {
            get { return _mobile; }
            set
            {
                if (_mobile != value)
                {
                    _mobile = value;
                }
            }
        }

        /// <summary>
        /// With a key color set, SkinBack is scaled to the form size (a 284x262 form gives a
        /// 284x262 bitmap) and that color is made transparent. Without one, a scaled copy is
        /// returned, except in the designer, where the original image is returned uncopied.
        /// SkinBack must not be null here.
        /// </summary>
        public Bitmap TrankBack()
        {
            Bitmap bmp;
            if (SkinTrankColor != Color.Transparent)
            {
                bmp = new Bitmap(SkinBack, this.Size);
                bmp.MakeTransparent(SkinTrankColor);
            }
            else
            {
                if (DesignMode)
                {
                    return (Bitmap)SkinBack;
                }
                return new Bitmap(SkinBack, this.Size);
            }
            return bmp;
        }

        /// <summary>
        /// Hides Form.Opacity so that each real change also redraws the skin layer with the new
        /// constant alpha through its SetBits; an unchanged value skips both.
        /// </summary>
        public double Opacity
        {
            get
            {
                return base.Opacity;
            }
            set
            {
                if (Opacity != value)
                {
                    base.Opacity = value;
                    if (skin != null)
                    {
                        skin.SetBits();
                    }
                }
            }
        }


        #endregion


        #region...构造函数...

        public SkinMain()
        {
            InitializeComponent();
            // Double-buffered user painting with repaint on resize; AutoScaleMode is then forced
            // back to None after InitializeComponent set it to Font.
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.ResizeRedraw | ControlStyles.DoubleBuffer, true);
            this.UpdateStyles();
            this.AutoScaleMode = AutoScaleMode.None;
            this.ShowInTaskbar = false;
            // Hands the native handles gathered in _unmanagedResources to the helper when the form
            // is disposed.
            this.Disposed += OnDisposed;
        }



        #endregion


        #region...绘制事件...
        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            // The image is painted only in the designer; at runtime the look comes from the region
            // and the skin layer.
            if (SkinBack != null && DesignMode)
            {
                g.DrawImage(TrankBack(), 0, 0, this.Width, this.Height);
            }
            base.OnPaint(e);
        }
        #endregion







        #region...方法...

        protected override void OnClosing(CancelEventArgs e)
        {
            // A form with no owner closes normally, without fading.
            if (Owner == null)
            {
                base.OnClosing(e);
                return;
            }
            // While _blocked is true the close is cancelled. With Special on and the fade-in
            // finished (_comebackneeded false), the timer fades out, then clears _blocked and
            // closes the owner; without Special the owner is closed at once.
            e.Cancel = _blocked;
            base.OnClosing(e);
            if (Special)
            {
                timer1.Start();
            }
            else
            {
                Owner.Close();
            }
        }

        protected override void OnVisibleChanged(System.EventArgs e)
        {
            // The first runtime show sets up the skin; later visibility changes are only mirrored
            // onto the skin window.
            if (!DesignMode)
            {
                if (skin != null)
                {
                    skin.Visible = this.Visible;
                }
                else
                {
                    if (Special)
                    {
                        // The current opacity becomes the fade-in target and the form starts fully
                        // transparent; skin is still null, so the Opacity setter does not touch it
                        // yet.
                        _opacity = this.Opacity;
                        Opacity = 0;
                    }
                    if (SkinBack != null)
                    {
                        SkinTools.CreateControlRegion(this, TrankBack(), 255);
                    }
                    // Set before the skin exists so that later SkinBack and size changes rebuild
                    // the region.
                    _loaded = true;
                    this.skin = new SkinForm(this);
                    skin.Show();
                }
            }

            base.OnVisibleChanged(e);

        }

        protected override void OnSizeChanged(System.EventArgs e)
        {
            // Before the first show nothing happens; afterwards the region is recut from a bitmap
            // scaled to the new size and the skin is resized to match.
            if (SkinBack != null && _loaded)
            {
                SkinTools.CreateControlRegion(this, TrankBack(), 255);
                if (skin != null)
                {
                    skin.Size = this.Size;
                }
            }
            base.OnSizeChanged(e);

        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            // Only a single left click starts a drag; double clicks go to normal handling.
            if (e.Button == MouseButtons.Left && e.Clicks == 1)
            {
                if (this.SkinMobile == true)
                {
                    // Capture is released and a WM_SYSCOMMAND goes to the skin window, so the
                    // system handles the drag there. Because SendMessage is synchronous, Click,
                    // MouseClick and MouseUp are raised here after it returns.
                    NativeMethods.ReleaseCapture();
                    NativeMethods.SendMessage(this.skin.Handle, 0x0112, 0xF011, 0);
                    base.OnClick(e);
                    base.OnMouseClick(e);
                    base.OnMouseUp(e);
                }
            }

            base.OnMouseDown(e);

        }


        void OnDisposed(object sender, EventArgs e)
        {
            CommonHelperJia.DisposeObject(_unmanagedResources);
        }
        #endregion


        #region...容器变化...

        /// <summary>
        /// timer1 starts enabled at 10 ms, so fade-in ticks begin without an explicit Start.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            //
            // timer1
            //
            this.timer1.Enabled = true;
            this.timer1.Interval = 10;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            //
            // SkinMain
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(284, 262);
            this.ControlBox = false;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "SkinMain";
            this.ShowInTaskbar = false;
            this.Text = "SkinMain";
            this.ResumeLayout(false);
        }
        #endregion


        /// <summary>
        /// Draws BackgroundImage, scaled to the form size, onto this window as a per-pixel-alpha
        /// layered window; nothing happens without a BackgroundImage. The scaled bitmap must be a
        /// canonical 32-bit alpha format, or ApplicationException is thrown. op overrides the
        /// constant alpha, otherwise Opacity is used: 0.5 gives (byte)127.5 = 127.
        /// </summary>
        public void SetBits(double? op = null)
        {
            if (this.BackgroundImage != null)
            {
                Bitmap bitmap = new Bitmap(this.BackgroundImage, this.Width, this.Height);
                if (!Image.IsCanonicalPixelFormat(bitmap.PixelFormat) || !Image.IsAlphaPixelFormat(bitmap.PixelFormat))
                {
                    throw new ApplicationException("图片必须是32位带Alhpa通道的图片。");
                }
                IntPtr zero = IntPtr.Zero;
                IntPtr dC = NativeMethods.GetDC(IntPtr.Zero);
                IntPtr hBitmap = IntPtr.Zero;
                IntPtr hObject = NativeMethods.CreateCompatibleDC(dC);
                try
                {
                    NativeMethods.Point pptDst = new NativeMethods.Point(this.Left, this.Top);
                    NativeMethods.Size psize = new NativeMethods.Size(this.Width, this.Height);
                    NativeMethods.BLENDFUNCTION pblend = new NativeMethods.BLENDFUNCTION();
                    NativeMethods.Point pprSrc = new NativeMethods.Point(0, 0);
                    // The HBITMAP is built over transparent black with _unmanagedResources passed
                    // along, then selected into the memory DC, keeping the previous object for
                    // restoring.
                    hBitmap = CommonHelperJia.GetBitMapInptr(bitmap, Color.FromArgb(0), _unmanagedResources);
                    zero = NativeMethods.SelectObject(hObject, hBitmap);
                    // BlendOp 0 and AlphaFormat 1 are AC_SRC_OVER and AC_SRC_ALPHA, and the final
                    // flag 2 is ULW_ALPHA, so per-pixel alpha is combined with the constant alpha
                    // at the window's current Left/Top.
                    pblend.BlendOp = 0;
                    byte a = (byte)((op == null ? Opacity : op.Value) * 255);
                    pblend.SourceConstantAlpha = a;
                    pblend.AlphaFormat = 1;
                    pblend.BlendFlags = 0;
                    NativeMethods.UpdateLayeredWindow(this.Handle, dC, ref pptDst, ref psize, hObject, ref pprSrc, 0, ref pblend, 2);
                }
                finally
                {
                    // Runs even if a call fails: the old object is selected back before the bitmap
                    // is deleted, since GDI will not delete a bitmap still selected into a DC.
                    // Then the screen DC is released and the memory DC deleted.
                    if (hBitmap != IntPtr.Zero)
                    {
                        NativeMethods.SelectObject(hObject, zero);
                        NativeMethods.DeleteObject(hBitmap);
                    }
                    NativeMethods.ReleaseDC(IntPtr.Zero, dC);
                    NativeMethods.DeleteDC(hObject);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each tick moves Opacity by 0.1. While _comebackneeded is true it fades in toward
        /// _opacity and clamps the last step: 0.9 plus 0.1 against a target of 0.95 lands on 0.95.
        /// It then stops and clears the flag. After that, a restarted timer fades out to 0,
        /// unblocks closing and closes the owner.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            if (Special)
        {
            if (DesignMode)
            {
                return;
            }
            if (!_comebackneeded)
            {
                if (Opacity > 0)
                {
                    Opacity -= 0.1;
                }
                else
                {
                    _blocked = false;
                    if (this.Owner != null)
                    {
                        this.Owner.Close();
                    }
                }
            }
            else
            {
                if (Opacity < _opacity)
                {
                    Opacity += 0.1;
                    if (Opacity >= _opacity)
                    {
                        Opacity = _opacity;
                    }
                }
                else
                {
                    Opacity = _opacity;
                    timer1.Stop();
                    _comebackneeded = false;
                }
            }
            }
            else
            {
                timer1.Stop();
            }
        }

        /// <summary>
        /// True until the fade-in completes; afterwards the timer fades out instead.
        /// </summary>
        private bool _comebackneeded = true;
        private List<IntPtr> _unmanagedResources = new List<IntPtr>(); //需要释放的非托管资源，随窗口关闭而关闭

        /// <summary>
        /// Companion layer created on first runtime show; null before that.
        /// </summary>
        public SkinForm skin;
        IContainer components;

        //窗体是否可以关闭
        private bool _blocked = true;
        /// <summary>
        /// Set on first runtime show; until then SkinBack changes and resizes leave the region
        /// alone.
        /// </summary>
        private bool _loaded;
        /// <summary>
        /// Opacity captured at first show: the fade-in target and the value restored when it ends.
        /// </summary>
        double _opacity;
        private Timer timer1;
    }
}

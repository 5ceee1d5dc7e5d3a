/*
 * A Windows Forms control that draws one image under a solid border, either centred at native size
 * or scaled to fill the control's height or width. Setting Image stops any running animation,
 * clears the cached drawing rectangle and, outside the designer, registers animatable images with
 * ImageAnimator. Each frame change invalidates only the image area. OnPaint then advances the
 * frame and draws it. Animation stops when the window handle is destroyed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Imaging;

namespace CCWin.SkinControl
{
    public class GifBox : Control
    {
        // Fields
        private Image image;
        /// <summary>
        /// Cached drawing bounds. Rectangle.Empty means they are recomputed the next time
        /// GetScaledImageBounds runs.
        /// </summary>
        private Rectangle DestRect;
        private EventHandler onFrameChangedHandler;
        private bool playingGif;
        private Color borderColor = Color.Transparent;

        // Methods
        public GifBox()
        {
            // The control paints itself, double-buffered, and accepts a transparent BackColor.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint | ControlStyles.CacheText | ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.Opaque, false);
            this.Cursor = Cursors.Arrow;
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (disposing)
            {
                this.onFrameChangedHandler = null;
                this.playingGif = false;
                if (this.image != null)
                {
                    this.image = null;
                }
            }
        }

        private Rectangle GetScaledImageBounds()
        {
            // A non-empty cache is returned as is. OnSizeChanged and the Image setter reset it.
            if (!this.DestRect.Equals(Rectangle.Empty))
            {
                return this.DestRect;
            }
            if (this.image == null)
            {
                return this.DestRect;
            }
            // If the image fits, it is centred at native size. For example, a 40x30 image in a
            // 100x80 control gets X=30, Y=25.
            if ((this.image.Width <= this.Width) && (this.image.Height <= this.Height))
            {
                this.DestRect.X = (this.Width - this.image.Width) / 2;
                this.DestRect.Y = (this.Height - this.image.Height) / 2;
                this.DestRect.Width = this.image.Width;
                this.DestRect.Height = this.image.Height;
            }
            else if (this.image.Width <= this.Width)
            {
                // Only the height overflows, so the image is scaled to the control height and
                // anchored at the top left. For example, a 50x200 image in a 100x100 control gives
                // width 100*50/200=25.
                int width = (this.Height * this.image.Width) / this.image.Height;
                this.DestRect = new Rectangle(0, 0, width, this.Height);
            }
            else
            {
                // The width overflows, so the image is scaled to the control width. For example, a
                // 200x100 image in a 100x100 control gives height 100*100/200=50.
                int height = (this.Width * this.image.Height) / this.image.Width;
                this.DestRect = new Rectangle(0, 0, this.Width, height);
            }
            return this.DestRect;
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            base.OnHandleDestroyed(e);
            this.StopAnimateGif();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (this.image != null)
            {
                // Moves an animated image to its current frame before it is drawn.
                this.UpdateFrames();
                e.Graphics.DrawImage(this.image, this.GetScaledImageBounds(), 0, 0, this.image.Width, this.image.Height, GraphicsUnit.Pixel);
            }
            ControlPaint.DrawBorder(e.Graphics, this.ClientRectangle, this.borderColor, ButtonBorderStyle.Solid);
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            // Clears the cache so the next paint or frame change recomputes bounds for the new
            // size.
            this.DestRect = Rectangle.Empty;
            base.OnSizeChanged(e);
        }

        private void PlayAnimateGif()
        {
            if (this.playingGif)
            {
                ImageAnimator.Animate(this.image, this.FrameChangedHandler);
            }
        }

        private void StopAnimateGif()
        {
            if (this.playingGif)
            {
                ImageAnimator.StopAnimate(this.image, this.FrameChangedHandler);
            }
        }

        private void UpdateFrames()
        {
            if (this.playingGif)
            {
                ImageAnimator.UpdateFrames(this.image);
            }
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.ResumeLayout(false);
        }

        private void OnFrameChanged(object o, EventArgs e)
        {
           // Repaints only the image area, which triggers OnPaint and its UpdateFrames call.
           Invalidate(this.GetScaledImageBounds()); 
        }

        // Properties
        private EventHandler FrameChangedHandler
        {
            get
            {
                // The delegate is created once and reused, so StopAnimate receives the same
                // handler instance that Animate registered.
                if (this.onFrameChangedHandler == null)
                {
                    this.onFrameChangedHandler = new EventHandler(this.OnFrameChanged);
                }
                return this.onFrameChangedHandler;
            }
        }

        public Image Image
        {
            get
            {
                return this.image;
            }
            set
            {
                // Stops the old image while the field still refers to it, so that image's
                // registration is removed.
                this.StopAnimateGif();
                this.image = value;
                DestRect = Rectangle.Empty;
                if (value == null)
                {
                    this.playingGif = false;
                }
                else
                {
                    // Only images ImageAnimator can animate set playingGif, which gates Animate,
                    // StopAnimate and UpdateFrames.
                    playingGif = ImageAnimator.CanAnimate(this.image);
                }
                Invalidate();
                // In the designer the image is drawn, but its frames are not animated.
                if (!DesignMode)
                {
                    this.PlayAnimateGif();
                }
            }
        }

        public Color BorderColor
        {
            get
            {
                return this.borderColor;
            }
            set
            {
                this.borderColor = value;
                Invalidate();
            }
        }
    }
}

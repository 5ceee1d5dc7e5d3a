/*
 * Draws a custom-painted button that fills its background with a vertical two-color gradient,
 * centers or scales an optional background image, and draws a border, an optional dotted focus
 * rectangle and aligned text. Mouse enter, leave, down and up swap the current background and
 * border colors between the configured color pairs. The paint handler reads those current colors
 * on every repaint. Setting Checked switches the background to the gradient pair and the border to
 * the shadow color, then raises CheckChanged through the control's Events list.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms.VisualStyles;
namespace App.Controls
{
    internal partial class GradientButton : Button
    {

        #region "Değişkenler"

        /// <summary>
        /// Idle colors: baseColor and borderColor become the top and bottom of the unchecked
        /// background gradient when the mouse is not over the control, and penColor becomes the
        /// border.
        /// </summary>
        Color baseColor;
        Color borderColor;
        Color pressedColor;
        Color hoverColor;
        Color gradientTopColor;
        Color gradientBottomColor;
        Color penColor;
        Color shadowColor;
        /// <summary>
        /// Colors actually painted: the mouse handlers overwrite these three and OnButtonPaint
        /// reads them, so currentBorderColor is the bottom of the background gradient, not the
        /// border; the border comes from currentColor.
        /// </summary>
        Color currentBaseColor;
        Color currentBorderColor;
        Color currentColor;
        bool isFlat;
        bool isChecked;
        bool showFocusCue;
        short radius;
        /// <summary>
        /// Shared key under which CheckChanged handlers are stored in the control's Events list, so
        /// no per-instance delegate field is needed.
        /// </summary>
        static readonly object CheckChangedKey;
        #endregion

        #region "Olaylar"
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static GradientButton()
        {
            CheckChangedKey = new object();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public GradientButton() 
        {
            InitializeControl(this);
            // With Selectable off the control does not take focus when clicked.
            SetStyle(ControlStyles.Selectable, false);
            // Bold 9.75 pt Arial with character set 0 replaces the inherited font.
            this.Font = new Font("Arial", 9.75F, FontStyle.Bold, GraphicsUnit.Point, Convert.ToByte(0));
            this.Size = new Size(107, 31);
            //Varsayılan Renk Şemaları
            baseColor = Color.FromArgb(214, 230, 251);
            borderColor = Color.FromArgb(154, 187, 234);
            pressedColor = Color.FromArgb(255, 240, 197);
            hoverColor = Color.FromArgb(255, 213, 152);
            gradientTopColor = Color.FromArgb(254, 151, 84);
            gradientBottomColor = Color.FromArgb(255, 199, 131);
            penColor = Color.FromArgb(59, 97, 156);
            shadowColor = Color.FromArgb(0, 0, 128);
            //-----
            currentBaseColor = baseColor;
            // The current colors start at the idle values so the first paint, before any mouse
            // event, shows the resting look.
            currentBorderColor = borderColor;
            currentColor = penColor;
            isFlat = true;
            isChecked = false;
            showFocusCue = false;
            // The handler runs when Paint fires and fills the whole client area, so it covers
            // whatever the base Button drew.
            this.Paint += OnButtonPaint;
        }

        [System.ComponentModel.Category("Data")]
        public short Radius
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return radius;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                radius = value;
            }
        }

        [System.ComponentModel.Category("Appearance")]
        public Color BaseColor
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return baseColor;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                // Only a real change repaints; the current color is overwritten too, so a new base
                // color shows at once even while the pointer is over the button, until the next
                // mouse event replaces it.
                bool isNew = default(bool);
                isNew = baseColor != value;
                if (isNew) {
                    currentBaseColor = baseColor = value;
                    Invalidate();
                }
            }
        }

        [System.ComponentModel.Category("Appearance")]
        public Color BorderColor
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return borderColor;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                bool isNew = default(bool);
                isNew = borderColor != value;
                if (isNew) {
                    // Besides the idle gradient bottom, this feeds currentBorderColor, which is
                    // the lower end of the background gradient rather than the outline.
                    currentBorderColor = borderColor = value;
                    Invalidate();
                }
            }
        }

        [System.ComponentModel.Category("Appearance")]
        public Color PressedColor
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return pressedColor;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                bool isNew = default(bool);
                isNew = pressedColor != value;
                if (isNew) {
                    // Used as the gradient top while hovering; it is not copied into the current
                    // colors here, so it first appears on the next mouse enter or mouse up.
                    pressedColor = value;
                    Invalidate();
                }
            }
        }

        [System.ComponentModel.Category("Appearance")]
        public Color HoverColor
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return hoverColor;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                bool isNew = default(bool);
                isNew = hoverColor != value;
                if (isNew) {
                    // Used as the gradient bottom while hovering, picked up on the next mouse
                    // enter or mouse up.
                    hoverColor = value;
                    Invalidate();
                }
            }
        }

        [System.ComponentModel.Category("Appearance")]
        public Color GradientTopColor
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return gradientTopColor;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                bool isNew = default(bool);
                isNew = gradientTopColor != value;
                if (isNew) {
                    // Top of the background both while the button is checked and while the mouse
                    // button is held down.
                    gradientTopColor = value;
                    Invalidate();
                }
            }
        }

        [System.ComponentModel.Category("Appearance")]
        public Color GradientBottomColor
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return gradientBottomColor;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                bool isNew = default(bool);
                isNew = gradientBottomColor != value;
                if (isNew) {
                    gradientBottomColor = value;
                    Invalidate();
                }
            }
        }

        [System.ComponentModel.Category("Appearance")]
        public Color PenColor
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return penColor;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                bool isNew = default(bool);
                isNew = penColor != value;
                if (isNew) {
                    // Becomes the border color immediately when idle and is also the color of the
                    // dotted focus rectangle.
                    currentColor = penColor = value;
                    Invalidate();
                }
            }
        }

        [System.ComponentModel.Category("Appearance")]
        public Color ShadowColor
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return shadowColor;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                bool isNew = default(bool);
                isNew = shadowColor != value;
                if (isNew) {
                    // Border color while hovering or checked.
                    shadowColor = value;
                    Invalidate();
                }
            }
        }

        [System.ComponentModel.Browsable(false)]
        public Color CurrentColor
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // Border color in use now, which is penColor when idle and shadowColor after the
                // mouse enters.
                return currentColor;
            }
        }

        [System.ComponentModel.Category("Appearance")]
        public bool IsFlat
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return isFlat;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                // Repaints unconditionally; the flag only decides whether anti-aliasing and
                // ClearType text hinting are switched on.
                isFlat = value;
                Invalidate();
            }
        }

        [System.ComponentModel.Category("Appearance")]
        public bool ShowFocusCue
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return showFocusCue;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                // Stored without invalidating, so the focus cue changes at the next repaint.
                showFocusCue = value;
            }
        }

        [System.ComponentModel.Category("Appearance")]
        public bool Checked
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return isChecked;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                // There is no equality check, so assigning the same value still repaints and
                // raises CheckChanged with the new state.
                isChecked = value;
                Invalidate();
                OskKeyboard.CheckChangedEventArgs e = null;
                e = new OskKeyboard.CheckChangedEventArgs(isChecked);
                OnCheckChanged(e);
            }
        }

        public event EventHandler<OskKeyboard.CheckChangedEventArgs> CheckChanged
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            add {
                // Handlers are kept in the EventHandlerList keyed by CheckChangedKey; adding the
                // same delegate twice makes it run twice.
                Events.AddHandler(CheckChangedKey, value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            remove {
                Events.RemoveHandler(CheckChangedKey, value);
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected virtual void OnCheckChanged(OskKeyboard.CheckChangedEventArgs e)
        {
            EventHandler<OskKeyboard.CheckChangedEventArgs> handler = default(EventHandler<OskKeyboard.CheckChangedEventArgs>);
            bool isNew = default(bool);
            // The list returns the combined delegate for the key, or null when nobody subscribed,
            // in which case nothing is invoked.
            handler = (Events[CheckChangedKey]) as EventHandler<OskKeyboard.CheckChangedEventArgs>;
            isNew = handler == null;
            if (!isNew) {
                handler(this, e);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnButtonPaint(object sender, PaintEventArgs e)
        {
            Graphics g = default(Graphics);
            Rectangle rect = default(Rectangle);
            Brush backBrush = default(Brush);
            Image image = default(Image);
            Rectangle imageRect = default(Rectangle);
            int dx = default(int);
            int dy = default(int);
            int scaledHeight = default(int);
            int scaledWidth = default(int);
            Pen pen = default(Pen);
            StringFormat format = default(StringFormat);
            Brush textBrush = default(Brush);
            // At 3 pixels or less in either direction there is no room for border, inset text or
            // gradient, so painting is skipped.
            if (this.ClientSize.Width <= 3 || this.ClientSize.Height <= 3) {
                return;
            }
            g = (Graphics)e.Graphics;
            if (isFlat) {
                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            }
            // One pixel less in each direction because DrawRectangle covers width plus one pixels;
            // for the default 107x31 client this gives 0,0,106,30 and the outline stays inside.
            rect = new Rectangle(0, 0, this.ClientSize.Width - 1, this.ClientSize.Height - 1);
            if (isChecked) {
                // Checked state ignores the hover and press colors and always shows the gradient
                // pair.
                backBrush = new System.Drawing.Drawing2D.LinearGradientBrush(this.ClientRectangle, gradientTopColor, gradientBottomColor, System.Drawing.Drawing2D.LinearGradientMode.Vertical);
            } else {
                // Unchecked background follows the mouse state through the current colors.
                backBrush = new System.Drawing.Drawing2D.LinearGradientBrush(this.ClientRectangle, currentBaseColor, currentBorderColor, System.Drawing.Drawing2D.LinearGradientMode.Vertical);
            }
            g.FillRectangle(backBrush, this.ClientRectangle);
            // Brushes hold GDI+ resources and a new one is created on every paint.
            backBrush.Dispose();
            if (this.BackgroundImage != null) {
                image = (Image)this.BackgroundImage;
                imageRect = rect;
                // Positive dx or dy means the image is smaller than the rectangle in that
                // direction; the larger difference decides which side limits the fit.
                dx = rect.Width - image.Width;
                dy = rect.Height - image.Height;
                // Example with 106x30: a 16x16 image gives dx 90, dy 14, so it is drawn unscaled
                // at 45,7; if dx equals dy and both are zero or less, imageRect stays rect and the
                // image is stretched to fill it.
                if (dx >= dy) {
                    if (dy > 0) {
                        imageRect = new Rectangle(dx / 2, dy / 2, image.Width, image.Height);
                    } else if (dx > dy) {
                        // Height limits: a 40x40 image gives dx 66, dy -10, so scaledWidth is
                        // 30*40/40 = 30 and the image is drawn at 38,0 with size 30x30, keeping
                        // its aspect ratio.
                        scaledWidth = (rect.Height * image.Width) / image.Height;
                        imageRect = new Rectangle((rect.Width - scaledWidth) / 2, 0, scaledWidth, rect.Height);
                    }
                } else if (dx > 0) {
                    imageRect = new Rectangle(dx / 2, dy / 2, image.Width, image.Height);
                } else {
                    // Width limits: a 200x100 image gives dx -94, dy -70, so scaledHeight is
                    // 106*100/200 = 53 and y is (30-53)/2 = -11, letting the image overflow top
                    // and bottom evenly.
                    scaledHeight = (rect.Width * image.Height) / image.Width;
                    imageRect = new Rectangle(0, (rect.Height - scaledHeight) / 2, rect.Width, scaledHeight);
                }

                g.DrawImage(image, imageRect);
            }
            // Checked draws the outline in the shadow color; otherwise the current mouse-dependent
            // color is used.
            pen = new Pen(isChecked ? shadowColor : currentColor, 1f);
            try {
                g.DrawRectangle(pen, rect);
                // The dotted cue reuses the same pen, switched to penColor and a dot style, two
                // pixels inside the border.
                if (this.Focused && showFocusCue) {
                    pen.Color = penColor;
                    pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
                    // rect is changed in place, so when the cue is drawn the text area below is
                    // inset by a further two pixels on each side.
                    rect.Inflate(-2, -2);
                    g.DrawRectangle(pen, rect);
                }
            } finally {
                if (pen != null) {
                    pen.Dispose();
                }
            }
            format = new StringFormat();
            ApplyTextAlignment(format);
            // An ampersand in Text underlines the following character instead of being shown.
            format.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.Show;
            textBrush = new System.Drawing.SolidBrush(this.ForeColor);
            try {
                // The guard keeps the inflated rectangle from getting a negative size; for the
                // default 106x30 the text area becomes 4,2 with size 98x26.
                if (rect.Width > 4 && rect.Height > 2)
                {
                    rect.Inflate(-4, -2);
                    // A disabled button draws gray text from the shared Brushes.Gray, which is not
                    // disposed; only the brush created here is.
                    g.DrawString(this.Text, this.Font, this.Enabled ? textBrush : System.Drawing.Brushes.Gray, rect, format);
                }
            } finally {
                if (textBrush != null) {
                    textBrush.Dispose();
                }
            }

        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void OnMouseEnter(EventArgs e)
        {
            // Hover look: pressedColor over hoverColor as background, shadowColor as outline.
            currentBaseColor = pressedColor;
            currentBorderColor = hoverColor;
            currentColor = shadowColor;
            Invalidate();
            base.OnMouseEnter(e);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void OnMouseLeave(EventArgs e)
        {
            currentBaseColor = baseColor;
            currentBorderColor = borderColor;
            currentColor = penColor;
            Invalidate();
            base.OnMouseLeave(e);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void OnMouseDown(MouseEventArgs e)
        {
            // Only the background changes on press; currentColor keeps the hover outline set on
            // enter.
            currentBaseColor = gradientTopColor;
            currentBorderColor = gradientBottomColor;
            Invalidate();
            base.OnMouseDown(e);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void OnMouseUp(MouseEventArgs e)
        {
            // Release restores the hover background pair.
            currentBaseColor = pressedColor;
            currentBorderColor = hoverColor;
            base.OnMouseUp(e);
        }
        #endregion

        #region "Yardımcı Metotlar"
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ApplyTextAlignment(StringFormat e)
        {
            string alignText = default(string);
            // The "G" format gives the enum name, such as MiddleCenter or TopLeft, and its parts
            // are matched by substring.
            alignText = this.TextAlign.ToString("G");
            // Each ContentAlignment name contains one horizontal and one vertical word; if neither
            // group matches, the StringFormat keeps its Near defaults.
            if (alignText.IndexOf("Right") >= 0) {
                e.Alignment = StringAlignment.Far;
            } else if (alignText.IndexOf("Center") >= 0) {
                e.Alignment = StringAlignment.Center;
            } else if (alignText.IndexOf("Left") >= 0) {
                e.Alignment = StringAlignment.Near;
            }
            if (alignText.IndexOf("Bottom") >= 0) {
                e.LineAlignment = StringAlignment.Far;
            } else if (alignText.IndexOf("Middle") >= 0) {
                e.LineAlignment = StringAlignment.Center;
            } else if (alignText.IndexOf("Top") >= 0) {
                e.LineAlignment = StringAlignment.Near;
            }
        }
        #endregion

    }
}

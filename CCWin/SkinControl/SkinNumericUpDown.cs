/*
 * Replaces the look of a NumericUpDown: it draws its own spin buttons, border and non-client fill
 * in configurable colors. When the control's handle is created, a nested NativeWindow subclasses
 * the spin-button child (Controls[0]) and takes over its paint messages. On each paint it reads
 * the cursor position and mouse-button state and passes them to OnPaintUpDownButton. That method
 * picks per-button colors, draws both halves through RenderButton, RenderBackgroundInternal and
 * RenderArrowInternal, then raises PaintUpDownButton. The outer WndProc fills the non-client area
 * with the back color and outlines the client area. The native window is disposed when the handle
 * is destroyed and rebuilt on the next handle creation.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using CCWin.Win32;
using CCWin.Win32.Struct;

namespace CCWin.SkinControl
{

    [ToolboxBitmap(typeof(NumericUpDown))]
    public partial class SkinNumericUpDown : NumericUpDown
    {
        /// <summary>
        /// Subclasser of the spin-button window; non-null only between OnHandleCreated and
        /// OnHandleDestroyed.
        /// </summary>
        private UpDownNativeWindow upDownWindow;
        private Color baseColor;
        private Color borderColor;
        private Color arrowColor;

        internal static void CompleteInitialization(object a) { }

        public SkinNumericUpDown()
        {
            baseColor = Color.FromArgb(166, 222, 255);
            borderColor = Color.FromArgb(23, 169, 254);
            arrowColor = Color.FromArgb(0, 95, 152);
            CompleteInitialization(this);
        }
        /// <summary>
        /// Key for the PaintUpDownButton handler list stored in the inherited Events collection.
        /// </summary>
        private static readonly object EventUpDownButtonPaint = new object();
        public event UpDownButtonPaintEventHandler PaintUpDownButton
        {
            add
            {
                base.Events.AddHandler(EventUpDownButtonPaint, value);
            }
            remove
            {
                base.Events.RemoveHandler(EventUpDownButtonPaint, value);
            }
        }

        [Description("色调"), DefaultValue(typeof(Color), "166, 222, 255"), Category("Skin")]
        public Color BaseColor
        {
            get { return baseColor; }
            set
            {
                baseColor = value;
                // Base color only affects the spin buttons, so only that child is repainted.
                UpDownButton.Invalidate();
            }
        }
        [Description("边框颜色"), DefaultValue(typeof(Color), "23, 169, 254"), Category("Skin")]
        public Color BorderColor
        {
            get { return borderColor; }
            set
            {
                borderColor = value;
                // The border is drawn by the outer WndProc, so the control and its children are
                // invalidated.
                Invalidate(true);
            }
        }
        [Description("箭头颜色"), DefaultValue(typeof(Color), "0, 95, 152"), Category("Skin")]
        public Color ArrowColor
        {
            get { return arrowColor; }
            set
            {
                arrowColor = value;
                UpDownButton.Invalidate();
            }
        }
        public override Color BackColor
        {
            get { return base.BackColor; }
            set
            {
                base.BackColor = value;
                Invalidate(true);
            }
        }
        /// <summary>
        /// Controls[0] is taken to be the spin-button window; the color setters and
        /// UpDownNativeWindow all depend on this, and the getter throws if the control has no
        /// children.
        /// </summary>
        public Control UpDownButton
        {
            get
            {
                return Controls[0];
            }
        }

        protected virtual void OnPaintUpDownButton(UpDownButtonPaintEventArgs e)
        {
            Graphics g = e.Graphics;
            Rectangle clipRectangle = e.ClipRectangle;
            Color upBaseColor = baseColor;
            Color upBorderColor = borderColor;
            Color upArrowColor = arrowColor;
            Color downBaseColor = baseColor;
            Color downBorderColor = borderColor;
            Color downArrowColor = arrowColor;

            // Splits the clip area into two stacked buttons with a 2-pixel gap. For a 16x20 area
            // at Y 0, upRect is Y 1, width 14, height 8, bottom 9; downRect is Y 11, height 20-9-4
            // = 7, width 14.
            Rectangle upRect = clipRectangle;
            upRect.Y += 1;
            upRect.Width -= 2;
            upRect.Height = clipRectangle.Height / 2 - 2;

            Rectangle downRect = clipRectangle;
            downRect.Y = upRect.Bottom + 2;
            downRect.Height = clipRectangle.Height - upRect.Bottom - 4;
            downRect.Width -= 2;

            // Only the half under the cursor changes color: pressed darkens it and hover lightens
            // it. For the default base (166,222,255), hover gives (201,246,255) because blue
            // clamps at 255, and pressed gives (131,198,246). When disabled, both halves use
            // system colors.
            if (Enabled)
            {
                if (e.MouseOver)
                {
                    if (e.MousePress)
                    {
                        if (e.MouseInUpButton)
                        {
                            upBaseColor = GetColor(baseColor, 0, -35, -24, -9);
                        }
                        else
                        {
                            downBaseColor = GetColor(baseColor, 0, -35, -24, -9);
                        }
                    }
                    else
                    {
                        if (e.MouseInUpButton)
                        {
                            upBaseColor = GetColor(baseColor, 0, 35, 24, 9);
                        }
                        else
                        {
                            downBaseColor = GetColor(baseColor, 0, 35, 24, 9);
                        }
                    }
                }
            }
            else
            {
                upBaseColor = SystemColors.Control;
                upBorderColor = SystemColors.ControlDark;
                upArrowColor = SystemColors.ControlDark;
                downBaseColor = SystemColors.Control;
                downBorderColor = SystemColors.ControlDark;
                downArrowColor = SystemColors.ControlDark;
            }

            g.SmoothingMode = SmoothingMode.AntiAlias;

            Color backColor = Enabled ? BackColor : SystemColors.Control;
            using (SolidBrush brush = new SolidBrush(backColor))
            {
                // The fill is grown one pixel on each side so the background also covers the edge
                // pixels outside the button rectangles.
                clipRectangle.Inflate(1, 1);
                g.FillRectangle(brush, clipRectangle);
            }

            RenderButton(g, upRect, upBaseColor, upBorderColor, upArrowColor, ArrowDirection.Up);
            RenderButton(g, downRect, downBaseColor, downBorderColor, downArrowColor, ArrowDirection.Down);

            // Handlers run after the default drawing, on the same Graphics, so anything they draw
            // lands on top of the buttons.
            UpDownButtonPaintEventHandler handler = base.Events[EventUpDownButtonPaint] as UpDownButtonPaintEventHandler;
            if (handler != null)
            {
                handler(this, e);
            }
        }
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            // The handle is reset to null on destruction, so a recreated handle gets a fresh
            // subclass of the new spin-button window.
            if (upDownWindow == null)
            {
                upDownWindow = new UpDownNativeWindow(this);
            }
        }
        protected override void OnHandleDestroyed(EventArgs e)
        {
            base.OnHandleDestroyed(e);
            if (upDownWindow != null)
            {
                upDownWindow.Dispose();
            }
            upDownWindow = null;
        }

        protected override void WndProc(ref Message m)
        {
            // For message 0x0f the base paints first; the solid border is then drawn over the
            // client rectangle. It uses the gray system color when disabled and is skipped
            // entirely for BorderStyle.None.
            if (m.Msg == 0x0f)
            {
                base.WndProc(ref m);
                if (BorderStyle != BorderStyle.None)
                {
                    Color color = (Enabled ? borderColor : SystemColors.ControlDark);
                    using (Graphics graphics = Graphics.FromHwnd(m.HWnd))
                    {
                        ControlPaint.DrawBorder(graphics, ClientRectangle, color, ButtonBorderStyle.Solid);
                    }
                }
                return;
            }
            // For message 0x85 the base handler is never called. With a border style set, the
            // whole window DC is filled with the back color; Result is always set to zero.
            if (m.Msg == 0x85)
            {
                if (BorderStyle != BorderStyle.None)
                {
                    Color color = (Enabled ? BackColor : SystemColors.Control);
                    Rectangle bounds = new Rectangle(0, 0, this.Width, this.Height);
                    IntPtr windowDC = NativeMethods.GetWindowDC(m.HWnd);
                    // A zero DC raises Win32Exception before anything is drawn; once a DC is
                    // obtained, the finally block releases it even if drawing throws.
                    if (windowDC == IntPtr.Zero) throw new Win32Exception();
                    try
                    {
                        using (Graphics g = Graphics.FromHdc(windowDC))
                        {
                            using (Brush brush = new SolidBrush(color))
                            {
                                g.FillRectangle(brush, bounds);
                            }
                        }
                    }
                    finally
                    {
                        NativeMethods.ReleaseDC(m.HWnd, windowDC);
                    }
                }
                m.Result = IntPtr.Zero;
            }
            else
            {
                base.WndProc(ref m);
            }
        }
        /// <summary>
        /// Fills a small triangle centered in the rectangle; Down and any other direction fall to
        /// the default case. For rect (0,1,14,8) the center is (7,5), and Up gives (4,6), (10,6),
        /// (7,4).
        /// </summary>
        public void RenderArrowInternal(Graphics g, Rectangle dropDownRect, ArrowDirection direction, Brush brush)
        {
            Point point = new Point(dropDownRect.Left + dropDownRect.Width / 2, dropDownRect.Top + dropDownRect.Height / 2);
            Point[] array;
            switch (direction)
            {
                case ArrowDirection.Left:
                    array = new Point[3]
                    {
                        new Point(point.X + 2, point.Y - 3),
                        new Point(point.X + 2, point.Y + 3),
                        new Point(point.X - 1, point.Y)
                    };
                    break;
                case ArrowDirection.Up:
                    array = new Point[3]
                    {
                        new Point(point.X - 3, point.Y + 1),
                        new Point(point.X + 3, point.Y + 1),
                        new Point(point.X, point.Y - 1)
                    };
                    break;
                case ArrowDirection.Right:
                    array = new Point[3]
                    {
                        new Point(point.X - 2, point.Y - 3),
                        new Point(point.X - 2, point.Y + 3),
                        new Point(point.X + 1, point.Y)
                    };
                    break;
                default:
                    array = new Point[3]
                    {
                        new Point(point.X - 3, point.Y - 1),
                        new Point(point.X + 3, point.Y - 1),
                        new Point(point.X, point.Y + 1)
                    };
                    break;
            }
            g.FillPolygon(brush, array);
        }
        public void RenderButton(Graphics g, Rectangle rect, Color baseColor, Color borderColor, Color arrowColor, ArrowDirection direction)
        {
            // Every button gets a vertical gradient split at 45% plus a border, then the arrow in
            // its own brush.
            RenderBackgroundInternal(g, rect, baseColor, borderColor, 0.45f, true, LinearGradientMode.Vertical);
            {
                using (SolidBrush brush = new SolidBrush(arrowColor))
                {
                    RenderArrowInternal(g, rect, direction, brush);
                }
            }
        }
        /// <summary>
        /// Fills rect with a four-stop vertical or horizontal blend. The stops are: lighter at 0,
        /// slightly lighter at basePosition, the base color at basePosition+0.05, and much lighter
        /// at 1. basePosition must stay below 0.95 so the stops keep increasing.
        /// </summary>
        public void RenderBackgroundInternal(Graphics g, Rectangle rect, Color baseColor, Color borderColor, float basePosition, bool drawBorder, LinearGradientMode mode)
        {
            Rectangle rect2 = rect;
            using (LinearGradientBrush brush = new LinearGradientBrush(rect, Color.Transparent, Color.Transparent, mode))
            {
                if (mode == LinearGradientMode.Vertical)
                {
                    // rect2 is the leading part of rect up to basePosition, truncated. For height
                    // 8 and 0.45 it is 3 pixels tall.
                    rect2.Height = (int)((float)rect.Height * basePosition);
                }
                else
                {
                    rect2.Width = (int)((float)rect.Width * basePosition);
                }
                ColorBlend colorBlend = new ColorBlend();
                Color[] array = new Color[4];
                array[0] = GetColor(baseColor, 0, 35, 24, 9);
                array[1] = GetColor(baseColor, 0, 13, 8, 3);
                array[2] = baseColor;
                array[3] = GetColor(baseColor, 0, 68, 69, 54);
                Color[] colors = array;
                colorBlend.Positions = new float[4]
                {
                0f,
                basePosition,
                basePosition + 0.05f,
                1f
                };
                colorBlend.Colors = colors;
                brush.InterpolationColors = colorBlend;
                g.FillRectangle(brush, rect);
                // The translucent white gloss over rect2 is added only when the base color's alpha
                // exceeds 80.
                if (baseColor.A > 80)
                {
                    using (SolidBrush brush2 = new SolidBrush(Color.FromArgb(80, 255, 255, 255)))
                    {
                        g.FillRectangle(brush2, rect2);
                    }
                }
            }
            if (drawBorder)
            {
                using (Pen pen = new Pen(borderColor))
                {
                    g.DrawRectangle(pen, rect);
                }
            }
        }

        /// <summary>
        /// Adds signed offsets to each channel and clamps every result to 0..255, so out-of-range
        /// sums never reach Color.FromArgb. For example, a base red of 240 with r 35 yields 255,
        /// and a base blue of 5 with b -9 yields 0.
        /// </summary>
        private Color GetColor(Color colorBase, int a, int r, int g, int b)
        {
            int baseA = colorBase.A;
            int baseR = colorBase.R;
            int baseG = colorBase.G;
            int baseB = colorBase.B;

            if (a + baseA > 255)
            {
                a = 255;
            }
            else
            {
                a = Math.Max(a + baseA, 0);
            }
            if (r + baseR > 255)
            {
                r = 255;
            }
            else
            {
                r = Math.Max(r + baseR, 0);
            }
            if (g + baseG > 255)
            {
                g = 255;
            }
            else
            {
                g = Math.Max(g + baseG, 0);
            }
            if (b + baseB > 255)
            {
                b = 255;
            }
            else
            {
                b = Math.Max(b + baseB, 0);
            }
            return Color.FromArgb(a, r, g, b);
        }

        private partial class UpDownNativeWindow : NativeWindow, IDisposable
        {
            private SkinNumericUpDown owner;
            /// <summary>
            /// Spin-button child whose handle is subclassed; cleared in Dispose.
            /// </summary>
            private Control upDownButton;
            private IntPtr handle;
            /// <summary>
            /// Reentrancy guard: a paint message that arrives while DrawButton runs goes to default
            /// handling instead of recursing.
            /// </summary>
            private bool painting;
            private static readonly IntPtr enabledMask = new IntPtr(1);

            internal static void InitializeWindow(object a) { }

            public UpDownNativeWindow(SkinNumericUpDown control)
            {
                InitializeWindow(this);
                owner = control;
                upDownButton = owner.UpDownButton;
                // Reading Handle forces the child's window to exist before it is subclassed.
                handle = upDownButton.Handle;
                if (Environment.OSVersion.Version.Major > 5 && NativeMethods.IsAppThemed())
                {
                    NativeMethods.SetWindowTheme(handle, "", "");
                }
                // From here on, the child's messages pass through this class's WndProc until
                // ReleaseHandle.
                AssignHandle(handle);
            }
            /// <summary>
            /// Reads key state for code 2 when mouse buttons are swapped, otherwise code 1. A
            /// negative value means the high bit is set, meaning the key is down.
            /// </summary>
            private bool GetAsyncKeyState()
            {
                if (SystemInformation.MouseButtonsSwapped)
                {
                    return NativeMethods.GetKeyState(2) < 0;
                }
                return NativeMethods.GetKeyState(1) < 0;
            }
            private void DrawButton()
            {
                bool mousePress = false;
                bool mouseover = false;
                bool mouseInUpButton = false;
                mousePress = GetAsyncKeyState();
                Rectangle rect = upDownButton.ClientRectangle;
                RECT rct = new RECT();
                CCWin.Win32.NativeMethods.Point lpPoint = new CCWin.Win32.NativeMethods.Point();
                NativeMethods.GetCursorPos(ref lpPoint);
                NativeMethods.GetWindowRect(handle, ref rct);
                // Hover is a hit test of the screen cursor against the button's screen rectangle.
                mouseover = NativeMethods.PtInRect(ref rct, lpPoint);
                // Converts the cursor to window-relative coordinates. The upper half counts as the
                // up button, so at height 20 any y below 10 is up.
                lpPoint.x = lpPoint.x - rct.Left;
                lpPoint.y = lpPoint.y - rct.Top;
                mouseInUpButton = (lpPoint.y < rect.Height / 2);
                // Drawing goes through a Graphics on the child handle. The clip rectangle handed
                // to the owner is the child's full client area, not the invalid region.
                using (Graphics g = Graphics.FromHwnd(handle))
                {
                    UpDownButtonPaintEventArgs e = new UpDownButtonPaintEventArgs(g, rect, mouseover, mousePress, mouseInUpButton);
                    owner.OnPaintUpDownButton(e);
                }
            }

            protected override void WndProc(ref Message m)
            {
                if (m.Msg != 0xf)
                {
                    base.WndProc(ref m);
                    return;
                }
                // A nested paint message while already painting is left to default handling.
                if (painting)
                {
                    base.WndProc(ref m);
                    return;
                }
                painting = true;
                PAINTSTRUCT ps = new PAINTSTRUCT();
                // The BeginPaint/EndPaint pair validates the update region, so the default
                // painting never runs for this message.
                NativeMethods.BeginPaint(m.HWnd, ref ps);
                DrawButton();
                NativeMethods.EndPaint(m.HWnd, ref ps);
                painting = false;
                m.Result = enabledMask;
            }

            public void Dispose()
            {
                // Drops the references and restores the child's original window procedure; the
                // control then reverts to its default look until a new subclass is made.
                owner = null;
                upDownButton = null;
                ReleaseHandle();
            }
        }
    }
}

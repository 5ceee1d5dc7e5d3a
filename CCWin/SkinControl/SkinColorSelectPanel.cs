/*
 * Draws a colour plane in which the horizontal position picks a hue from 0 to 360 and the vertical
 * position picks luminance: white at the top, the full colour at mid height and black at the
 * bottom. Clicking or dragging on the plane chooses a colour. The plane is painted into a cached
 * bitmap using the saturation held in rainbowHSL, and that cache is dropped when the size or the
 * selection changes. Mouse input is mapped to an HSL value and passed through SelectedHsl, which
 * keeps the Color and HSL fields in step, repaints and raises SelectedColorChanged. A small ring
 * is drawn over the cache at the selected point.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using CCWin.Imaging;

namespace CCWin.SkinControl
{
    /// <summary>
    /// 程序颜色选择扩展类，用于定制更复杂的颜色选择面板，如工具栏渐变颜色等。
    /// </summary>
    [ToolboxBitmap(typeof(ColorDialog))]
    public class SkinColorSelectPanel : Control
    {
        #region Fileds

        private Color selectedColor;
        private ColorSelectMode selectMode;
        /// <summary>
        /// Its hue is overwritten strip by strip while drawing, so only its saturation carries over
        /// between paints; that saturation is also given to every colour picked with the mouse.
        /// </summary>
        private HSL rainbowHSL;
        private HSL selectedHSL;
        private bool canDragChangeColor;
        /// <summary>
        /// Cached rendering of the plane at client size; null means it must be rebuilt on the next
        /// paint.
        /// </summary>
        private Bitmap bmp;
        /// <summary>
        /// Key into the control's Events list under which SelectedColorChanged handlers are stored.
        /// </summary>
        private readonly object eventSelectedColorChanged = new object();

        #endregion

        #region Properties

        /// <summary>
        /// 获取或设置选择的颜色。
        /// </summary>
        [Description("获取或设置选择的颜色。")]
        [DefaultValue(typeof(Color), "White")]
        [Category("Skin")]
        public Color SelectedColor
        {
            get { return selectedColor; }
            set
            {
                if (selectedColor != value)
                {
                    this.selectedColor = value;
                    selectedHSL = (HSL)ColorConverterEx.ColorToHSL(value);
                    // At luminance 1 every saturation gives the same white, so in the designer a
                    // white selection leaves the plane at full saturation; otherwise the plane
                    // takes the selection's saturation.
                    if (!this.DesignMode || selectedHSL.Luminance != 1)
                    {
                        rainbowHSL.Saturation = selectedHSL.Saturation;
                    }
                    else
                    {
                        rainbowHSL.Saturation = 1;
                    }

                    // The saturation may have changed, so the cached plane is discarded and
                    // repainted before listeners are notified.
                    ClearBitmap();
                    Refresh();
                    this.OnSelectedColorChanged(EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// 获取或设置选择的 HSL 颜色。
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public HSL SelectedHsl
        {
            get { return selectedHSL; }
            set
            {
                if (selectedHSL != value)
                {
                    selectedHSL = value;
                    // Follows the same steps as SelectedColor but starts from HSL; colours picked
                    // with the mouse arrive through this setter.
                    this.selectedColor = ColorConverterEx.HSLToColor(value);
                    if (!this.DesignMode || selectedHSL.Luminance != 1)
                    {
                        rainbowHSL.Saturation = selectedHSL.Saturation;
                    }
                    else
                    {
                        rainbowHSL.Saturation = 1;
                    }

                    ClearBitmap();
                    Refresh();
                    this.OnSelectedColorChanged(EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// 获取或设置颜色选择模式。
        /// </summary>
        [DefaultValue(typeof(ColorSelectMode), "0")]
        [Category("Skin")]
        [Description("获取或设置颜色选择模式。")]
        public ColorSelectMode SelectMode
        {
            get { return selectMode; }
            set { selectMode = value; }
        }


        /// <summary>
        /// 获取或设置选择圈是否按下后跟随移动。
        /// </summary>
        [Category("Skin")]
        [Description("选择圈是否按下后跟随移动。")]
        [DefaultValue(true)]
        public bool CanDragChangeColor
        {
            get { return canDragChangeColor; }
            set { canDragChangeColor = value; }
        }


        /// <summary>
        /// 获取选择框的轮廓矩形。
        /// </summary>
        protected RectangleF ColorSelectorRect
        {
            get
            {
                // Maps hue and luminance back to pixels and grows a zero-size rectangle into a 10
                // by 10 box centred there; for example, hue 180 and luminance 0.75 on a 360 by 200
                // panel give x 180, y 50 and the box (175, 45, 10, 10).
                float x = selectedHSL.Hue * this.Width / 360f;
                float y = (float)((1.0 - selectedHSL.Luminance) * this.Height);
                RectangleF rect = new RectangleF(x, y, 0, 0);
                rect.Inflate(5, 5);
                return rect;
            }
        }


        #endregion

        #region Constructors

        /// <summary>
        /// 初始化 SkinColorSelectPanel 类的新实例。
        /// </summary>
        public SkinColorSelectPanel()
        {
            selectedColor = Color.White;
            rainbowHSL = new HSL(0, 1, 0.5);
            selectedHSL = new HSL(0, 1, 1);
            canDragChangeColor = true;
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw
                | ControlStyles.Selectable | ControlStyles.AllPaintingInWmPaint
                | ControlStyles.OptimizedDoubleBuffer, true);
        }

        #endregion

        #region  Events

        /// <summary>
        /// 当选择颜色发生改变时发生。
        /// </summary>
        public event EventHandler SelectedColorChanged
        {
            add { this.Events.AddHandler(eventSelectedColorChanged, value); }
            remove { this.Events.RemoveHandler(eventSelectedColorChanged, value); }
        }

        #endregion

        #region  Methods

        /// <summary>
        /// 引发 System.Windows.Forms.Control.Resize 事件。
        /// </summary>
        /// <param name="e">包含事件数据的 System.EventArgs。</param>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            ClearBitmap();
        }

        /// <summary>
        /// 引发 System.Windows.Forms.Control.MouseDown 事件。
        /// </summary>
        /// <param name="e">包含事件数据的 System.Windows.Forms.MouseEventArgs。</param>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // Takes focus because the control is Selectable; only the left button picks a colour,
            // and a press needs no clamping.
            this.Focus();
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                this.ChangeColorByPosition(e.Location);
            }
        }

        /// <summary>
        /// 引发 System.Windows.Forms.Control.MouseMove 事件。
        /// </summary>
        /// <param name="e">包含事件数据的 System.Windows.Forms.MouseEventArgs。</param>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (e.Button == System.Windows.Forms.MouseButtons.Left && canDragChangeColor)
            {
                Point p = e.Location;
                // A drag can leave the control, so the point is clamped to 0..Width and 0..Height;
                // the right or bottom edge itself is allowed, giving hue 360 or luminance 0.
                if (p.Y < 0)
                {
                    p.Y = 0;
                }
                if (p.Y > this.Height)
                {
                    p.Y = this.Height;
                }
                if (p.X < 0)
                {
                    p.X = 0;
                }
                if (p.X > this.Width)
                {
                    p.X = this.Width;
                }
                this.ChangeColorByPosition(p);
            }
        }

        /// <summary>
        /// 引发 System.Windows.Forms.Control.Paint 事件。
        /// </summary>
        /// <param name="e">包含事件数据的 System.Windows.Forms.PaintEventArgs。</param>
        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            RectangleF rect = this.ClientRectangle;
            // Built lazily at the current size, so the 360-strip plane is only redrawn after
            // ClearBitmap has emptied the cache.
            if (bmp == null)
            {
                bmp = new Bitmap(this.Width, this.Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                using (Graphics cacheGraphics = Graphics.FromImage(bmp))
                {
                    this.DrawPanel(cacheGraphics, rect);
                }
            }
            g.DrawImageUnscaled(bmp, 0, 0);
            // The ring is drawn straight onto the screen graphics, not into the cache.
            DrawColorSelector(g);
        }

        /// <summary>
        /// 引发 SelectedColorChanged 事件。
        /// </summary>
        /// <param name="e">包含事件数据的 System.EventArgs。</param>
        protected virtual void OnSelectedColorChanged(EventArgs e)
        {
            // Looks up the handlers stored under the key by the event's add accessor; nothing is
            // raised when none are attached.
            EventHandler handler = this.Events[eventSelectedColorChanged] as EventHandler;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        #endregion

        #region Private Methods

        private void DrawPanel(Graphics g, RectangleF rect)
        {
            // Splits the width into 360 strips, one per whole hue: for example, 1 pixel each at
            // width 360 or 2 pixels each at width 720.
            float perWidth = rect.Width / 360;
            rect.Width = perWidth;
            using (LinearGradientBrush brush = new LinearGradientBrush(new Point(0, 0), new Point(1, 0), Color.White, Color.White))
            {
                ColorBlend colorBlend = new ColorBlend();
                colorBlend.Colors = new Color[] { Color.White, Color.White, Color.Black };
                colorBlend.Positions = new float[] { 0f, 0.5f, 1f };
                // The matrix sends brush x to screen y scaled by the height, turning the
                // horizontal 0-to-1 gradient into a vertical one that spans the panel: white at
                // the top, the hue colour at half height and black at the bottom.
                brush.Transform = new Matrix(0, rect.Height, 1, 0, 0, 0);
                //画全色谱
                for (int i = 0; i < 360; i++)
                {
                    rainbowHSL.Hue = i;
                    rect.X += perWidth;
                    // Only the middle stop changes; InterpolationColors is reassigned on every
                    // pass so that the brush uses the updated stop.
                    colorBlend.Colors[1] = ColorConverterEx.HSLToColor(rainbowHSL);
                    brush.InterpolationColors = colorBlend;
                    g.FillRectangle(brush, rect);
                }
            }
        }

        private void DrawColorSelector(Graphics g)
        {
            // Marker: a translucent white disc, a faint 2-pixel outer ring and a black ring inside
            // it.
            RectangleF rect = this.ColorSelectorRect;
            using (SmoothingModeGraphics smoothingModeGraphics = new SmoothingModeGraphics(g))
            {
                using (Brush innerBrush = new SolidBrush(Color.FromArgb(160, 255, 255, 255)))
                {
                    g.FillEllipse(innerBrush, rect);
                }

                using (Pen outerPen = new Pen(Color.FromArgb(60, 230, 230, 230), 2))
                {
                    g.DrawEllipse(outerPen, rect);
                    rect.Inflate(-2, -2);
                    // The same 2-pixel pen, inset by 2, draws a black inner ring, so the marker
                    // shows on both the light and the dark parts of the plane.
                    outerPen.Color = Color.Black;
                    g.DrawEllipse(outerPen, rect);
                }
            }
        }

        private void ChangeColorByPosition(Point point)
        {
            int hue;
            double saturation, luminance;
            // Inverse of ColorSelectorRect: on a 360 by 200 panel, point (90, 50) gives hue 90 and
            // luminance 0.75; the saturation is kept from rainbowHSL, so the plane's colours do
            // not change while picking.
            hue = (int)((double)point.X / (double)this.Width * 360);
            saturation = rainbowHSL.Saturation;
            luminance = 1 - (double)point.Y / (double)this.Height;
            this.SelectedHsl = new HSL(hue, saturation, luminance);
        }

        private void ClearBitmap()
        {
            // Clears the field before disposing it so that nothing reaches a disposed bitmap; an
            // empty cache is left as it is.
            Bitmap temp = bmp;
            bmp = null;
            if (temp != null)
            {
                temp.Dispose();
            }
        }
        #endregion
    }
}

/*
 * Implements a fixed-size color picker that paints a palette bitmap, shows the chosen color in a
 * swatch, and outlines the palette cell under the mouse. OnMouseMove records the cursor position
 * and moves the outline rectangle; OnClick later reads the bitmap pixel at that recorded position,
 * so a click relies on a preceding mouse move. Picking a pixel other than the three listed colors
 * stores it, repaints and raises ColorChanged. SetBoundsCore pins the size to the 165 by 35 area
 * that OnPaint draws.
 */
using CCWin.Properties;
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Design;

namespace CCWin.SkinControl
{
    [Designer(typeof(ColorBoxDesginer))]
    public partial class ColorBox : Control
    {
        //图片
       private Bitmap bm = Resources.LoadBitmap17344();
        //被选中的颜色
        private Color selectedColor = Color.Red;
        //鼠标位置
        Point mousepoint;
        //选择区矩形
        Rectangle chooserect = new Rectangle(-100, -100, 14, 14);
        //被悬浮的颜色
        Color hoverColor;

        private IContainer components = null;

        public ColorBox()
        {
            InitializeComponent();
            //同时设置控件样式值，保证控件正确运行
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
        }
        /// <summary>
        /// 当前选定的颜色
        /// </summary>
        public Color SelectedColor
        {
            get { return selectedColor; }
        }
        public delegate void ColorChangedHandler(object sender, ColorChangedEventArgs e);
        /// <summary>
        /// Raised from OnClick with the picked pixel color, after the new color has been stored.
        /// </summary>
        public event ColorChangedHandler ColorChanged;

        protected virtual void OnColorChanged(ColorChangedEventArgs e)
        {
            if (ColorChanged != null)
                ColorChanged(this, e);
        }

        protected override void OnClick(EventArgs e)
        {
            // Reads the pixel at the position saved by the last OnMouseMove, not at the click's
            // own coordinates, and compares exact ARGB values.
            Color pixcor = bm.GetPixel(mousepoint.X, mousepoint.Y);
            if (pixcor == Color.FromArgb(255, 254, 254, 254)
                || pixcor == Color.FromArgb(255, 133, 141, 151)
                || pixcor == Color.FromArgb(255, 110, 126, 149))
            {
                base.OnClick(e);
                return;
            }
            selectedColor = pixcor;
            Invalidate();
            OnColorChanged(new ColorChangedEventArgs(pixcor));
            base.OnClick(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            mousepoint = e.Location;
            try
            {
                Rectangle ClientRectangle = this.ClientRectangle;
                if (!ClientRectangle.Contains(mousepoint)) return;
                Color pixcor = bm.GetPixel(mousepoint.X, mousepoint.Y);
                // The outline is recomputed only when the pixel color changes, so moving within
                // one color causes no repaint.
                if (pixcor != hoverColor)
                {
                    if (pixcor == Color.FromArgb(255, 254, 254, 254)
                        || pixcor == Color.FromArgb(255, 133, 141, 151)
                        || pixcor == Color.FromArgb(255, 110, 126, 149)
                        || e.X <= 39)
                    {//如果当前在恢复区域，需要把选择区移除
                        chooserect.X = chooserect.Y = -100;
                    }
                    else
                    {//不在恢复区域
                        // Snaps to one of two rows: for example, e.Y = 20 gives row top 17, and
                        // e.Y = 10 gives 2.
                        chooserect.Y = e.Y > 17 ? 17 : 2;
                        // Integer division snaps X to 15-pixel cells starting at 38: e.X = 60
                        // gives (21 / 15) * 15 + 38 = 53.
                        chooserect.X = (e.X - 39) / 15 * 15 + 38;
                    }
                    this.Invalidate();
                }
                // Updated on every move inside the client area, whether or not the outline
                // changed.
                hoverColor = pixcor;
            }
            finally
            {
                // Runs in finally so the base handler still fires after the early return for
                // points outside the client area.
                base.OnMouseMove(e);
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            //重新设置选择区坐标
            chooserect.X = chooserect.Y = -100;
            Invalidate();
            base.OnMouseLeave(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            //创建画布
            Graphics g = e.Graphics;
            //绘制图片背景

            g.DrawImage(bm, new Rectangle(0, 0, 165, 35));
            //绘制按钮上边框
            g.DrawRectangle(Pens.SteelBlue, 0, 0, 164, 34);
            // The swatch at (9, 5), 24 by 24, shows selectedColor, which starts as red.
            SolidBrush b = new SolidBrush(selectedColor);
            //绘制选中的颜色
            g.FillRectangle(b, 9, 5, 24, 24);
            //绘制选择区
            g.DrawRectangle(Pens.DarkCyan, chooserect);

            base.OnPaint(e);
        }

        /// <summary>
        /// The requested width and height are ignored, so the 203 by 50 size set in
        /// InitializeComponent also ends up as 165 by 35.
        /// </summary>
        protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
        {
            //禁止修改宽度和高度
            base.SetBoundsCore(x, y, 165, 35, specified);
        }

        
        protected override void Dispose(bool disposing)
        {
            if (disposing)
                if (components != null)
                    components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {

                this.SuspendLayout();
            // 
            // ColorBoxBar
            // 
                this.Size = new System.Drawing.Size(203, 50);
                this.Name = "ColorBoxBar";
            // 
            this.ResumeLayout(false);

        }
    }
}

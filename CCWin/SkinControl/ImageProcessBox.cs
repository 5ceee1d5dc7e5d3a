using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace CCWin.SkinControl
{
    /// <summary>
    /// 截图的选区控件：在底图上拖出选区，拖动八个操作点改变其大小，取得底图上选区内的部分。
    /// 选区内的拖动留给使用者（在选区上画图）
    /// </summary>
    public class ImageProcessBox : Control
    {
        private enum Operation { None, Draw, Size }

        private Image baseImage;
        private Rectangle selectedRectangle;
        private bool isDrawed;
        private bool isStartDraw;
        private bool isDrawOperationDot = true;
        private bool isShowInfo = true;
        private Color dotColor = Color.Yellow;
        private Color lineColor = Color.Cyan;
        /// <summary>
        /// 信息点，屏幕坐标
        /// </summary>
        private Point infoPoint;
        private Operation operation;
        private int sizingDot;
        private Point startPoint;
        private Rectangle startRect;

        public ImageProcessBox()
        {
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer |
                ControlStyles.ResizeRedraw, true);
        }

        /// <summary>
        /// 底图（截得的屏幕）
        /// </summary>
        public Image BaseImage
        {
            get { return baseImage; }
            set
            {
                baseImage = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// 是否绘制选区的八个操作点
        /// </summary>
        public bool IsDrawOperationDot
        {
            get { return isDrawOperationDot; }
            set
            {
                isDrawOperationDot = value;
                this.Invalidate();
            }
        }

        public Color DotColor
        {
            get { return dotColor; }
            set
            {
                dotColor = value;
                this.Invalidate();
            }
        }

        public Color LineColor
        {
            get { return lineColor; }
            set
            {
                lineColor = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// 是否显示选区大小和鼠标处的坐标与颜色
        /// </summary>
        public bool IsShowInfo
        {
            get { return isShowInfo; }
            set
            {
                isShowInfo = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// 是否已画出选区
        /// </summary>
        public bool IsDrawed
        {
            get { return isDrawed; }
        }

        /// <summary>
        /// 是否正按住左键画、移动或改变选区
        /// </summary>
        public bool IsStartDraw
        {
            get { return isStartDraw; }
        }

        public Rectangle SelectedRectangle
        {
            get { return selectedRectangle; }
        }

        /// <summary>
        /// 设置选区（未画出选区时的预选）
        /// </summary>
        public void SetSelectRect(Rectangle rect)
        {
            selectedRectangle = rect;
            this.Invalidate();
        }

        /// <summary>
        /// 设置信息点，屏幕坐标
        /// </summary>
        public void SetInfoPoint(int x, int y)
        {
            infoPoint = new Point(x, y);
            this.Invalidate();
        }

        /// <summary>
        /// 清除选区
        /// </summary>
        public void ClearDraw()
        {
            isDrawed = false;
            isStartDraw = false;
            operation = Operation.None;
            selectedRectangle = Rectangle.Empty;
            this.Cursor = Cursors.Default;
            this.Invalidate();
        }

        /// <summary>
        /// 底图上选区内的部分
        /// </summary>
        public Bitmap GetResultBmp()
        {
            Rectangle rect = Rectangle.Intersect(selectedRectangle, new Rectangle(Point.Empty, baseImage.Size));
            Bitmap bmp = new Bitmap(rect.Width, rect.Height);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.DrawImage(baseImage, new Rectangle(0, 0, rect.Width, rect.Height), rect, GraphicsUnit.Pixel);
            }
            return bmp;
        }

        /// <summary>
        /// 释放底图
        /// </summary>
        public void DeleResource()
        {
            if (baseImage != null)
            {
                baseImage.Dispose();
                baseImage = null;
            }
        }

        /// <summary>
        /// 操作点：左上、上、右上、左、右、左下、下、右下
        /// </summary>
        private Rectangle[] GetDots()
        {
            Rectangle r = selectedRectangle;
            int[] xs = { r.Left, r.Left + r.Width / 2, r.Right, r.Left, r.Right, r.Left, r.Left + r.Width / 2, r.Right };
            int[] ys = { r.Top, r.Top, r.Top, r.Top + r.Height / 2, r.Top + r.Height / 2, r.Bottom, r.Bottom, r.Bottom };
            Rectangle[] dots = new Rectangle[8];
            for (int i = 0; i < 8; i++)
                dots[i] = new Rectangle(xs[i] - 2, ys[i] - 2, 5, 5);
            return dots;
        }

        private static Cursor GetDotCursor(int dot)
        {
            switch (dot)
            {
                case 0:
                case 7:
                    return Cursors.SizeNWSE;
                case 2:
                case 5:
                    return Cursors.SizeNESW;
                case 1:
                case 6:
                    return Cursors.SizeNS;
                default:
                    return Cursors.SizeWE;
            }
        }

        private int GetDotAt(Point p)
        {
            if (!isDrawOperationDot)
                return -1;
            Rectangle[] dots = GetDots();
            for (int i = 0; i < 8; i++)
                if (dots[i].Contains(p))
                    return i;
            return -1;
        }

        private Cursor GetHoverCursor(Point p)
        {
            int dot = isDrawed ? GetDotAt(p) : -1;
            return dot >= 0 ? GetDotCursor(dot) : Cursors.Default;
        }

        private static Rectangle FromPoints(Point a, Point b)
        {
            return Rectangle.FromLTRB(Math.Min(a.X, b.X), Math.Min(a.Y, b.Y), Math.Max(a.X, b.X), Math.Max(a.Y, b.Y));
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                sizingDot = isDrawed ? GetDotAt(e.Location) : -1;
                operation = !isDrawed ? Operation.Draw : sizingDot >= 0 ? Operation.Size : Operation.None;
                isStartDraw = operation != Operation.None;
                startPoint = e.Location;
                startRect = selectedRectangle;
            }
            base.OnMouseDown(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // A press made while the owner was disabled reached only its mouse hook, which
                // left the pressed point here as the info point: the drag starts from there.
                if (!isStartDraw && !isDrawed)
                {
                    operation = Operation.Draw;
                    isStartDraw = true;
                    startPoint = this.PointToClient(infoPoint);
                }
                if (isStartDraw)
                {
                    int dx = e.X - startPoint.X, dy = e.Y - startPoint.Y;
                    if (operation == Operation.Draw)
                    {
                        selectedRectangle = FromPoints(startPoint, e.Location);
                    }
                    else
                    {
                        int l = startRect.Left, t = startRect.Top, r = startRect.Right, b = startRect.Bottom;
                        if (sizingDot == 0 || sizingDot == 3 || sizingDot == 5) l += dx;
                        if (sizingDot == 2 || sizingDot == 4 || sizingDot == 7) r += dx;
                        if (sizingDot <= 2) t += dy;
                        if (sizingDot >= 5) b += dy;
                        selectedRectangle = FromPoints(new Point(l, t), new Point(r, b));
                    }
                    this.Invalidate();
                }
            }
            else
            {
                this.Cursor = GetHoverCursor(e.Location);
            }
            infoPoint = this.PointToScreen(e.Location);
            base.OnMouseMove(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && isStartDraw)
            {
                isStartDraw = false;
                isDrawed = selectedRectangle.Width > 0 && selectedRectangle.Height > 0;
                this.Cursor = GetHoverCursor(e.Location);
                operation = Operation.None;
                this.Invalidate();
            }
            base.OnMouseUp(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            if (baseImage != null)
                g.DrawImage(baseImage, 0, 0, baseImage.Width, baseImage.Height);
            // Outside the selection the screen is dimmed.
            using (Region region = new Region(this.ClientRectangle))
            using (SolidBrush brush = new SolidBrush(Color.FromArgb(100, 0, 0, 0)))
            {
                region.Exclude(selectedRectangle);
                g.FillRegion(brush, region);
            }
            if (selectedRectangle.Width > 0 && selectedRectangle.Height > 0)
            {
                using (Pen pen = new Pen(lineColor))
                {
                    g.DrawRectangle(pen, selectedRectangle.X, selectedRectangle.Y, selectedRectangle.Width - 1, selectedRectangle.Height - 1);
                }
                if (isDrawOperationDot && isDrawed)
                {
                    using (SolidBrush brush = new SolidBrush(dotColor))
                    {
                        g.FillRectangles(brush, GetDots());
                    }
                }
            }
            if (isShowInfo)
                DrawInfo(g);
            base.OnPaint(e);
        }

        /// <summary>
        /// 选区上方一行字高的标签写选区大小；未画出选区时，鼠标旁写坐标和该点的颜色
        /// </summary>
        private void DrawInfo(Graphics g)
        {
            string text;
            Point location;
            if (selectedRectangle.Width > 0 && selectedRectangle.Height > 0)
            {
                text = selectedRectangle.Width + " × " + selectedRectangle.Height;
                int top = selectedRectangle.Top - 5 - this.Font.Height;
                location = new Point(selectedRectangle.Left, top < 0 ? selectedRectangle.Top + 5 : top);
            }
            else
            {
                Point p = this.PointToClient(infoPoint);
                Bitmap bmp = baseImage as Bitmap;
                Color color = (bmp != null && p.X >= 0 && p.Y >= 0 && p.X < bmp.Width && p.Y < bmp.Height) ? bmp.GetPixel(p.X, p.Y) : Color.Empty;
                text = p.X + "," + p.Y + "  RGB(" + color.R + "," + color.G + "," + color.B + ")";
                location = new Point(p.X + 16, p.Y + 20);
            }
            Size size = TextRenderer.MeasureText(text, this.Font);
            using (SolidBrush brush = new SolidBrush(Color.FromArgb(180, 0, 0, 0)))
            {
                g.FillRectangle(brush, new Rectangle(location, size));
            }
            TextRenderer.DrawText(g, text, this.Font, location, this.ForeColor);
        }
    }
}

/*
 * Handles drawing on a screen-capture selection: the mouse handler sets the cursor and, while
 * isDragging is set and Overlay exists, draws the checked tool's shape onto the Overlay bitmap.
 * The mouse-up handler handles right-click clearing, creates CurrentImage and a same-sized Overlay
 * once a selection is drawn, and saves a snapshot when a drag ends. Paint draws the newest
 * snapshot and then Overlay at the selection's top-left, so all drawing uses coordinates relative
 * to that corner. The text box is resized to fit its text and committed onto CurrentImage, with
 * its font size chosen by the same buttons as the line width.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace CCWin.SkinControl
{
    public partial class FrmCapture : Form
    {
        #region 画布鼠标事件
        /// <summary>
        /// 更新光标，并在图层上绘制当前工具的图形
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void HandleCanvasMouseDown(object sender, MouseEventArgs e)
        {
            // endPoint keeps the current pointer position, which the arrow tool uses as the
            // arrow's end.
            this.endPoint = e.Location;
            Rectangle rectangle = GetSelectedRectangle(this.ImageBox);
            // The cross cursor needs the pointer inside the selection, a checked tool and a drawn
            // selection. Outside the selection the cursor goes back to default; inside with no
            // tool it is left as it is.
            if (rectangle.Contains(e.Location) && IsAnyToolChecked() && GetIsDrawn(this.ImageBox))
            {
                this.Cursor = Cursors.Cross;
            }
            else if (!GetSelectedRectangle(this.ImageBox).Contains(e.Location))
            {
                this.Cursor = Cursors.Default;
            }
            // While the selection is still being drawn, the visible toolbars are laid out again so
            // they follow it.
            if (GetIsStartDraw(this.ImageBox) && this.toolPanel.Visible)
            {
                this.LayoutToolbars();
            }
            // Overlay stays null until mouse-up has created it after a selection is drawn, so
            // nothing is drawn before then or when no drag is under way.
            if (!this.isDragging || this.Overlay == null)
            {
                return;
            }

            Graphics gr = Graphics.FromImage(this.Overlay);
            try
            {
                // Width is 1 by default, 3 with fontButton and 5 with penButton. penButton is
                // checked last, so it wins when both are set.
                int lineWidth = 1;
                if (this.fontButton.ButtonState)
                {
                    lineWidth = 3;
                }
                if (this.penButton.ButtonState)
                {
                    lineWidth = 5;
                }
                Pen pen = new Pen(GetSelectedColor(this.colorBox), (float)lineWidth);
                gr.SmoothingMode = SmoothingMode.HighQuality;

                //用于绘制矩形
                if (this.UndoButton.ButtonState)
                {
                    // The top-left corner is the smaller of the start and current coordinates. For
                    // example, start (100,80) and current (60,120) give left 60, top 80 and a
                    // 40×40 size. Subtracting bounds turns ImageBox coordinates into Overlay
                    // coordinates.
                    int left = (e.X - this.lastMouseLocation.X > 0) ? this.lastMouseLocation.X : e.X;
                    int top = (e.Y - this.lastMouseLocation.Y > 0) ? this.lastMouseLocation.Y : e.Y;
                    // Clearing first means each move shows only the newest preview rectangle, not
                    // a trail of earlier ones.
                    gr.Clear(Color.Transparent);
                    Rectangle bounds = GetSelectedRectangle(this.ImageBox);
                    gr.DrawRectangle(pen, left - bounds.Left, top - bounds.Top, Math.Abs(e.X - this.lastMouseLocation.X), Math.Abs(e.Y - this.lastMouseLocation.Y));
                    this.ImageBox.Invalidate();
                }
                //用于绘制椭圆/圆形图形
                if (this.ShapeButton.ButtonState)
                {
                    gr.DrawLine(Pens.Red, 0, 0, 200, 200);
                    gr.Clear(Color.Transparent);
                    Rectangle bounds = GetSelectedRectangle(this.ImageBox);
                    // The ellipse preview runs from the drag start to the current point and
                    // replaces the previous preview.
                    gr.DrawEllipse(pen, this.lastMouseLocation.X - bounds.Left, this.lastMouseLocation.Y - bounds.Top, e.X - this.lastMouseLocation.X, e.Y - this.lastMouseLocation.Y);
                    this.ImageBox.Invalidate();
                }
                //用于绘制箭头
                if (this.CropButton.ButtonState)
                {
                    gr.Clear(Color.Transparent);
                    // A filled 5×5 arrow cap on the pen's end puts the arrowhead at endPoint, not
                    // at the drag start.
                    AdjustableArrowCap arrowCap = new AdjustableArrowCap(5f, 5f, true);
                    pen.CustomEndCap = arrowCap;
                    Rectangle bounds = GetSelectedRectangle(this.ImageBox);
                    Point start = new Point(this.lastMouseLocation.X - bounds.Left, this.lastMouseLocation.Y - bounds.Top);
                    Point end = new Point(this.endPoint.X - bounds.Left, this.endPoint.Y - bounds.Top);
                    gr.DrawLine(pen, start, end);
                    this.ImageBox.Invalidate();
                }
                //用于自由画线
                if (this.MarkButton.ButtonState)
                {
                    // Freehand does not clear the overlay, so the segments build up into one line.
                    Rectangle bounds = GetSelectedRectangle(this.ImageBox);
                    Point start = new Point(this.lastMouseLocation.X - bounds.Left, this.lastMouseLocation.Y - bounds.Top);
                    pen.LineJoin = LineJoin.Round;
                    gr.DrawLine(pen, start, new Point(e.X - bounds.Left, e.Y - bounds.Top));
                    // Moving lastMouseLocation on each call makes the next segment start where
                    // this one ended.
                    this.lastMouseLocation = e.Location;
                    this.ImageBox.Invalidate();
                }
                pen.Dispose();
            }
            finally
            {
                if (gr != null)
                {
                    gr.Dispose();
                }
            }
        }
        #endregion
        #region 鼠标抬起事件
        /// <summary>
        /// 鼠标抬起事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void HandleCanvasMouseUp(object sender, MouseEventArgs e)
        {
            // The handler returns at once if the form has already been disposed.
            if (this.IsDisposed)
            {
                return;
            }
            //右键清除所有绘制
            if (e.Button == MouseButtons.Right)
            {
                // A right-click drops all annotation state: snapshots, CurrentImage, Overlay, tool
                // states and both panels. Execution then carries on to the checks below.
                this.Enabled = false;
                ClearDraw2(this.ImageBox);
                SetIsDrawOperationDot(this.ImageBox, false);
                this.Snapshots.Clear();
                this.CurrentImage = null;
                this.Overlay = null;
                this.ResetToolStates();
                this.toolPanel.Visible = false;
                this.OptionPanel.Visible = false;
            }
            // With no selection drawn, the form is disabled. Otherwise, the first mouse-up after
            // drawing shows the toolbar and takes CurrentImage from the selection. It also creates
            // a transparent Overlay of the same size.
            if (!GetIsDrawn(this.ImageBox))
            {
                this.Enabled = false;
                SetIsDrawOperationDot(this.ImageBox, false);
            }
            else if (!this.toolPanel.Visible)
            {
                this.LayoutToolbars();
                this.toolPanel.Visible = true;
                this.CurrentImage = (Bitmap)GetResultBitmap(this.ImageBox);
                this.Overlay = new Bitmap(this.CurrentImage.Width, this.CurrentImage.Height);
            }
            // A SizeAll cursor with a pointer that has moved means the selection itself changed.
            // CurrentImage and Overlay are rebuilt, and old snapshots are dropped because they
            // match the previous area.
            if (this.ImageBox.Cursor == Cursors.SizeAll && this.lastMouseLocation != e.Location)
            {
                this.CurrentImage.Dispose();
                this.CurrentImage = (Bitmap)GetResultBitmap(this.ImageBox);
                this.Overlay = new Bitmap(this.CurrentImage.Width, this.CurrentImage.Height);
                this.Snapshots.Clear();
            }
            if (!this.isDragging)
            {
                return;
            }
            // Setting Cursor.Clip to Rectangle.Empty lifts any limit on where the cursor can move.
            Cursor.Clip = Rectangle.Empty;
            this.isDragging = false;
            // Freehand drawing sets lastMouseLocation to each new point, so the positions would
            // usually match. That is why the freehand tool always saves a snapshot, while other
            // tools save one only if the pointer moved.
            if (e.Location != this.lastMouseLocation || this.MarkButton.ButtonState)
            {
                this.SaveSnapshot();
            }
        }
        #endregion
        #region 绘制画布
        /// <summary>
        /// 绘制最近的快照和当前图层
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnCanvasPaint(object sender, PaintEventArgs e)
        {
            Graphics gr = e.Graphics;
            gr.SmoothingMode = SmoothingMode.HighQuality;
            // The newest snapshot holds the committed drawing, and the overlay's live preview is
            // painted over it. With no snapshots, only the overlay is painted.
            if (this.Snapshots.Count > 0)
            {
                Bitmap bitmap = this.Snapshots[this.Snapshots.Count - 1];
                gr.DrawImage(bitmap, GetSelectedRectangle(this.ImageBox).Location);
            }
            if (this.Overlay != null)
            {
                gr.DrawImage(this.Overlay, GetSelectedRectangle(this.ImageBox).Location);
            }
        }
        #endregion
        #region 调整文本框大小
        /// <summary>
        /// 按文字内容调整文本框大小
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ResizeTextInput(object sender, EventArgs e)
        {
            Size size = TextRenderer.MeasureText(this.colorValueBox.Text, this.colorValueBox.Font);
            // MeasureText gives an empty size for empty text. The fallback of 50 pixels by the
            // font height keeps the box visible and clickable.
            this.colorValueBox.Size = size.IsEmpty ? new Size(50, this.colorValueBox.Font.Height) : size;
        }
        #endregion
        #region 提交文字
        /// <summary>
        /// 将文本框中的文字绘制到图片上
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CommitTextAnnotation(object sender, CancelEventArgs e)
        {
            this.colorValueBox.Visible = false;
            // Blank or whitespace-only text is thrown away and nothing is drawn.
            if (string.IsNullOrEmpty(this.colorValueBox.Text.Trim()))
            {
                this.colorValueBox.Text = "";
                return;
            }
            Graphics graphics = Graphics.FromImage(this.CurrentImage);
            try
            {
                graphics.SmoothingMode = SmoothingMode.HighQuality;
                SolidBrush brush = new SolidBrush(GetSelectedColor(this.colorBox));
                // The text is drawn straight onto CurrentImage, not the overlay, at the box's
                // position relative to the selection, so it becomes part of the next snapshot.
                graphics.DrawString(this.colorValueBox.Text, this.colorValueBox.Font, brush, this.colorValueBox.Left - GetSelectedRectangle(this.ImageBox).Left, this.colorValueBox.Top - GetSelectedRectangle(this.ImageBox).Top);
                brush.Dispose();
                this.colorValueBox.Text = "";
                this.SaveSnapshot();
                this.ImageBox.Invalidate();
            }
            finally
            {
                if (graphics != null)
                {
                    graphics.Dispose();
                }
            }
        }
        #endregion
        #region 调整字体大小
        /// <summary>
        /// 调整字体大小
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ApplyTextFont(object sender, EventArgs e)
        {
            // The size follows the same buttons as the line width: 10 by default, 12 with
            // fontButton and 14 with penButton, with penButton winning when both are set.
            int num = 10;
            if (this.fontButton.ButtonState)
            {
                num = 12;
            }
            if (this.penButton.ButtonState)
            {
                num = 14;
            }
            // A new Font is built from the form's font family only when this check finds a
            // difference, which avoids a new Font object on every call.
            if (this.colorValueBox.Font.Height != num)
            {
                this.colorValueBox.Font = new Font(this.Font.FontFamily, (float)num);
            }
        }
        #endregion
    }
}

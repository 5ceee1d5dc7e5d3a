using CCWin.Properties;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CCWin.SkinControl
{
    /// <summary>
    /// 日期选择框：单击时在下拉层中打开 SkinMonthCalendar，选中的日期成为文本
    /// </summary>
    [ToolboxBitmap(typeof(DateTimePicker))]
    public class SkinDateTimePicker : Control
    {
        private ToolStripDropDown dropDown;

        public SkinDateTimePicker()
        {
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            this.BackColor = Color.White;
            this.Size = new Size(120, 21);
            this.text = DateTime.Today.Year + "-" + DateTime.Today.Month + "-" + DateTime.Today.Day;
        }

        /// <summary>
        /// 日期文本，日历选中某日时写为“年-月-日”
        /// </summary>
        public string text
        {
            get { return this.Text; }
            set { this.Text = value; }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            this.Invalidate();
            base.OnTextChanged(e);
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (e.Button == MouseButtons.Left)
            {
                SkinDropDown();
            }
        }

        /// <summary>
        /// 在控件下方弹出日历
        /// </summary>
        private void SkinDropDown()
        {
            if (dropDown != null)
            {
                dropDown.Dispose();
            }
            SkinMonthCalendar calendar = new SkinMonthCalendar(this);
            calendar.AutoScaleMode = AutoScaleMode.None;
            ToolStripControlHost host = new ToolStripControlHost(calendar);
            host.Margin = Padding.Empty;
            host.Padding = Padding.Empty;
            host.AutoSize = false;
            host.Size = calendar.Size;
            dropDown = new ToolStripDropDown();
            dropDown.Padding = Padding.Empty;
            dropDown.Items.Add(host);
            dropDown.Show(this, 0, this.Height);
        }

        /// <summary>
        /// 关闭日历下拉层
        /// </summary>
        public void SkinDropDownClose()
        {
            if (dropDown != null)
            {
                dropDown.Close();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && dropDown != null)
            {
                dropDown.Dispose();
            }
            base.Dispose(disposing);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Rectangle rect = this.ClientRectangle;
            // The drop button is a square at the right end.
            Rectangle button = new Rectangle(rect.Right - rect.Height, 0, rect.Height, rect.Height);
            TextRenderer.DrawText(e.Graphics, this.Text, this.Font, new Rectangle(2, 0, button.X - 2, rect.Height), this.ForeColor, TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine);
            e.Graphics.DrawImage(Resources.AlDateTimePicker, button);
            ControlPaint.DrawBorder(e.Graphics, rect, Color.FromArgb(44, 74, 137), ButtonBorderStyle.Solid);
        }
    }
}

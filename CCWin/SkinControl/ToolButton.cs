using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace CCWin.SkinControl
{
    /// <summary>
    /// 截图工具栏上的按钮：图标加文字，可做成点一下选中、再点取消的按钮，
    /// 或选中时取消同一容器中其它单选按钮的按钮
    /// </summary>
    [Designer(typeof(ToolButtonDesigner))]
    public class ToolButton : Control
    {
        private Image btnImage;
        private bool isSelected;
        private bool isMouseEnter;

        public ToolButton()
        {
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer |
                ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
        }

        /// <summary>
        /// 按钮图标
        /// </summary>
        public Image BtnImage
        {
            get { return btnImage; }
            set
            {
                btnImage = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// 是否选中
        /// </summary>
        public bool IsSelected
        {
            get { return isSelected; }
            set
            {
                if (isSelected != value)
                {
                    isSelected = value;
                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// 按钮的选中状态
        /// </summary>
        [Browsable(false)]
        public bool ButtonState
        {
            get { return isSelected; }
        }

        /// <summary>
        /// 单击时是否切换选中状态
        /// </summary>
        public bool IsSelectedBtn { get; set; }

        /// <summary>
        /// 选中时是否取消同一容器中其它单选按钮的选中
        /// </summary>
        public bool IsSingleSelectedBtn { get; set; }

        protected override void OnClick(EventArgs e)
        {
            if (IsSelectedBtn)
            {
                if (IsSingleSelectedBtn)
                {
                    if (this.Parent != null)
                    {
                        foreach (Control control in this.Parent.Controls)
                        {
                            ToolButton peer = control as ToolButton;
                            if (peer != null && peer != this && peer.IsSingleSelectedBtn)
                                peer.IsSelected = false;
                        }
                    }
                    this.IsSelected = true;
                }
                else
                {
                    this.IsSelected = !this.IsSelected;
                }
            }
            base.OnClick(e);
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            isMouseEnter = true;
            this.Invalidate();
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            isMouseEnter = false;
            this.Invalidate();
            base.OnMouseLeave(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            // Hovered or selected buttons get a light fill and a steel-blue frame.
            if (isMouseEnter || isSelected)
            {
                using (SolidBrush brush = new SolidBrush(isSelected ? Color.FromArgb(200, 222, 240) : Color.FromArgb(229, 241, 251)))
                {
                    g.FillRectangle(brush, 0, 0, this.Width - 1, this.Height - 1);
                }
                g.DrawRectangle(Pens.SteelBlue, 0, 0, this.Width - 1, this.Height - 1);
            }
            int x = 2;
            if (btnImage != null)
            {
                g.DrawImage(btnImage, x, (this.Height - btnImage.Height) / 2, btnImage.Width, btnImage.Height);
                x += btnImage.Width + 2;
            }
            if (!string.IsNullOrEmpty(this.Text))
            {
                TextRenderer.DrawText(g, this.Text, this.Font, new Rectangle(x, 0, this.Width - x, this.Height), this.ForeColor,
                    TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
            }
            base.OnPaint(e);
        }
    }
}

using System.Drawing;
using System.Windows.Forms;

namespace CCWin.SkinControl
{
    public delegate void UpDownButtonPaintEventHandler(object sender, UpDownButtonPaintEventArgs e);

    /// <summary>
    /// 绘制上下按钮的事件参数
    /// </summary>
    public class UpDownButtonPaintEventArgs : PaintEventArgs
    {
        public UpDownButtonPaintEventArgs(Graphics graphics, Rectangle clipRect, bool mouseOver, bool mousePress, bool mouseInUpButton)
            : base(graphics, clipRect)
        {
            MouseOver = mouseOver;
            MousePress = mousePress;
            MouseInUpButton = mouseInUpButton;
        }

        public bool MouseOver { get; }
        public bool MousePress { get; }
        public bool MouseInUpButton { get; }
    }
}

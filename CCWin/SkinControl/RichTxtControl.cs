using System.Drawing;
using System.Windows.Forms;

namespace CCWin.SkinControl
{
    /// <summary>
    /// 可嵌入聊天框的控件：嵌入后收不到自己的鼠标消息，由聊天框转交，坐标相对于控件左上角
    /// </summary>
    public class RichTxtControl : UserControl
    {
        public virtual void CtrlMouseMove(RichTextBox richTextBox, Point point, MouseEventArgs e)
        {
            this.OnMouseMove(new MouseEventArgs(e.Button, e.Clicks, point.X, point.Y, e.Delta));
        }

        public virtual void CtrlMouseDown(RichTextBox richTextBox, Point point, MouseEventArgs e)
        {
            this.OnMouseDown(new MouseEventArgs(e.Button, e.Clicks, point.X, point.Y, e.Delta));
        }
    }
}

using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace CCWin.SkinControl
{
    /// <summary>
    /// 无窗口容器：接收宿主的绘制和鼠标事件，并转给自身及其子控件
    /// </summary>
    public abstract class WLContainerBase : WLControlBase
    {
        private readonly List<WLControlBase> wlControls = new List<WLControlBase>();

        public WLContainerBase(Control owner)
            : base(owner)
        {
            owner.Paint += delegate(object sender, PaintEventArgs e) { DoPaint(e.Graphics, e.ClipRectangle); };
            owner.MouseDown += delegate(object sender, MouseEventArgs e) { DoMouseDown(e); };
            owner.MouseMove += delegate(object sender, MouseEventArgs e) { DoMouseMove(e); };
            owner.MouseUp += delegate(object sender, MouseEventArgs e) { DoMouseUp(e); };
            owner.MouseLeave += delegate
            {
                Point p = owner.PointToClient(Control.MousePosition);
                DoMouseLeave(new MouseEventArgs(MouseButtons.None, 0, p.X, p.Y, 0));
            };
        }

        /// <summary>
        /// 子控件，按加入的顺序绘制
        /// </summary>
        public List<WLControlBase> WLControls
        {
            get { return wlControls; }
        }

        protected override void OnPaintContent(Graphics g, Rectangle clipRect)
        {
            base.OnPaintContent(g, clipRect);
            foreach (WLControlBase control in wlControls)
                control.DoPaint(g, clipRect);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            foreach (WLControlBase control in wlControls)
                control.DoMouseDown(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            foreach (WLControlBase control in wlControls)
                control.DoMouseMove(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            foreach (WLControlBase control in wlControls)
                control.DoMouseUp(e);
        }

        protected override void OnMouseLeave(MouseEventArgs e)
        {
            base.OnMouseLeave(e);
            foreach (WLControlBase control in wlControls)
                control.DoMouseLeave(e);
        }
    }
}

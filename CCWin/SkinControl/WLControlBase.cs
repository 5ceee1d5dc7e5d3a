using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace CCWin.SkinControl
{
    /// <summary>
    /// 无窗口控件的基类：在宿主控件上绘制，坐标为宿主的客户区坐标
    /// </summary>
    public abstract class WLControlBase
    {
        private readonly Control owner;
        private readonly EventHandlerList events = new EventHandlerList();
        private Rectangle bounds;
        private bool visible = true;
        private bool enabled = true;

        /// <summary>
        /// 绘制完背景、内容和边框之后引发，ClipRectangle 为控件的范围
        /// </summary>
        public event PaintEventHandler Paint;

        public WLControlBase(Control owner)
        {
            this.owner = owner;
        }

        /// <summary>
        /// 宿主控件
        /// </summary>
        public Control Owner
        {
            get { return owner; }
        }

        protected EventHandlerList Events
        {
            get { return events; }
        }

        /// <summary>
        /// 在宿主上的范围
        /// </summary>
        public Rectangle Bounds
        {
            get { return bounds; }
            set
            {
                if (bounds == value)
                    return;
                Rectangle old = bounds;
                bounds = value;
                owner.Invalidate(old);
                if (old.Size != value.Size)
                    OnSizeChanged(EventArgs.Empty);
                if (old.Location != value.Location)
                    OnLocationChanged(EventArgs.Empty);
                Invalidate();
            }
        }

        public Size CtlSize
        {
            get { return bounds.Size; }
        }

        public int CtlLeft
        {
            get { return bounds.Left; }
        }

        public int CtlTop
        {
            get { return bounds.Top; }
        }

        public bool Visible
        {
            get { return visible; }
            set
            {
                if (visible != value)
                {
                    visible = value;
                    Invalidate();
                }
            }
        }

        public bool Enabled
        {
            get { return enabled; }
            set
            {
                if (enabled != value)
                {
                    enabled = value;
                    OnEnabledChanged(EventArgs.Empty);
                    Invalidate();
                }
            }
        }

        public void Invalidate()
        {
            Invalidate(bounds);
        }

        public void Invalidate(Rectangle rect)
        {
            owner.Invalidate(rect);
        }

        internal void DoPaint(Graphics g, Rectangle clipRect)
        {
            if (!visible || !clipRect.IntersectsWith(bounds))
                return;
            OnPaintBackground(g, clipRect);
            OnPaintContent(g, clipRect);
            OnPaintBorder(g, clipRect);
            if (Paint != null)
                Paint(this, new PaintEventArgs(g, bounds));
        }

        internal void DoMouseDown(MouseEventArgs e)
        {
            if (visible && enabled) OnMouseDown(e);
        }

        internal void DoMouseMove(MouseEventArgs e)
        {
            if (visible && enabled) OnMouseMove(e);
        }

        internal void DoMouseUp(MouseEventArgs e)
        {
            if (visible && enabled) OnMouseUp(e);
        }

        internal void DoMouseLeave(MouseEventArgs e)
        {
            if (visible && enabled) OnMouseLeave(e);
        }

        protected virtual void OnPaintBackground(Graphics g, Rectangle clipRect) { }

        protected virtual void OnPaintContent(Graphics g, Rectangle clipRect) { }

        protected virtual void OnPaintBorder(Graphics g, Rectangle clipRect) { }

        protected virtual void OnMouseDown(MouseEventArgs e) { }

        protected virtual void OnMouseMove(MouseEventArgs e) { }

        protected virtual void OnMouseUp(MouseEventArgs e) { }

        protected virtual void OnMouseLeave(MouseEventArgs e) { }

        protected virtual void OnSizeChanged(EventArgs e) { }

        protected virtual void OnLocationChanged(EventArgs e) { }

        protected virtual void OnEnabledChanged(EventArgs e) { }
    }
}

/*
 * Drives a lightweight button's visual state from the mouse events its base class passes in, and
 * redraws its bounds whenever the state or text changes. OnMouseDown records whether the press
 * began inside Bounds. OnMouseMove switches between Normal, Hover, Pressed and PressLeave using
 * that flag. OnMouseUp calls OnClick only when both the press and the release fall inside the
 * button. OnMouseLeave resets the state to Normal and clears the press flag.
 */
using System;
using System.Windows.Forms;
using CCWin.SkinClass;

namespace CCWin.SkinControl
{
    public abstract class WLButtonBase : WLControlBase
    {
        /// <summary>
        /// 是否鼠标按下
        /// </summary>
        private bool IsMouseDown = false;
        /// <summary>
        /// 鼠标状态
        /// </summary>
        private SkinButtonState _State;
        /// <summary>
        /// 文本
        /// </summary>
        private string _Text;

        public WLButtonBase(Control owner)
            : base(owner)
        {

        }
        /// <summary>
        /// 鼠标是否捕获
        /// </summary>
        public bool Capture
        {
            get { return IsMouseDown; }
        }
        /// <summary>
        /// 鼠标状态
        /// </summary>
        public SkinButtonState State
        {
            get
            {
                return _State;
            }
            set
            {
                // Setting the current value again skips Invalidate, so repeated mouse moves over
                // the button cause no extra repaints.
                if (value!=_State)
                {
                    _State = value;
                    this.Invalidate(this.Bounds);
                }
            }
        }
        /// <summary>
        /// 按钮文本
        /// </summary>
        public string Text
        {
            get
            {
                return _Text;
            }
            set
            {
                if (value != _Text)
                {
                    _Text = value;
                    this.Invalidate(this.Bounds);
                }
            }
        }

        /// <summary>
        /// Empty here; a subclass overrides it to react to a completed click.
        /// </summary>
        protected virtual void OnClick(EventArgs e)
        {

        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (this.Bounds.Contains(e.Location))
            {
                State = SkinButtonState.Pressed;
                IsMouseDown = true;
            }
            else
            {
                IsMouseDown = false;
            }
        }
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (this.Bounds.Contains(e.Location))
            {
                if (State==SkinButtonState.Normal)
                {
                    // While the owner control holds mouse capture, as during a held mouse button,
                    // the state stays Normal instead of turning to Hover.
                    if (!this.Owner.Capture)
                    {
                        State = SkinButtonState.Hover;
                    }
                    return;
                }

                // Coming back inside after dragging out with the button still held turns
                // PressLeave back into Pressed.
                if (State==SkinButtonState.PressLeave)
                {
                    State = SkinButtonState.Pressed;
                    return;
                }
            }
            else
            {
                // Leaving while held shows PressLeave, so coming back can restore Pressed.
                if (IsMouseDown)
                {
                    State = SkinButtonState.PressLeave;
                    return;
                }
                else
                {
                    State = SkinButtonState.Normal;
                    return;
                }
            }
            
        }
        protected override void OnMouseLeave(MouseEventArgs e)
        {
            base.OnMouseLeave(e);
            State = SkinButtonState.Normal;
            IsMouseDown = false;
        }
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (this.Bounds.Contains(e.Location))
            {
                State = SkinButtonState.Hover;
                if (IsMouseDown)
                {
                    // A press that began outside and is released inside only shows Hover and
                    // raises no click.
                    OnClick(EventArgs.Empty);
                }
            }
            else
            {
                State = SkinButtonState.Normal;
            }
            // Cleared on every release so the next press starts from a clean state.
            IsMouseDown = false;
        }
    }
}

using System;
using System.Drawing;
using System.Windows.Forms;

namespace CCWin.SkinControl
{
    /// <summary>
    /// 全局鼠标事件：定时读取鼠标按键和位置，按下、抬起左右键和移动时引发 MHookEvent
    /// </summary>
    public class MouseHook
    {
        public delegate void MHookEventHandler(object sender, MHookEventArgs e);

        public event MHookEventHandler MHookEvent;

        private Timer timer;
        private MouseButtons lastButtons;
        private Point lastPosition;

        /// <summary>
        /// 开始监视鼠标
        /// </summary>
        public bool SetHook()
        {
            if (timer != null)
                return false;
            lastButtons = Control.MouseButtons;
            lastPosition = Control.MousePosition;
            timer = new Timer();
            timer.Interval = 10;
            timer.Tick += new EventHandler(OnTimerTick);
            timer.Start();
            return true;
        }

        /// <summary>
        /// 停止监视鼠标
        /// </summary>
        public bool UnLoadHook()
        {
            if (timer == null)
                return false;
            timer.Stop();
            timer.Dispose();
            timer = null;
            return true;
        }

        private void OnTimerTick(object sender, EventArgs e)
        {
            MouseButtons buttons = Control.MouseButtons;
            Point position = Control.MousePosition;
            MouseButtons changed = buttons ^ lastButtons;
            bool moved = position != lastPosition;
            lastButtons = buttons;
            lastPosition = position;
            if ((changed & MouseButtons.Left) != 0)
                OnMHookEvent(new MHookEventArgs((buttons & MouseButtons.Left) != 0 ? ButtonStatus.LeftDown : ButtonStatus.LeftUp));
            if ((changed & MouseButtons.Right) != 0)
                OnMHookEvent(new MHookEventArgs((buttons & MouseButtons.Right) != 0 ? ButtonStatus.RightDown : ButtonStatus.RightUp));
            if (moved && (changed & (MouseButtons.Left | MouseButtons.Right)) == 0)
                OnMHookEvent(new MHookEventArgs(ButtonStatus.MouseMove));
        }

        protected virtual void OnMHookEvent(MHookEventArgs e)
        {
            if (MHookEvent == null)
                return;
            // A handler's exception goes where the message loop sends it: Mono stops a timer for
            // good when its tick throws, and the hook has to keep running.
            try
            {
                MHookEvent(this, e);
            }
            catch (Exception ex)
            {
                Application.OnThreadException(ex);
            }
        }
    }

    public class MHookEventArgs : EventArgs
    {
        private readonly ButtonStatus mButton;

        public MHookEventArgs(ButtonStatus mButton)
        {
            this.mButton = mButton;
        }

        /// <summary>
        /// 鼠标按键的变化
        /// </summary>
        public ButtonStatus MButton
        {
            get { return mButton; }
        }
    }
}

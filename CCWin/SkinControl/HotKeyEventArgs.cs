using System;
using System.Windows.Forms;
using M_Model;

namespace CCWin.SkinControl
{
    /// <summary>
    /// 热键被按下时的事件参数
    /// </summary>
    public class HotKeyEventArgs : EventArgs
    {
        public HotKeyEventArgs(KeyModifiers keyModifier, Keys key)
        {
            KeyModifier = keyModifier;
            Key = key;
        }

        public KeyModifiers KeyModifier { get; }
        public Keys Key { get; }
    }
}

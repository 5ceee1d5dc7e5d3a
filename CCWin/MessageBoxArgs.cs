/*
 * Holds the settings for showing a message box (owner window, text, caption, buttons, icon and
 * default button) as plain read/write properties, filled either one by one or all at once through
 * the full constructor.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CCWin
{
    /// <summary> 
    /// 消息框参数类
    /// </summary>
    public class MessageBoxArgs
    {
        private IWin32Window _Owner;
        /// <summary>
        /// 父级窗体
        /// </summary>
        public IWin32Window Owner
        {
            get { return _Owner; }
            set { _Owner = value; }
        }
        private string _Text;
        /// <summary>
        /// 消息框文本
        /// </summary>
        public string Text
        {
            get { return _Text; }
            set { _Text = value; }
        }
        private string _Caption;
        /// <summary>
        /// 消息框标题
        /// </summary>
        public string Caption
        {
            get { return _Caption; }
            set { _Caption = value; }
        }
        private MessageBoxButtons _Buttons;
        /// <summary>
        /// 消息框按钮
        /// </summary>
        public MessageBoxButtons Buttons
        {
            get { return _Buttons; }
            set { _Buttons = value; }
        }
        /// <summary>
        /// A System.Drawing.Icon image rather than the MessageBoxIcon enum, so any icon can be
        /// supplied here.
        /// </summary>
        private Icon _Icon;
        /// <summary>
        /// 消息框图标
        /// </summary>
        public Icon Icon
        {
            get { return _Icon; }
            set { _Icon = value; }
        }
        /// <summary>
        /// Nothing here checks that this names a button present in the chosen Buttons set, for
        /// example Button3 with MessageBoxButtons.OK.
        /// </summary>
        private MessageBoxDefaultButton _DefaultButton;
        /// <summary>
        /// 消息框默认按钮
        /// </summary>
        public MessageBoxDefaultButton DefaultButton
        {
            get { return _DefaultButton; }
            set { _DefaultButton = value; }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public MessageBoxArgs()
            : this(null, 
                    String.Empty,
                    String.Empty,
                    MessageBoxButtons.OK,
                    null,
                    MessageBoxDefaultButton.Button1)
        {
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="owner">父窗体</param>
        /// <param name="text">消息框文本</param>
        /// <param name="caption">消息框标题</param>
        /// <param name="buttons">消息框按钮</param>
        /// <param name="icon">消息框图标</param>
        /// <param name="defaultButton">消息框默认按钮</param>
        public MessageBoxArgs(IWin32Window owner,
           string text, string caption, MessageBoxButtons buttons,
               Icon icon, MessageBoxDefaultButton defaultButton)
        {
            // Every value is stored as given through the property setters, with no validation, so
            // null text, caption, owner or icon pass straight through. The parameterless
            // constructor chains here with a null owner, empty text and caption, an OK button, a
            // null icon and Button1 as the default.
            this.Owner = owner;
            this.Text = text;
            this.Caption = caption;
            this.Buttons = buttons;
            this.Icon = icon;
            this.DefaultButton = defaultButton;
        }
       
    }
}

/*
 * An on-screen keypad form that edits a TextBox supplied by the caller. Key buttons append their
 * captions to it and the backspace handler trims its last character. Two toggle buttons rewrite
 * key captions: both flip the shared revealText flag, which sets the letter case, and the mask
 * toggle also swaps captions taken from each button's Tag. Each toggle saves its button's normal
 * and hover images before showing the pressed image, and puts them back on the next click. The
 * constructor's coordinates are kept so the form can be moved back to them.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace CCWin.SkinControl
{
    public partial class PassKey : System.Windows.Forms.Form
    {
        /// <summary>  
        /// 定义窗体初始位置的变量  
        /// </summary>  

        private int locationX, locationY;

        /// <summary>
        /// Every keypad edit goes straight to this caller-owned TextBox; the form keeps no separate
        /// copy of the text.
        /// </summary>
        private TextBox passwordBox;

        /// <summary>
        /// Saved by the first click of the reveal toggle and put back by the second, so they must
        /// be set before the pressed image replaces them.
        /// </summary>
        private Image normalImage;
        private Image hoverImage;
        /// <summary>
        /// Shared by both toggles, so a click on either one flips the case of the tagged keys.
        /// </summary>
        private bool revealText;
        private bool isPressed;
        /// <summary>
        /// The mask toggle's own saved images, kept apart from the reveal toggle's so the two
        /// buttons never restore each other's pictures.
        /// </summary>
        private Image encNormalImage;
        private Image encHoverImage;
        private bool useAltMask;
        private System.ComponentModel.IContainer components;
        private SkinButton keypadButton01;
        private SkinButton revealButton;
        private SkinButton keypadButton02;
        private SkinButton maskButton;
        private SkinButton keypadButton03;
        private ToolTip toolTip;
        private SkinButton keypadButton04;
        private SkinButton keypadButton05;
        private SkinButton keypadButton06;
        private SkinButton keypadButton07;
        private SkinButton keypadButton08;
        private SkinButton keypadButton09;
        private SkinButton keypadButton10;
        private SkinButton keypadButton11;
        private SkinButton keypadButton12;
        private SkinButton keypadButton13;
        private SkinButton keypadButton14;
        private SkinButton keypadButton15;
        private SkinButton keypadButton16;
        private SkinButton keypadButton17;
        private SkinButton keypadButton18;
        private SkinButton keypadButton19;
        private SkinButton keypadButton20;
        private SkinButton keypadButton21;
        private SkinButton keypadButton22;
        private SkinButton keypadButton23;
        private SkinButton keypadButton24;
        private SkinButton keypadButton25;
        private SkinButton keypadButton26;
        private SkinButton keypadButton27;
        private SkinButton keypadButton28;
        private SkinButton keypadButton29;
        private SkinButton keypadButton30;
        private SkinButton keypadButton31;
        private SkinButton keypadButton32;
        private SkinButton keypadButton33;
        private SkinButton keypadButton34;
        private SkinButton keypadButton35;
        private SkinButton keypadButton36;
        private SkinButton keypadButton37;
        private SkinButton keypadButton38;
        private SkinButton keypadButton39;
        private SkinButton keypadButton40;
        private SkinButton keypadButton41;
        private SkinButton keypadButton42;
        private SkinButton keypadButton43;
        private SkinButton keypadButton44;
        private SkinButton keypadButton45;
        private SkinButton keypadButton46;
        private SkinButton keypadButton47;
        private SkinButton keypadButton48;
        private SkinButton keypadButton49;

        /// <summary>  
        /// 构造函数  
        /// </summary>  
        /// <param name="x">坐标X</param>  
        /// <param name="y">坐标Y</param>  
        /// <param name="txt">需要显示数据的文本控件</param>  
        public PassKey(int x, int y, TextBox txt)
        {
            // Runs first so the buttons and the TextBox field exist before anything uses them.
            InitializeComponent();
            passwordBox = txt;//将文本框赋值给全局变量
            locationX = x;//将坐标赋值给全局变量
            locationY = y;
            ConfigurePainting();
        }

        /// <summary>  
        /// 重绘窗体  
        /// </summary>  
        protected override void OnPaint(PaintEventArgs e)
        {
            // The region is set again on every paint, ahead of the base drawing; ResizeRedraw
            // makes a resize repaint, so the shape follows the new size.
            ApplyRoundedRegion(this, 4);
            base.OnPaint(e);
        }

        /// <summary>  
        /// 设置双缓冲绘制样式  
        /// </summary>  
        private void ConfigurePainting()
        {
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer | ControlStyles.OptimizedDoubleBuffer, true);
            // SetStyle alone does not push the new style bits to an existing window handle;
            // UpdateStyles applies them.
            this.UpdateStyles();
        }

        /// <summary>  
        /// 窗体初始化事件  
        /// </summary>  
        private void HandleFormLoad(object sender, EventArgs e)
        {
            CloseForm(this);
        }

        private void HandleFormActivated(object sender, EventArgs e)
        {
            CloseForm(this);
        }

        /// <summary>  
        /// 删除最后一个字符  
        /// </summary>  
        private void HandleBackspace(object sender, EventArgs e)
        {
            // An empty box is left as it is, so Substring never gets a length of -1; for example
            // "abc" becomes "ab".
            if (passwordBox.Text.Length > 0)
            {
                passwordBox.Text = passwordBox.Text.Substring(0, passwordBox.Text.Length - 1);
            }
        }

        /// <summary>  
        /// 按键输入  
        /// </summary>  
        private void HandleKeyClick(object sender, EventArgs e)
        {
            SkinButton button = (SkinButton)sender;
            // AppendText adds the caption at the end of the text, so each key's visible caption is
            // exactly what gets typed.
            passwordBox.AppendText(button.Text);
        }

        private void HandleRevealToggle(object sender, EventArgs e)
        {
            revealText = !revealText;
            isPressed = !isPressed;
            // Each control on the form is cast to SkinButton and its Tag is read, so every control
            // here must be a SkinButton with a non-null Tag.
            foreach (SkinButton button in this.Controls)
            {
                if (!string.Equals(button.Tag.ToString(), ConvertFromCode(5868)))
                {
                    continue;
                }
                button.Text = revealText ? button.Text.ToUpper() : button.Text.ToLower();
            }
            // isPressed flips on every click, so odd clicks show the pressed image and even clicks
            // restore the saved ones.
            if (isPressed)
            {
                normalImage = (Image)GetNormalImage(revealButton);
                hoverImage = (Image)GetMouseImage(revealButton);
                SetNormalImage(revealButton, GetDownImage(revealButton));
                SetMouseImage(revealButton, GetDownImage(revealButton));
            }
            else
            {
                SetNormalImage(revealButton, normalImage);
                SetMouseImage(revealButton, hoverImage);
            }
        }

        private void HandleMaskToggle(object sender, EventArgs e)
        {
            revealText = !revealText;
            useAltMask = !useAltMask;
            foreach (SkinButton button in this.Controls)
            {
                if (!string.Equals(button.Tag.ToString(), ConvertFromCode(5868)))
                {
                    continue;
                }
                button.Text = revealText ? button.Text.ToUpper() : button.Text.ToLower();
            }
            // A second pass runs after the case change: buttons whose Tag starts with the matching
            // character get a new caption, which replaces whatever the case pass just wrote.
            foreach (SkinButton button in this.Controls)
            {
                if (!string.Equals(button.Tag.ToString().Substring(0, 1), ConvertFromCode(5862)))
                {
                    continue;
                }
                // The Tag must have at least two characters: with a Tag of "k!1", the caption
                // becomes "!" while the mask is on and "1" while it is off.
                button.Text = useAltMask ? button.Tag.ToString().Substring(1, 1) : button.Tag.ToString().Substring(2);
            }
            if (useAltMask)
            {
                encNormalImage = (Image)GetNormalImage(maskButton);
                encHoverImage = (Image)GetMouseImage(maskButton);
                SetNormalImage(maskButton, GetDownImage(maskButton));
                SetMouseImage(maskButton, GetDownImage(maskButton));
            }
            else
            {
                SetNormalImage(maskButton, encNormalImage);
                SetMouseImage(maskButton, encHoverImage);
            }
        }

        private void HandleFormClosing(object sender, FormClosingEventArgs e)
        {
        }

        /// <summary>
        /// Moves the form back to the coordinates given to the constructor.
        /// </summary>
        private void HandleRestorePosition(object sender, EventArgs e)
        {
            this.Location = new Point(locationX, locationY);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The designer container may be null if no components were added; it is released
                // only on an explicit dispose.
                if (components != null)
                {
                    ReleaseResource(components);
                }
            }
            // Called on both the disposing and the finalizer path, so the form's own cleanup
            // always runs.
            ReleaseFormResources(this, disposing);
        }
    }
}

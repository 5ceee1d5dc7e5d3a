/*
 * Shows a skinned modal message box built from a MessageBoxArgs. ShowMessageBoxDialog stores the
 * arguments, and DoShowMessageBoxDialog then chooses an owner window, creates the buttons,
 * computes the icon and text rectangles, sizes the form around them and shows it modally. The
 * steps must run in that order: InitMessageRect and ArrangeControls both read the first button's
 * height, and the text is placed relative to the icon rectangle. The Paint handler later draws the
 * background, icon and text into the stored rectangles. Clicking a button copies its DialogResult
 * to the form and closes it, and Ctrl+C copies the caption and text to the clipboard.
 */
using CCWin.SkinClass;
using CCWin.SkinControl;
using StringCache;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
namespace CCWin
{
    public class MessageBoxForm : TalteNiaMain
    {
        #region -- fields --

        /// <summary>
        /// Arguments for the current dialog, assigned by ShowMessageBoxDialog before any layout,
        /// painting or display reads them.
        /// </summary>
        private MessageBoxArgs message;
        /// <summary>
        /// Client-space icon area. It has zero size when there is no icon, but its Y still sets the
        /// top of the text.
        /// </summary>
        private Rectangle iconRect;
        /// <summary>
        /// Text area, sized by InitMessageRect and then shifted by ArrangeControls to centre it.
        /// </summary>
        private Rectangle messageRect;
        /// <summary>
        /// The same array as skinButtons, typed as Button. ArrangeControls uses it for sizing and
        /// placing the buttons.
        /// </summary>
        private Button[] buttons;
        /// <summary>
        /// Null until SetButtons runs, so OnBackColorChanged checks it before recolouring.
        /// </summary>
        private SkinButton[] skinButtons;
        protected MessageBoxArgs Message
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.message; }
        }

        protected Rectangle MessageRect
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.messageRect; }
        }

        protected Rectangle IconRect
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.iconRect; }
        }
        #endregion

        [MethodImpl(MethodImplOptions.NoInlining)]
        public MessageBoxForm()
        {
            // Only applies the skin and wires Paint here. The message, buttons and layout come
            // later, when ShowMessageBoxDialog is called.
            this.InitForm();
        }

        #region -- override methods --

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DialogResult ShowMessageBoxDialog(MessageBoxArgs message)
        {
            // Must be stored before DoShowMessageBoxDialog runs, because every layout step reads
            // Message.
            this.message = message;
            return this.DoShowMessageBoxDialog();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            switch (e.KeyChar)
            {
                // KeyChar 3 is the control character Ctrl+C produces. KeyPreview, set in InitForm,
                // lets the form see it even when a button has focus.
                case (char)3:
                    e.Handled = true;
                    // Puts the caption, a blank line and the text on the clipboard. The true
                    // argument keeps the data after the application exits.
                    Clipboard.SetDataObject(this.message.Caption + Environment.NewLine + Environment.NewLine + this.message.Text, true);
                    base.OnKeyPress(e);
                    break;
                default:
                    base.OnKeyPress(e);
                    break;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);

            // Nothing to do when the form is being hidden.
            if (this.Visible == false)
                return;

            // When the dialog appears without focus, Activate brings it forward so Enter, Esc and
            // Ctrl+C reach it.
            if (this.ContainsFocus == false)
                this.Activate();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void MessageBoxForm_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            TextFormatFlags tff;

            // The background goes first so the icon and text are drawn on top of it.
            DrawAlphaPart(this, g);

            if (this.Message.Icon != null)
                g.DrawIcon(this.Message.Icon, this.iconRect);

            if (!string.IsNullOrEmpty(this.Message.Text))
            {
                // Uses the same format flags that InitMessageRect measures with, so the text wraps
                // and ellipsizes inside messageRect.
                tff = TextFormatFlags.EndEllipsis | TextFormatFlags.ExternalLeading | TextFormatFlags.HidePrefix | TextFormatFlags.WordBreak;
                TextRenderer.DrawText(g, this.Message.Text, this.Font, this.messageRect, this.ForeColor, tff);
            }
        }

        /// <summary>
        /// Paints a vertical white gradient over all but a 35-pixel bottom strip, draws a white
        /// separator line at the top of that strip, then fills the strip with mostly opaque white
        /// behind the buttons. For example, with a form height of 158 the gradient covers y 0 to
        /// 123, the line is at y 123, and the strip fill starts at y 124.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DrawAlphaPart(Form form, Graphics g)
        {
            int heigth = 35;
            RectangleF lineRect = new RectangleF(0, 0, form.Width, form.Height - heigth);
            using (LinearGradientBrush brush = new LinearGradientBrush(lineRect, Color.White, Color.Black, LinearGradientMode.Vertical))
            {
                // Three stops: fully transparent at the top, alpha 225 at 38% of the height, and
                // alpha 240 at the bottom. The top therefore shows the skin underneath, fading
                // into near-white.
                ColorBlend blend = new ColorBlend(3);
                Color[] ay =
                {
                     Color.FromArgb(0,Color.White) ,
                      Color.FromArgb(225,Color.White),
                     Color.FromArgb(240,Color.White)
                };
                float[] floats =
                {
                     0F,
                      0.38F,
                       1F
                };
                blend.Colors = ay;
                blend.Positions = floats;
                brush.InterpolationColors = blend;
                g.FillRectangle(brush, lineRect);
            }

            using (Pen pen = new Pen(Color.FromArgb(255, Color.White), .1f))
            {
                g.DrawLine(pen, new Point(0, (form.Height - heigth)), new Point(form.Width, (form.Height - heigth)));//画分割线
            }

            using (SolidBrush b = new SolidBrush(Color.FromArgb(205, Color.White)))
            {
                g.FillRectangle(b, new Rectangle(0, form.Height - heigth + 1, form.Width, form.Height - heigth + 1));//画区域全白 
            }
        }

        /// <summary>
        /// Virtual hook for the modal show. ShowDialog blocks until the form closes, and the
        /// DialogResult set by a button, Accept or Cancel is then returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual DialogResult DoShowDialog(IWin32Window owner)
        {
            base.ShowDialog(owner);
            return this.DialogResult;
        }
        #endregion

        #region -- methods --

        [MethodImpl(MethodImplOptions.NoInlining)]
        private DialogResult DoShowMessageBoxDialog()
        {
            IWin32Window owner;
            Form ownerForm;
            Control ownerControl;
            Form ownForm;

            // The caption becomes the window text, which ArrangeControls measures when choosing
            // the form width.
            this.Text = this.Message.Caption;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MinimizeBox = false;
            this.MaximizeBox = false;

            owner = this.Message.Owner;

            // Without an explicit owner, falls back to the active form, but only when it can be
            // used from this thread without Invoke.
            if (owner == null)
            {
                ownerForm = System.Windows.Forms.Form.ActiveForm;

                if (ownerForm != null && !ownerForm.InvokeRequired)
                    owner = ownerForm;
            }

            // Drops an owner that is a hidden control or whose form is hidden, minimized, or
            // entirely off the left or top of the screen (Right or Bottom at most 0). This keeps
            // the dialog from being centred on a window the user cannot see.
            if (owner != null)
            {
                ownerControl = owner as Control;

                if (ownerControl != null)
                {
                    if (!ownerControl.Visible)
                        owner = null;
                    else
                    {
                        ownForm = ownerControl.FindForm();

                        if (ownForm != null)
                        {
                            if (!ownForm.Visible
                                || ownForm.WindowState == FormWindowState.Minimized
                                || ownForm.Right <= 0
                                || ownForm.Bottom <= 0)
                                owner = null;
                        }
                    }
                }
            }

            // An ownerless dialog gets a taskbar entry and is centred on the screen. An owned
            // dialog stays off the taskbar and is centred on its parent.
            if (owner == null)
            {
                this.ShowInTaskbar = true;
                this.StartPosition = FormStartPosition.CenterScreen;
            }

            else
            {
                this.ShowInTaskbar = false;
                this.StartPosition = FormStartPosition.CenterParent;
            }

            // Buttons come first because both rectangle calculations and the arrangement read
            // buttons[0].
            this.SetButtons();
            this.InitIconRect();
            this.InitMessageRect();
            this.ArrangeControls();

            ownerForm = owner as Form;

            // Copies TopMost from an owner form that is top-most.
            if (ownerForm != null && ownerForm.TopMost)
                this.TopMost = true;

            return this.DoShowDialog(owner);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetButtons()
        {
            MessageBoxButtons button;
            MessageBoxDefaultButton defaultButton;

            button = this.Message.Buttons;
            defaultButton = this.Message.DefaultButton;
            this.skinButtons = null;

            // Each button set is created in a fixed order, with labels taken from the string
            // table. CancelButton, used for Esc, is always the last button, so Esc returns No,
            // Ignore, Cancel, Cancel, Cancel or OK respectively. The default case covers OK and
            // any other value.
            switch (button)
            {
                case MessageBoxButtons.YesNo:
                    this.skinButtons = new SkinButton[] { this.CreateButton((string)StringTable.CachedText3596, DialogResult.Yes), this.CreateButton((string)StringTable.CachedTextNo, DialogResult.No) };
                    this.CancelButton = this.skinButtons[1];
                    break;

                case MessageBoxButtons.AbortRetryIgnore:
                    this.skinButtons = new SkinButton[] { this.CreateButton((string)StringTable.CachedText3602, DialogResult.Abort), this.CreateButton((string)StringTable.CachedText3588, DialogResult.Retry), this.CreateButton((string)StringTable.CachedText3566, DialogResult.Ignore) };
                    this.CancelButton = this.skinButtons[2];
                    break;

                case MessageBoxButtons.RetryCancel:
                    this.skinButtons = new SkinButton[] { this.CreateButton((string)StringTable.CachedText3588, DialogResult.Retry), this.CreateButton((string)StringTable.CachedText3558, DialogResult.Cancel) };
                    this.CancelButton = this.skinButtons[1];
                    break;

                case MessageBoxButtons.YesNoCancel:
                    this.skinButtons = new SkinButton[] { this.CreateButton((string)StringTable.CachedText3596, DialogResult.Yes), this.CreateButton((string)StringTable.CachedTextNo, DialogResult.No), this.CreateButton((string)StringTable.CachedText3558, DialogResult.Cancel) };
                    this.CancelButton = this.skinButtons[2];
                    break;
                case MessageBoxButtons.OKCancel:
                    this.skinButtons = new SkinButton[] { this.CreateButton((string)StringTable.CachedText3580, DialogResult.OK), this.CreateButton((string)StringTable.CachedText3558, DialogResult.Cancel) };
                    this.CancelButton = this.skinButtons[1];
                    break;
                default:
                    this.skinButtons = new SkinButton[] { this.CreateButton((string)StringTable.CachedText3580, DialogResult.OK) };
                    this.CancelButton = this.skinButtons[0];
                    break;
            }

            // AcceptButton, used for Enter, is picked by index. Button2 or Button3 with too few
            // buttons, or any other value, leaves AcceptButton unset.
            switch (defaultButton)
            {
                case MessageBoxDefaultButton.Button1:
                    this.AcceptButton = this.skinButtons[0];
                    break;

                case MessageBoxDefaultButton.Button2:
                    if (this.skinButtons.Length > 1)
                        this.AcceptButton = this.skinButtons[1];

                    break;

                case MessageBoxDefaultButton.Button3:
                    if (this.skinButtons.Length > 2)
                        this.AcceptButton = this.skinButtons[2];

                    break;
            }

            // Both fields refer to the same array, so layout and recolouring act on the same
            // button instances.
            this.buttons = this.skinButtons;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnBackColorChanged(EventArgs e)
        {
            base.OnBackColorChanged(e);

            // BackColor is already set in InitForm, before any buttons exist.
            if (this.skinButtons == null) return;

            for (int i = 0; i < this.skinButtons.Length; i++)
            {
                SkinButton but = this.skinButtons[i];
                // Each button gets the border colour at alpha 200.
                but.BaseColor = Color.FromArgb(200, this.BorderColor);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private SkinButton CreateButton(string text, DialogResult result)
        {
            SkinButton button;

            button = new SkinButton();
            button.DialogResult = result;
            button.Click += new EventHandler(this.button_Click);
            button.UseVisualStyleBackColor = false;
            button.RoundStyle = SkinClass.RoundStyle.None;
            button.Size = new Size(60, 26);
            button.Text = text;
            button.InheritColor = false;
            button.BaseColor = Color.FromArgb(100, 192, 192, 255);
            button.ForeColorSuit = true;
            this.Controls.Add(button);
            return button;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void button_Click(object sender, EventArgs e)
        {
            // The sender is always a button made by CreateButton, so its DialogResult is the
            // answer the dialog returns.
            this.DialogResult = (sender as Button).DialogResult;
            this.Close();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitIconRect()
        {
            int x;
            int y;

            // The icon sits 12 pixels inside the border padding and 12 pixels below the caption.
            x = this.BorderPadding.Left + 12;
            y = this.BorderPadding.Top + CaptionHeight + 12;

            if (this.Message.Icon != null)
            {
                // The icon keeps its native size, which then drives the text position and the
                // height of the row.
                this.iconRect = new Rectangle(x, y, this.Message.Icon.Width, this.Message.Icon.Height);
            }

            else
            {
                this.iconRect = new Rectangle(x, y, 0, 0);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitMessageRect()
        {
            int height;
            int width;
            int x;
            int y;
            int maxHeight;
            Rectangle workingArea;
            Size maxSize;
            Size constrainingSize;
            SizeF size;
            TextFormatFlags tff;

            // The text top lines up with the icon top.
            y = this.iconRect.Y;

            // With an icon, the text starts 12 pixels to its right. Without one, it starts at the
            // same left margin the icon would use.
            if (this.Message.Icon != null)
                x = this.iconRect.Right + 12;
            else
                x = this.BorderPadding.Left + 12;

            workingArea = SystemInformation.WorkingArea;
            maxSize = this.MaximumSizeFromMaximinClientSize();
            constrainingSize = maxSize;

            // Without a maximum size, the width limit is two-thirds of the working area; for
            // example, a working area 1920 wide gives 1280.
            if (constrainingSize.Width <= 0)
                constrainingSize.Width = workingArea.Width / 3 * 2;

            if (constrainingSize.Height <= 0)
                constrainingSize.Height = workingArea.Height;

            // Removes the padding, the right margin and the text's left offset. With Horizontal 8
            // and x 56, a limit of 1280 becomes 1280 - (8 + 12 + 56) = 1204.
            constrainingSize.Width = constrainingSize.Width - (this.BorderPadding.Horizontal + 12 + x);
            // Height is unbounded so that the measurement reports the full wrapped height, which
            // is clamped below.
            constrainingSize.Height = int.MaxValue;

            // Keeps the wrap width at least 10 pixels, even when the offsets exceed the limit.
            if (constrainingSize.Width < 10)
                constrainingSize.Width = 10;

            tff = TextFormatFlags.EndEllipsis | TextFormatFlags.ExternalLeading | TextFormatFlags.HidePrefix | TextFormatFlags.WordBreak;
            size = TextRenderer.MeasureText(this.Message.Text, new Font("宋体", 9f, FontStyle.Regular, GraphicsUnit.Point, 134), constrainingSize, tff);
            width = (int)Math.Ceiling(size.Width);

            maxHeight = maxSize.Height;

            if (maxHeight <= 0)
                maxHeight = workingArea.Height;

            // Subtracts the space taken by the caption, the top offset, the margin and one button
            // row from the maximum height.
            maxHeight -= this.BorderPadding.Horizontal + CaptionHeight + y + 12 + this.buttons[0].Height;

            if (maxHeight < 10)
                maxHeight = 10;

            height = (int)Math.Ceiling(size.Height);

            // Text taller than the remaining space is cut to maxHeight. The EndEllipsis flag used
            // when painting then marks the cut.
            if (height > maxHeight)
                height = maxHeight;

            this.messageRect = new Rectangle(x, y, width, height);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ArrangeControls()
        {
            int buttonsWidth;
            int top;
            int width;
            int x;
            int captionWidth;
            Size minSize;
            Size captionSize;
            Rectangle workingArea;

            buttonsWidth = 0;

            // Adds up the button widths with 12-pixel gaps between them; three 60-pixel buttons
            // give 60+12+60+12+60 = 204.
            for (int i = 0; i < this.buttons.Length; i++)
            {
                SkinButton button = (SkinButton)this.buttons[i];

                if (buttonsWidth != 0)
                    buttonsWidth += 12;

                buttonsWidth += button.Width;
            }

            // The button row starts 12 pixels below whichever is lower, the text or the icon.
            top = this.messageRect.Bottom + 12;

            if (this.Message.Icon != null && this.iconRect.Bottom + 12 > top)
                top = this.iconRect.Bottom + 12;

            minSize = this.MinimumSizeFromMiniminClientSize();
            width = minSize.Width;

            // The width starts from the minimum size or the system minimum and grows to fit the
            // text plus its margin, then the button row plus 12 on each side (204 gives 228), then
            // the caption.
            if (width == 0)
                width = SystemInformation.MinimumWindowSize.Width;

            if (width < this.messageRect.Right + 12)
                width = this.messageRect.Right + 12;

            if (width < buttonsWidth + 12 + 12)
                width = buttonsWidth + 12 + 12;

            workingArea = SystemInformation.WorkingArea;
            captionWidth = workingArea.Width / 3 * 2;
            // The caption is measured on a single line, capped at two-thirds of the screen width.
            // The width of the title-bar buttons is then added to that measurement.
            captionSize = TextRenderer.MeasureText(this.Text, this.CaptionFont, new Size(captionWidth, this.CaptionHeight), TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix | TextFormatFlags.SingleLine);
            captionWidth = Math.Min(captionWidth, captionSize.Width + this.AllButtonWidth(false));

            if (width < captionWidth)
                width = captionWidth;

            this.Width = width + this.BorderPadding.Right;
            // The height is the button row top plus one button height, the bottom padding and 3
            // pixels.
            this.Height = top + this.buttons[0].Height + this.BorderPadding.Bottom + 3;

            // If the height is below the minimum, the form grows and the button row moves down to
            // stay at the bottom.
            if (this.Height < minSize.Height)
            {
                this.Height = minSize.Height;
                top = this.Height - this.buttons[0].Height - this.BorderPadding.Bottom - 3;
            }

            // Centres the button row in the display area. A display width of 300 with buttons 204
            // wide starts the row at 48 past the left padding.
            x = this.BorderPadding.Left + (this.DisplayRectangle.Width - buttonsWidth) / 2;

            for (int i = 0; i < this.buttons.Length; i++)
            {
                Button but = this.buttons[i];

                but.Location = new Point(x, top + 2);

                x = x + but.Width + 12;
            }

            // Without an icon, the text is centred horizontally using half of the spare width; a
            // width of 300 with messageRect.Right at 200 shifts it by (300 - 212) / 2 = 44. With
            // an icon and text shorter than the icon, the text is centred vertically against the
            // icon instead.
            if (this.Message.Icon == null)
                this.messageRect.Offset((width - (this.messageRect.Right + 12)) / 2, 0);
            else if (this.messageRect.Height < this.iconRect.Height)
                this.messageRect.Offset(0, (this.iconRect.Height - this.messageRect.Height) / 2);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitForm()
        {
            // Loads the skin images from this form's resources. SuspendLayout and
            // ResumeLayout(false) batch the many property changes, and the 250x158 client size is
            // only a starting value that ArrangeControls replaces.
            ComponentResourceManager resources = new ComponentResourceManager(typeof(global::CCWin.MessageBoxForm));
            this.SuspendLayout();
            this.InheritTheme = true;
            this.BorderPalace = ((Image)(resources.GetObject("$this.BorderPalace")));
            this.MaxNormlBack = ((Image)(resources.GetObject("MaxNormlBack")));
            this.CloseDownBack = ((Image)(resources.GetObject("CloseDownBack")));
            this.DropBack = false;
            this.MaxSize = new System.Drawing.Size(28, 20);
            this.RestoreMouseBack = ((Image)(resources.GetObject("RestoreMouseBack")));
            this.KeyPreview = true;
            this.CloseNormlBack = ((Image)(resources.GetObject("CloseNormlBack")));
            this.MaxDownBack = ((Image)(resources.GetObject("MaxDownBack")));
            this.MaxMouseBack = ((Image)(resources.GetObject("MaxMouseBack")));
            this.BackLayout = false;//背景图片
            this.ShowBorder = false;//窗体是否有边框
            this.ShowDrawIcon = false;//是否显示标题图标
            this.TitleSuitColor = true;
            this.MiniMouseBack = ((Image)(resources.GetObject("MiniMouseBack")));
            this.Back = ((Image)(resources.GetObject("Back")));
            this.ClientSize = new Size(250, 158);
            this.BackColor = Color.FromArgb(255, 97, 159, 215);
            this.Name = "MessageBoxForm";
            this.ForeColor = Color.Black;
            this.CanResize = false;
            this.MiniSize = new System.Drawing.Size(28, 20);
            this.CloseBoxSize = new System.Drawing.Size(39, 20);
            this.RestoreDownBack = ((Image)(resources.GetObject("RestoreDownBack")));
            this.InheritBack = true;
            this.CloseMouseBack = ((Image)(resources.GetObject("CloseMouseBack")));
            this.MiniNormlBack = ((Image)(resources.GetObject("MiniNormlBack")));
            this.ControlBoxOffset = new System.Drawing.Point(0, -1);
            this.RestoreNormlBack = ((Image)(resources.GetObject("RestoreNormlBack")));
            this.MiniDownBack = ((Image)(resources.GetObject("MiniDownBack")));
            this.TopMost = true;
            this.Paint += new PaintEventHandler(MessageBoxForm_Paint);
            this.ResumeLayout(false);
        }
        #endregion
    }
}

/*
 * Wraps a borderless SkinWaterTextBox inside a Panel, docking it to fill the padded interior.
 * Behind it the panel paints a skinned background bitmap chosen by mouse state, and it can draw an
 * optional icon at the right edge. Most text-box properties pass straight through SkinTxt to the
 * inner box. Mouse events from both the panel and the inner box update MouseState, whose setter
 * invalidates so OnPaint picks the normal, hover or pressed image. Setting Icon widens the right
 * padding by 23 pixels so the text leaves room for the 20-pixel icon, and with IconIsButton on, a
 * left button released over the icon raises IconClick.
 */
namespace CCWin.SkinControl
{
    using CCWin;
    using CCWin.Properties;
    using CCWin.SkinClass;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Runtime.CompilerServices;
    using System.Threading;
    using System.Windows.Forms;

    [ToolboxBitmap(typeof(TextBox)), Designer(typeof(TextBoxDesign.SkinTextBoxDesigner))]
    public class SkinTextBox : Panel
    {
        /// <summary>
        /// Records whether the extra 23-pixel right padding for the icon is currently applied, so
        /// PositionTextBox adds it once when an icon appears and removes it once when the icon is
        /// cleared.
        /// </summary>
        private bool Failable;
        /// <summary>
        /// Backing delegate for IconClick; it stays null while no handler is attached, which
        /// OnIconClick checks before invoking.
        /// </summary>
        private EventHandler IconClickEvent;
        /// <summary>
        /// Backs the overridden Cursor property: its getter and setter read and write only this
        /// field.
        /// </summary>
        private Cursor MyCursor = Cursors.IBeam;
        /// <summary>
        /// Mouse state of the whole box; OnPaint reads it to choose between the pressed, hover and
        /// normal backgrounds.
        /// </summary>
        private ControlState MyMouseState;
        /// <summary>
        /// Mouse state of the icon alone; when it is Pressed, OnPaint draws the icon one pixel down
        /// and right.
        /// </summary>
        private ControlState MyMouseStateIcon;
        /// <summary>
        /// Backing bitmaps for NormlBack, DownBack and MouseBack in that order; a null value makes
        /// OnPaint fall back to a resource bitmap or to the hover image.
        /// </summary>
        private Bitmap MyMouseStateJustOn1;
        private Bitmap MyMouseStateJustOn2;
        private Bitmap MyMouseStatus;
        private bool iconIsButton;
        private Image icon;
        /// <summary>
        /// While this is anything but NoStop, OnPaint overwrites the mouse state with it, so the
        /// background stays fixed whatever the pointer does.
        /// </summary>
        private StopStates stopState = StopStates.NoStop;
        private IContainer components;
        /// <summary>
        /// The inner text box, created in InitializeComponent; nearly every property below forwards
        /// to it.
        /// </summary>
        private SkinWaterTextBox skinTxt;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SkinTextBox()
        {
            // InitializeComponent must run first because InitEvents subscribes to SkinTxt, which
            // does not exist until InitializeComponent creates it.
            this.InitializeComponent();
            this.Init();
            this.InitEvents();
            this.BackColor = Color.Transparent;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Init()
        {
            // User painting with double buffering lets OnPaint draw the bitmap background without
            // flicker, and ResizeRedraw repaints the whole control on resize so the background and
            // the right-anchored icon follow the new size.
            this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.DoubleBuffer | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            this.UpdateStyles();
        }

        /// <summary>
        /// Reports the inner box's focus rather than the panel's, since OnEnter and OnClick pass
        /// focus on to the inner box.
        /// </summary>
        public override bool Focused
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                Console.WriteLine("Hello " + "1" + this.SkinTxt.Focused);
                return this.SkinTxt.Focused;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool FocusNew()
        {
            Console.WriteLine("1111111111111111");
            // Returns the inner box's Focus result, which is true only when that control actually
            // accepted focus.
            return this.SkinTxt.Focus();
        }

        public virtual string SelectedText
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.SkinTxt.SelectedText;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.SkinTxt.SelectedText = value;
            }
        }

        public int SelectionStart
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.SkinTxt.SelectionStart;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.SkinTxt.SelectionStart = value;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitEvents()
        {
            // Both the panel and the inner box are subscribed because the inner box fills the
            // padded interior: a pointer over the text raises events only on the inner box, and
            // one over the padding border only on the panel.
            this.MouseEnter += new EventHandler(this.Text_MouseEnter);
            this.MouseLeave += new EventHandler(this.BaseText_MouseLeave);
            this.MouseMove += new MouseEventHandler(this.Text_MouseMove);
            this.SkinTxt.MouseEnter += new EventHandler(this.Text_MouseEnter);
            this.SkinTxt.MouseLeave += new EventHandler(this.BaseText_MouseLeave);
            this.SkinTxt.MouseMove += new MouseEventHandler(this.Text_MouseMove);
            // Only the inner box's MouseDown is hooked here; presses on the panel itself go
            // through OnMouseDown.
            this.SkinTxt.MouseDown += new MouseEventHandler(this.Text_MouseDown);
        }

        /// <summary>
        /// The override does not call the base method, so handlers attached to this panel's
        /// GotFocus event are not raised through it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnGotFocus(EventArgs e)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void PositionTextBox()
        {
            // Example: with the default padding of 5 and an icon set, the right padding becomes
            // 28, so the docked inner box shrinks by 23 pixels and clears the icon, which spans
            // from Width-23 to Width-3.
            if (this.Icon != null)
            {
                if (!this.Failable)
                {
                    base.Padding = new Padding(this.Padding.Left, this.Padding.Top, this.Padding.Right + 23, this.Padding.Bottom);
                    this.Failable = true;
                }
            }
            else if (this.Failable)
            {
                base.Padding = new Padding(this.Padding.Left, this.Padding.Top, this.Padding.Right - 23, this.Padding.Bottom);
                this.Failable = false;
            }
        }

        /// <summary>
        /// Adds a handler with a compare-and-swap loop: it combines the current list with the new
        /// handler and stores the result only if no other thread changed the field in the meantime,
        /// otherwise it retries.
        /// </summary>
        public event EventHandler IconClick
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            add
            {
                while (true)
                {
                    EventHandler eventHandler = this.IconClickEvent;
                    EventHandler comparand = eventHandler;
                    EventHandler value2 = (EventHandler)Delegate.Combine(comparand, value);
                    eventHandler = Interlocked.CompareExchange<EventHandler>(ref this.IconClickEvent, value2, comparand);
                    if (eventHandler == comparand)
                    {
                        return;
                    }
                }
            }
            [method: MethodImpl(MethodImplOptions.NoInlining)]
            remove
            {
                while (true)
                {
                    EventHandler eventHandler = this.IconClickEvent;
                    EventHandler comparand = eventHandler;
                    // Delegate.Remove drops the last matching handler and yields null once the
                    // list is empty, which OnIconClick then treats as no subscribers.
                    EventHandler value2 = (EventHandler)Delegate.Remove(comparand, value);
                    eventHandler = Interlocked.CompareExchange<EventHandler>(ref this.IconClickEvent, value2, comparand);
                    if (eventHandler == comparand)
                    {
                        return;
                    }
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnIconClick()
        {
            // Raised only from OnMouseUp, and only when the icon acts as a button.
            if (this.IconClickEvent != null)
            {
                this.IconClickEvent(this, EventArgs.Empty);
            }
        }

        [Description("指定可以在编辑控件中输入的最大字符数。"), Category("行为")]
        public int MaxLength
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.SkinTxt.MaxLength;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.SkinTxt.MaxLength = value;
            }
        }

        [Description("控件编辑控件的文本是否能够跨越多行。"), Category("行为")]
        public bool Multiline
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.SkinTxt.Multiline;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.SkinTxt.Multiline = value;
            }
        }

        [Category("行为"), Description("指示将为单行编辑控件的密码输入显示的字符。")]
        public char IsPasswordChat
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.SkinTxt.PasswordChar;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.SkinTxt.PasswordChar = value;
            }
        }

        [Description("控制能否更改编辑控件中的文本。"), Category("行为")]
        public bool ReadOnly
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.SkinTxt.ReadOnly;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.SkinTxt.ReadOnly = value;
            }
        }

        [Category("行为"), Description("指示编辑控件中的文本是否以默认的密码字符显示。")]
        public bool IsSystemPasswordChar
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.SkinTxt.UseSystemPasswordChar;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.SkinTxt.UseSystemPasswordChar = value;
            }
        }

        [Description("指示多行编辑控件是否自动换行。"), Category("行为")]
        public bool WordWrap
        {
            get
            {
                return this.SkinTxt.WordWrap;
            }
            set
            {
                this.SkinTxt.WordWrap = value;
            }
        }

        [Description("用于显示控件中文本的字体。"), Category("外观")]
        public Font Font
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.SkinTxt.Font;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.SkinTxt.Font = value;
            }
        }

        [Description("此组件的前景色，用于显示文本。"), Category("外观")]
        public Color ForeColor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.SkinTxt.ForeColor;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.SkinTxt.ForeColor = value;
            }
        }

        [Description("多行编辑中的文本行，作为字符串值的数组。"), Category("外观")]
        public string[] Lines
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.SkinTxt.Lines;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.SkinTxt.Lines = value;
            }
        }

        [Description("指示对于多行编辑控件，将为此控件显示哪些滚动条。"), Category("外观")]
        public System.Windows.Forms.ScrollBars ScrollBars
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.SkinTxt.ScrollBars;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.SkinTxt.ScrollBars = value;
            }
        }

        [Category("外观"), Description("指示应该如何对齐编辑控件的文本。")]
        public System.Windows.Forms.HorizontalAlignment TextAlign
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.SkinTxt.TextAlign;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.SkinTxt.TextAlign = value;
            }
        }

        /// <summary>
        /// These attributes make Text visible and serialized in the designer, with both accessors
        /// forwarding to the inner box.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Always), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Browsable(true)]
        public override string Text
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.SkinTxt.Text;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.SkinTxt.Text = value;
            }
        }

        [Category("Skin"), Description("水印文字")]
        public string WaterText
        {
            get
            {
                return this.SkinTxt.WaterText;
            }
            set
            {
                this.SkinTxt.WaterText = value;
            }
        }

        [Description("水印颜色"), Category("Skin")]
        public Color WaterColor
        {
            get
            {
                return this.SkinTxt.WaterColor;
            }
            set
            {
                this.SkinTxt.WaterColor = value;
            }
        }

        /// <summary>
        /// Hidden from the designer and never serialized, so this is set only from code at run
        /// time; the setter repaints so the frozen state shows at once.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Description("停止当前状态"), Browsable(false), Category("Skin")]
        public StopStates StopState
        {
            get
            {
                return this.stopState;
            }
            set
            {
                this.stopState = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Content serialization makes the designer write out the properties of the inner box
        /// created in InitializeComponent.
        /// </summary>
        [Category("TextBox"), Description("透明水印文本框。"), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public SkinWaterTextBox SkinTxt
        {
            get
            {
                return this.skinTxt;
            }
            set
            {
                this.skinTxt = value;
            }
        }

        [Description("悬浮时背景框。"), Category("Skin")]
        public Bitmap MouseBack
        {
            get
            {
                return this.MyMouseStatus;
            }
            set
            {
                // Repaints only when a different bitmap reference is assigned.
                if (this.MyMouseStatus != value)
                {
                    this.MyMouseStatus = value;
                    this.Invalidate();
                }
            }
        }

        [Category("Skin"), Description("正常状态时背景框。")]
        public Bitmap NormlBack
        {
            get
            {
                return this.MyMouseStateJustOn1;
            }
            set
            {
                if (this.MyMouseStateJustOn1 != value)
                {
                    this.MyMouseStateJustOn1 = value;
                    this.Invalidate();
                }
            }
        }

        [Category("Skin"), Description("按下时背景框。")]
        public Bitmap DownBack
        {
            get
            {
                return this.MyMouseStateJustOn2;
            }
            set
            {
                if (this.MyMouseStateJustOn2 != value)
                {
                    this.MyMouseStateJustOn2 = value;
                    this.Invalidate();
                }
            }
        }

        [Description("文本框的图标"), Category("Skin")]
        public Image Icon
        {
            get
            {
                return this.icon;
            }
            set
            {
                if (this.icon != value)
                {
                    this.icon = value;
                    // Only the icon area is invalidated here; PositionTextBox then changes the
                    // padding, which makes the panel lay out the docked inner box again.
                    this.Invalidate(this.IconRect);
                    this.PositionTextBox();
                }
            }
        }

        [Description("文本框的图标是否是按钮"), Category("Skin")]
        public bool IconIsButton
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.iconIsButton;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.iconIsButton = value;
            }
        }

        public override Cursor Cursor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.MyCursor;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.MyCursor = value;
            }
        }

        public CCWin.SkinClass.ControlState MouseState
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.MyMouseState;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.MyMouseState = value;
                this.Invalidate();
            }
        }

        public CCWin.SkinClass.ControlState IconMouseState
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.MyMouseStateIcon;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.MyMouseStateIcon = value;
                this.Invalidate();
            }
        }

        protected Rectangle IconRect
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Example: for a size of 185 by 28 the icon sits at x 162, y 4, and is 20 by 20,
                // leaving a 3-pixel gap at the right edge and centring it vertically.
                Rectangle rectangle = new Rectangle((this.Width - 20) - 3, (this.Height - 20) / 2, 20, 20);
                return rectangle;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void BaseText_MouseLeave(object sender, EventArgs e)
        {
            // The MouseState setter already invalidates, so the box repaints with the normal
            // background.
            this.MouseState = ControlState.Normal;
            this.Invalidate();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Text_MouseEnter(object sender, EventArgs e)
        {
            this.MouseState = ControlState.Hover;
            this.Invalidate();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Text_MouseMove(object sender, MouseEventArgs e)
        {
            // While the inner box holds focus, moving over the control keeps the pressed look
            // instead of switching to hover.
            if (!this.SkinTxt.Focused)
            {
                this.MouseState = ControlState.Hover;
            }
            else
            {
                this.MouseState = ControlState.Pressed;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnEnter(EventArgs e)
        {
            // Entering the panel, for example by tabbing, moves focus straight into the inner box
            // so the caret appears in the text.
            this.SkinTxt.Focus();
            base.OnEnter(e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnClick(EventArgs e)
        {
            this.SkinTxt.Focus();
            base.OnClick(e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            // 0x1c is 28, the default and minimum height. At that height the inner box is
            // single-line, and anything taller switches it to multiline, overriding the Multiline
            // property every time the size changes.
            if (this.Height <= 0x1c)
            {
                this.SkinTxt.Multiline = false;
            }
            else
            {
                this.SkinTxt.Multiline = true;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            // Falls back to bitmaps loaded from the resources when no hover or normal bitmap is
            // set; a missing pressed bitmap falls back to the hover one.
            Bitmap mouseBack = (this.MouseBack != null) ? this.MouseBack : (Bitmap)Resources.LoadBitmap17516();
            Bitmap normlBack = (this.NormlBack != null) ? this.NormlBack : (Bitmap)Resources.LoadBitmap17582();
            if (this.StopState != StopStates.NoStop)
            {
                // The cast relies on StopStates values lining up with ControlState values. The
                // field is written directly because the MouseState setter would invalidate and
                // schedule yet another paint from within this one.
                this.MyMouseState = (ControlState)this.StopState;
            }
            Bitmap downBack = (this.DownBack != null) ? this.DownBack : mouseBack;
            Bitmap image;
            if (this.MyMouseState == ControlState.Pressed)
            {
                image = downBack;
            }
            else if (this.MyMouseState == ControlState.Hover)
            {
                image = mouseBack;
            }
            else
            {
                image = normlBack;
            }
            if (image != null)
            {
                // The chosen bitmap is drawn over the full client rectangle, behind the inner text
                // box.
                DrawHelper.RendererBackground(g, this.ClientRectangle, image, true);
            }
            if (this.Icon != null)
            {
                Rectangle iconRect = this.IconRect;
                // IconMouseState stays Pressed from a button press on the icon until OnMouseUp
                // resets it to Hover, so the shifted icon shows while the button is held.
                if (this.MyMouseStateIcon == ControlState.Pressed)
                {
                    iconRect.X += 1;
                    iconRect.Y += 1;
                }
                // The whole source image is drawn scaled into the 20-by-20 icon rectangle,
                // whatever its own size.
                g.DrawImage(this.Icon, iconRect, 0, 0, this.Icon.Width, this.Icon.Height, GraphicsUnit.Pixel);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            this.MouseState = CCWin.SkinClass.ControlState.Hover;
            this.Invalidate();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            // Shows the hand cursor only over the icon when it acts as a button; everywhere else
            // the I-beam is stored.
            if (this.Icon != null && this.IconRect.Contains(e.Location) && this.IconIsButton)
            {
                this.Cursor = Cursors.Hand;
            }
            else
            {
                this.Cursor = Cursors.IBeam;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Text_MouseDown(object sender, MouseEventArgs e)
        {
            // A left press inside the text area gives the whole box its pressed look; other
            // buttons leave the state unchanged.
            if (e.Button == MouseButtons.Left)
            {
                this.MouseState = ControlState.Pressed;
                this.Invalidate();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button == MouseButtons.Left)
            {
                // The icon gets its pressed state only when the press lands inside its rectangle,
                // but the whole box gets the pressed look for any left press on the panel.
                if (this.Icon != null && this.IconIsButton && this.IconRect.Contains(e.Location))
                {
                    this.IconMouseState = ControlState.Pressed;
                }
                this.MouseState = ControlState.Pressed;
                this.Invalidate();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            // The icon always returns to Hover on release. The click fires only when the left
            // button is released inside the icon rectangle, even if the press started elsewhere on
            // the panel.
            if (this.Icon != null && this.IconIsButton)
            {
                this.IconMouseState = ControlState.Hover;
                if (e.Button == MouseButtons.Left && this.IconRect.Contains(e.Location))
                {
                    this.OnIconClick();
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            this.MouseState = CCWin.SkinClass.ControlState.Normal;
            this.Invalidate();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            // Only managed resources are disposed when called with disposing true, before the base
            // Panel releases its own.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the inner box docked to fill, with a 5-pixel padding border around it, a 185 by
        /// 28 default size and a 28 by 28 minimum. The black BackColor set here is replaced with
        /// Transparent by the constructor right after.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            this.SkinTxt = new SkinWaterTextBox();
            this.SuspendLayout();
            this.SkinTxt.BorderStyle = BorderStyle.None;
            this.SkinTxt.Dock = DockStyle.Fill;
            this.SkinTxt.Font = new Font("微软雅黑", 9.75f);
            this.SkinTxt.Location = new Point(5, 5);
            this.SkinTxt.Name = "SkinTxt";
            this.SkinTxt.Size = new Size(0xaf, 0x12);
            this.SkinTxt.TabIndex = 0;
            this.SkinTxt.WaterColor = Color.FromArgb(0x7f, 0x7f, 0x7f);
            this.SkinTxt.WaterText = "";
            this.BackColor = Color.Black;
            this.Controls.Add(this.SkinTxt);
            this.Cursor = Cursors.IBeam;
            this.Margin = new Padding(0);
            this.MinimumSize = new Size(0x1c, 0x1c);
            this.Name = "SkinTxt";
            base.Padding = new Padding(5);
            this.Size = new Size(0xb9, 0x1c);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

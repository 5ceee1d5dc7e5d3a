/*
 * Turns a RichTextBox into a chat view that mixes text with embedded pictures and emotion icons,
 * each hosted as a control inside the rich edit's OLE object list. Every embedded object carries a
 * user value: 10000 marks an inserted image, and any other value is the emotion id that was used
 * to create it. GetContent reads these objects into a ChatBoxContent by character position, and
 * AppendChatBoxContent rebuilds text and objects from one. Mouse handlers hit-test embedded
 * controls through FindControlAt, which stores the hit control, its character index and its origin
 * for the right-click menus and RichTxtControl callbacks. MouseDown sets the shared selectedImage
 * field, and the menu handlers then use it. The OLE manager only exists once the window handle
 * does, so object insertion and queries need a created handle.
 */
using System;
using System.Runtime.InteropServices;
using System.Drawing;
using SystemImageCollection = System.Collections.Generic.Dictionary<System.UInt32, System.Drawing.Image>;
using SystemImageList = System.Collections.Generic.List<System.Drawing.Image>;
using System.Collections.Generic;
using System.Text;
using CCWin.SkinClass;
using System.ComponentModel;
using CCWin.Win32;
using CCWin.SkinControl.Internals;
using System.Windows.Forms;
namespace CCWin.SkinControl
{
    /// <summary>
    /// 聊天记录专用的RichTextBox控件(支持动态表情)
    /// </summary>
    [ToolboxBitmap(typeof(RichTextBox))]
    public partial class SkinChatRichTextBox : RichTextBox
    {
        /// <summary>
        /// 当文件（夹）拖放到控件内时，触发此事件。
        /// </summary>
        [Category("Skin"), Description("当文件（夹）拖放到控件内时，触发此事件。")]
        public event CbGeneric<string[]> FileOrFolderDragDrop;
        /// <summary>
        /// Maps emotion ids to their images for InsertDefaultEmotion; Initialize replaces the whole
        /// map, and the constructor starts it empty.
        /// </summary>
        Dictionary<UInt32, Image> defaultEmotionImages; //系统默认表情图集
        ContextMenuStrip inputContextMenu;
        IContainer components;
        ToolStripMenuItem insertImageMenuItem;
        ToolStripMenuItem pasteMenuItem;
        ContextMenuStrip imageContextMenu;
        ToolStripMenuItem copyImageMenuItem;
        ToolStripMenuItem saveImageMenuItem;
        ToolStripMenuItem viewImageMenuItem;
        /// <summary>
        /// Image under the last right-click, set in ChatBox_MouseDown and read by the copy, save
        /// and view menu handlers; null when the click was not on a picture.
        /// </summary>
        Image selectedImage;
        ToolStripMenuItem clearMenuItem;
        ContextMenuStrip clearContextMenu;
        ToolStripMenuItem clearAllMenuItem;
        /// <summary>
        /// Chooses which context menu a right-click installs; the enum's zero value means no menu
        /// at all.
        /// </summary>
        ChatBoxContextMenuMode contextMenuMode;
        ContextMenuStrip textContextMenu;
        ToolStripMenuItem copyTextMenuItem;
        ToolStripMenuItem copyMenuItem;
        private bool popoutImageWhenDoubleClick;
        private bool isTransparent;
        /// <summary>
        /// Single list that ListControl clears and refills on each read, so a list returned earlier
        /// changes when the property is read again.
        /// </summary>
        List<Control> controlList;
        /// <summary>
        /// Created lazily by GetOleManager once the window handle exists; stays null before that.
        /// </summary>
        RichEditOle.OleObjectManager oleManager;

        /// <summary>
        /// 存储当前控件
        /// </summary>
        private Control selectControl;
        /// <summary>
        /// 存储当前右击时的坐标
        /// </summary>
        private Point selectControlPoint;
        /// <summary>
        /// 存储当前控件的索引
        /// </summary>
        private int selectControlIndex;

        /// <summary>
        /// Used by CreateParams to load the newer rich edit library before its window class is
        /// requested.
        /// </summary>
        [DllImport("kernel32.dll", CharSet = CharSet.Auto)]
        private static extern IntPtr LoadLibrary(String x);
        /// <summary>
        /// Sends the character-format messages used by the selection link helpers.
        /// </summary>
        [DllImport("user32.DLL", CharSet = CharSet.Auto)]
        private static extern IntPtr SendMessage(IntPtr p1, int p2, IntPtr p3, IntPtr p4);

        /// <summary>
        /// 快捷菜单的模式。
        /// </summary>
        [Category("Skin"),DefaultValue(typeof(ChatBoxContextMenuMode),"ForInput"), Description("快捷菜单的模式。")]
        public ChatBoxContextMenuMode ContextMenuMode { get=>contextMenuMode; set=>contextMenuMode=value; }

        /// <summary>
        /// 双击图片时，是否弹出图片预览窗。
        /// </summary>
        [Category("Skin"),Description("双击图片时，是否弹出图片预览窗。"),DefaultValue(typeof(bool),"true")]
        public bool PopoutImageWhenDoubleClick { get=>popoutImageWhenDoubleClick; set=>popoutImageWhenDoubleClick=value; }

        /// <summary>
        /// 背景是否透明。
        /// </summary>
        [DefaultValue(typeof(bool), "false"), Description("背景是否透明。"), Category("Skin")]
        public bool IsTrank { get => isTransparent; set => isTransparent = value; }

        /// <summary>
        /// Read by WinForms when the window is created, so changing IsTrank afterwards only takes
        /// effect if the handle is recreated.
        /// </summary>
        protected override CreateParams CreateParams {
            get
            {
                CreateParams createParams = base.CreateParams;
                if (this.IsTrank)
                {
                    // The class switch happens only if the library actually loaded; otherwise the
                    // base rich edit class and styles stay as they are.
                    if (!(LoadLibrary("MsftEdit.dll") == IntPtr.Zero))
                    {
                        // Adds extended style bit 0x20 to whatever the base class set, together
                        // with the RICHEDIT50W class below.
                        createParams.ExStyle |= 0x00000020;
                        createParams.ClassName = "RICHEDIT50W";
                    }
                }
                return createParams;
            }
        }

        protected override void OnCreateControl()
        {
            // Hands the window handle and seven resource bitmaps to a new ScrollBarHelper before
            // the base creation logic runs; the same bitmap loader appears twice in the argument
            // list.
            new ScrollBarHelper(this.Handle, (Bitmap)global::CCWin.Properties.Resources.LoadBitmap20838(), (Bitmap)global::CCWin.Properties.Resources.LoadBitmap20792(), (Bitmap)global::CCWin.Properties.Resources.LoadBitmap20884(), (Bitmap)global::CCWin.Properties.Resources.LoadBitmap21024(), (Bitmap)global::CCWin.Properties.Resources.LoadBitmap20930(), (Bitmap)global::CCWin.Properties.Resources.LoadBitmap21070(), (Bitmap)global::CCWin.Properties.Resources.LoadBitmap20792());
            base.OnCreateControl();
        }

        /// <summary>
        /// 在光标处插入超链接
        /// </summary>
        /// <param name="text"></param>
        public void InsertLink(string text)
        {
            // Inserts at the caret; the four-argument overload below checks the range.
            this.InsertLink(text, this.SelectionStart);
        }

        /// <summary>
        /// 在指定位置插入超链接
        /// </summary>
        /// <param name="text"></param>
        /// <param name="position"></param>
        public void InsertLink(string text, int position)
        {
            // Position may equal Text.Length, which appends at the end; anything outside 0 through
            // Text.Length throws before the text is changed.
            if (position < 0 || position > this.Text.Length)
                throw new ArgumentOutOfRangeException("position");

            // for our purposes, let our link text also serve as the hyperlink.
            this.SelectionStart = position;
            // Replacing the empty selection at position inserts the text there and moves the caret
            // past it.
            this.SelectedText = text;
            // Reselects exactly the inserted text so that only it gets the link flag, then
            // collapses the caret after it so new typing is not linked.
            this.Select(position, text.Length);
            this.SetSelectionLink(true);
            this.Select(position + text.Length, 0);
        }

        /// <summary>
        /// 在指定光标处插入超链接
        /// </summary>
        /// <param name="text"></param>
        /// <param name="hyperlink"></param>
        public void InsertLink(string text, string hyperlink)
        {
            this.InsertLink(text, hyperlink, this.SelectionStart);
        }

        /// <summary>
        /// 在指定光标处插入超链接
        /// </summary>
        /// <param name="text"></param>
        /// <param name="hyperlink"></param>
        /// <param name="position"></param>
        public void InsertLink(string text, string hyperlink, int position)
        {
            if (position < 0 || position > this.Text.Length)
                throw new ArgumentOutOfRangeException("position");

            this.SelectionStart = position;
            // The text is followed by a hidden (\v … \v0) run holding "#" plus the hyperlink, so
            // the shown text stays readable while the target travels with it; the space after
            // \ansi separates the control word from the text.
            this.SelectedRtf = @"{\rtf1\ansi " + text + @"\v #" + hyperlink + @"\v0}";
            // Length covers visible text, the '#' and the hidden target: for text "Home" and
            // hyperlink "a", 4 + 1 + 1 = 6 characters get the link flag.
            this.Select(position, text.Length + hyperlink.Length + 1);
            //设置为超链接
            this.SetSelectionLink(true);
            this.Select(position + text.Length + hyperlink.Length + 1, 0);
        }

        public void SetSelectionLink(bool link)
        {
            // Bit 0x20 is passed as the mask in both cases; the effect bit is set to turn the flag
            // on and cleared to turn it off for the whole selection.
            SetSelectionCharFormat(0x20, link ? 0x20u : 0u);
        }

        public int GetSelectionLink()
        {
            // Returns the three-way result of GetSelectionCharFormat for the same 0x20 bit: -1, 0
            // or 1.
            return GetSelectionCharFormat(0x20, 0x20);
        }

        /// <summary>
        /// Copies a CharFormat with only the given mask and effect bits into unmanaged memory and
        /// sends it to the control for the current selection.
        /// </summary>
        private void SetSelectionCharFormat(uint mask, uint effects)
        {
            const int SCF_SELECTION = 0x0001;
            const int EM_SETCHARFORMAT = 0x0444;

            CharFormat cf = new CharFormat();

            // Despite the local names, SendMessage gets the SCF_SELECTION flag as its third
            // argument and the structure pointer as its fourth, which is the order the
            // character-format messages expect.
            IntPtr lParam = new IntPtr(SCF_SELECTION);

            // Size is filled from Marshal.SizeOf so the control can tell which structure layout it
            // has been given.
            cf.Size = (UInt32)Marshal.SizeOf(cf);
            cf.Mask = mask;
            cf.Effects = effects;

            IntPtr wParam = Marshal.AllocCoTaskMem(Marshal.SizeOf(cf));

            Marshal.StructureToPtr(cf, wParam, false);

            SendMessage(this.Handle, EM_SETCHARFORMAT, lParam, wParam);
            // The block is freed right after the synchronous SendMessage returns; the control does
            // not keep the pointer.
            Marshal.FreeCoTaskMem(wParam);

        }

        /// <summary>
        /// Asks the control for the selection's character format, reads the structure back from the
        /// same unmanaged block and compares it with the requested bits.
        /// </summary>
        private int GetSelectionCharFormat(UInt32 mask, UInt32 effects)
        {
            const int SCF_SELECTION = 0x0001;
            const int EM_GETCHARFORMAT = 0x043a;

            CharFormat cf = new CharFormat();

            IntPtr lParam = new IntPtr(SCF_SELECTION);
            int result;
            cf.Size = (UInt32)Marshal.SizeOf(cf);
            // FaceName gets a 32-element array so that it matches the fixed-size field declared
            // for marshalling.
            cf.FaceName = new char[32];

            IntPtr wpar = Marshal.AllocCoTaskMem(Marshal.SizeOf(cf));

            Marshal.StructureToPtr(cf, wpar, false);

            SendMessage(this.Handle, EM_GETCHARFORMAT, lParam, wpar);

            // The control writes its answer into the same memory, so the structure must be read
            // back from that pointer rather than reusing cf.
            cf = (CharFormat)Marshal.PtrToStructure(wpar, typeof(CharFormat));

            // Returns -1 when the control does not report every requested mask bit as uniform over
            // the selection, 0 when the mask holds but not all effect bits are set, and 1 when all
            // of them are set.
            if ((cf.Mask & mask) != mask)
            { result = -1; }
            else if ((cf.Effects & effects) != effects)
            { result = 0; }
            else
            { result = 1; }

            Marshal.FreeCoTaskMem(wpar);

            return result;

        }


        internal static void PrepareControl(object a) { }

        public SkinChatRichTextBox()
        {
            // These defaults match the DefaultValue attributes: the ForInput menu and double-click
            // preview on.
            this.defaultEmotionImages = new SystemImageCollection();
            this.contextMenuMode = ChatBoxContextMenuMode.ForInput;
            this.popoutImageWhenDoubleClick = true;
            this.controlList = new List<Control>();
            PrepareControl(this);
            this.InitializeComponent();
            this.SetStyle(ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.EnableNotifyMessage | ControlStyles.DoubleBuffer | ControlStyles.OptimizedDoubleBuffer, true); 
            // Drops are off by default, so the drag handlers wired below only fire once a caller
            // sets AllowDrop to true.
            this.AllowDrop = false;

            this.DragDrop += new DragEventHandler(this.ChatBox_DragDrop);
            this.DragEnter += new DragEventHandler(this.ChatBox_DragEnter);
            this.KeyDown += new KeyEventHandler(this.ChatBox_KeyDown);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ChatBox_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ChatBox_MouseMove);
            this.SizeChanged += new EventHandler(this.ChatBox_SizeChanged);
            this.DoubleClick += new EventHandler(this.ChatBox_DoubleClick);
            this.LinkClicked += new LinkClickedEventHandler(this.ChatBox_LinkClicked);
        }


        /// <summary>
        /// Set by FindControlAt on every hit test, even when the point then falls outside the
        /// control's rectangle.
        /// </summary>
        public Control SelectControl
        {
            get { return this.selectControl; }
            set { this.selectControl = value; }
        }

        public Point SelectControlPoint
        {
            get { return this.selectControlPoint; }
            set { this.selectControlPoint = value; }
        }

        /// <summary>
        /// Character index of the embedded object that FindControlAt last matched.
        /// </summary>
        public int SelectControlIndex
        {
            get { return this.selectControlIndex; }
            set { this.selectControlIndex = value; }
        }

        /// <summary>
        /// 获取当前richedit中所有的控件
        /// </summary>
        public List<Control> ListControl
        {
            // Needs a created handle, since GetOleManager returns null before then.
            get
            {
                controlList.Clear();
                List<REOBJECT> aaa = this.GetOleManager().GetObjects();
                for (int i = 0; i < aaa.Count; i++)
                {
                    // Each OLE object's IUnknown is turned back into the managed control that was
                    // inserted; the cast assumes every embedded object is a Control.
                    Control c = (Control)Marshal.GetObjectForIUnknown(aaa[i].poleobj);
                    controlList.Add(c);
                }
                return controlList;
            }
        }



        /// <summary>
        /// 根据坐标和控件大小判断是否点中了控件
        /// </summary>
        /// <param name="p"></param>
        /// <returns></returns>
        private Control FindControlAt(Point p, bool select)
        {
            // Clears the previous hit first, so callers that read SelectControl see null when no
            // object is near the point.
            SelectControl = null;
            // An embedded object takes up one character. A click on its right half resolves to the
            // next character index, so objects at nPos and at nPos - 1 both count as candidates.
            int nPos = this.GetCharIndexFromPosition(p);
            Point pp = this.GetPositionFromCharIndex(nPos);
            Control control = null;
            Boolean _nPos = false;
            List<REOBJECT> list = this.GetOleManager().GetObjects();

            for (int i = 0; i < list.Count; i++)
            {
                if (list[i].posistion == nPos || list[i].posistion + 1 == nPos)
                {
                    SelectControl = control = (Control)Marshal.GetObjectForIUnknown(list[i].poleobj);
                    if (list[i].posistion + 1 == nPos)
                    {
                        // For an object one character before nPos, the position of nPos is the
                        // object's right edge; subtracting its width gives the left edge. For
                        // example, an object 40 pixels wide with the next character at x = 100 has
                        // its origin at x = 60.
                        pp = new Point(pp.X - control.Width, pp.Y);
                        _nPos = true;
                    }
                    // The stored index is always the object's own character, whichever of the two
                    // cases matched.
                    SelectControlIndex = _nPos ? nPos - 1 : nPos;
                    SelectControlPoint = pp;
                    break;
                }
            }
            if (control == null)
            {
                return null;
            }
            // Final check that the point lies inside the control's rectangle; near misses return
            // null but leave SelectControl and SelectControlPoint set.
            Rectangle r = new Rectangle(pp.X, pp.Y, control.Width, control.Height);
            if (!r.Contains(p))
            {
                return null;
            }
            if (select)
            {
                // Selects the object's single character, which is what makes copy and delete act
                // on the picture.
                this.Select(_nPos ? nPos - 1 : nPos, 1);
            }
            return control;
        }
        // 控件移动.....
        private void ChatBox_MouseMove(object sender, MouseEventArgs e)
        {
            //是否按下了鼠标键
            if (e.Button == MouseButtons.None)
            {
                return;
            }
            // Hit-tests without changing the selection, so dragging over an object does not alter
            // the selection.
            Control c = FindControlAt(e.Location, false);
            if (c != null)
            {
                Point p = this.SelectControlPoint;
                // Converts the mouse location into coordinates relative to the embedded control's
                // origin before forwarding it.
                int x = e.Location.X - p.X, y = e.Location.Y - p.Y;
                Point tp = new Point(x, y);
                if (c is RichTxtControl)
                {
                    (c as RichTxtControl).CtrlMouseMove(this, tp, e);
                }
            }
        }

        private void ChatBox_MouseDown(object sender, MouseEventArgs e)
        {
            // Selects the hit object as well, so a right-click on a picture leaves it as the
            // selection.
            Control c = FindControlAt(e.Location, true);
            if (c != null)
            {
                Point p = this.SelectControlPoint;
                int x = e.Location.X - p.X, y = e.Location.Y - p.Y;
                Point tp = new Point(x, y);
                if (c is RichTxtControl)
                {
                    (c as RichTxtControl).CtrlMouseDown(this, tp, e);
                }
            }
            if (e.Button == MouseButtons.Right)
            {
                // The enum's zero value removes any menu, so a right-click shows nothing.
                if (contextMenuMode == default(ChatBoxContextMenuMode))
                {
                    this.ContextMenuStrip = null;
                    return;
                }
                // Another kind of embedded control under the hit test keeps whatever ContextMenuStrip
                // was set before; a picture or plain text gets the menus below.
                if (SelectControl != null && !(SelectControl is GifBox))
                {
                    return;
                }
                GifBox g;
                if (SelectControl != null)
                    g = (GifBox)SelectControl;
                else
                    g = null;
                if (contextMenuMode == ChatBoxContextMenuMode.ForInput)
                {
                    // In input mode the clicked picture becomes the copy target only when no
                    // non-whitespace text is selected; otherwise copy falls back to the selected
                    // text.
                    if (g != null && string.IsNullOrEmpty(this.SelectedText.Trim()))
                    {
                        this.selectedImage = (Image)g.Image;
                    }
                    else
                    {
                        this.selectedImage = null;
                    }
                    // Copy is offered only with a selection, and insert-image is hidden in a
                    // read-only box.
                    this.copyMenuItem.Visible = !string.IsNullOrEmpty(this.SelectedText);
                    this.insertImageMenuItem.Visible = !this.ReadOnly;
                    this.ContextMenuStrip = this.inputContextMenu;
                }
                else if (contextMenuMode == ChatBoxContextMenuMode.ForOutput)
                {
                    // In output mode a picture gets the image menu, an empty selection gets the
                    // clear menu, and selected text gets the copy-text menu.
                    if (g != null)
                    {
                        this.selectedImage = (Image)g.Image;
                        this.ContextMenuStrip = this.imageContextMenu;
                    }
                    else if (string.IsNullOrEmpty(this.SelectedText))
                    {
                        this.selectedImage = null;
                        this.ContextMenuStrip = this.clearContextMenu;
                    }
                    else
                    {
                        this.selectedImage = null;
                        this.ContextMenuStrip = this.textContextMenu;
                    }
                }
            }
        }

        private void ChatBox_LinkClicked(object sender, LinkClickedEventArgs e)
        {
            if (e.LinkText.StartsWith(@"www.") || e.LinkText.StartsWith(LookupString(4112)))
            {
                string link = e.LinkText.StartsWith(@"www.") ? Uri.UriSchemeHttp + Uri.SchemeDelimiter + e.LinkText : e.LinkText;
                Uri uri;
                // Links that do not parse as absolute URIs, or that resolve to a file or UNC path,
                // are dropped instead of being passed to the shell.
                if (!Uri.TryCreate(link, UriKind.Absolute, out uri) || uri.IsFile || uri.IsUnc)
                {
                    return;
                }
                System.Diagnostics.Process.Start(uri.AbsoluteUri);
                return;
            }
        }

        private void ChatBox_KeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl+V with an image on the clipboard inserts it as a picture, unless the box is
            // read-only, and suppresses the default paste. Without an image, the normal paste runs.
            if (e.Control && e.KeyCode == Keys.V)
            {
                // InsertImage with no position appends the picture at the end of the text, not at
                // the caret.
                if (Clipboard.ContainsImage())
                {
                    Image tempImg = Clipboard.GetImage();
                    if (tempImg != null && !this.ReadOnly)
                    {
                        this.InsertImage(tempImg);
                    }
                    e.Handled = true;
                }
            }
        }

        private void ChatBox_SizeChanged(object sender, EventArgs e)
        {
            // Size changes can arrive before the handle exists, when there is no OLE manager yet.
            if (GetOleManager() == null)
            {
                return;
            }
            List<REOBJECT> list = GetOleManager().GetObjects();
            for (int i = 0; i < list.Count; i++)
            {
                Control c = (Control)Marshal.GetObjectForIUnknown(list[i].poleobj);
                // Only GifBox objects are refitted to the new width; other embedded controls keep
                // their size.
                if (c is GifBox)
                {
                    (c as GifBox).Size = FitImageSize((c as GifBox).Image.Size);
                }
            }
        }

        //双击图片时放大图片
        private void ChatBox_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                if (!this.popoutImageWhenDoubleClick)
                {
                    return;
                }
                // Anything other than mouse event data gives no location to hit-test, so the
                // handler does nothing.
                MouseEventArgs ex = e as MouseEventArgs;
                if (ex == null)
                {
                    return;
                }
                Control c = FindControlAt(ex.Location, true);
                if (c is GifBox)
                {
                    GifBox oneGif = c as GifBox;
                    if (oneGif == null)
                    {
                        return;
                    }
                    // Pictures added by InsertImage carry a Tag, and for these the viewer shows
                    // every inserted image; emotion icons have no Tag and open alone in an
                    // ImageForm.
                    if (oneGif.Tag != null)
                    {
                        int selectIndex = 0;
                        List<Image> ListImg = new List<Image>();

                        // Collects the inserted images in GetContent order and selects the one
                        // whose position key equals the Tag; when none matches, the index stays 0.
                        foreach (KeyValuePair<UInt32, Image> img in GetContent().ForeignImageDictionary)
                        {
                            ListImg.Add(img.Value);
                            if (uint.Parse(oneGif.Tag.ToString()) == img.Key)
                            {
                                selectIndex = ListImg.Count - 1;
                            }
                        }
                        // Reuses an already open viewer window found by its title, replacing its
                        // image list and index, and creates a new one only when none is found.
                        IntPtr ip = NativeMethods.FindWindow(null, "图片集");
                        if (ip != IntPtr.Zero)
                        {
                            FrmPrintscreen f = (FrmPrintscreen)Control.FromHandle(ip);
                            f.ListImg = ListImg;
                            f.Index = selectIndex;
                            f.Activate();
                        }
                        else
                        {
                            FrmPrintscreen f = new FrmPrintscreen(ListImg, selectIndex);
                            f.Show(this);
                        }
                    }
                    else
                    {
                        ImageForm imageForm = new ImageForm(oneGif.Image);
                        imageForm.Show();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private string ShowSaveFileDialog(string title, string fileName, string initialDirectory)
        {
            // The extension of the suggested name is inserted into the looked-up filter template,
            // so the dialog lists that file type.
            string extension = System.IO.Path.GetExtension(fileName);
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter = string.Format(LookupString(4124), extension);
            saveFileDialog.FileName = fileName;
            saveFileDialog.InitialDirectory = initialDirectory;
            // An existing file is replaced only after the user confirms it.
            saveFileDialog.OverwritePrompt = true;
            if (title != null)
            {
                saveFileDialog.Title = title;
            }
            // Returns null when the dialog is cancelled; callers treat null as "do nothing".
            DialogResult result = saveFileDialog.ShowDialog();
            if (result != DialogResult.OK)
            {
                return null;
            }
            return saveFileDialog.FileName;
        }

        private void ChatBox_DragEnter(object sender, DragEventArgs e)
        {
            // Only file-list data is accepted; the copy effect lets the drop event fire.
            if (!(e.Data.GetDataPresent(DataFormats.FileDrop)))
            {
                e.Effect = DragDropEffects.None;
            }
            else
            {
                e.Effect = DragDropEffects.Copy;
            }
        }

        private void ChatBox_DragDrop(object sender, DragEventArgs e)
        {
            string[] oFileName = null;
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                oFileName = (string[])e.Data.GetData(DataFormats.FileDrop);
            }
            // Empty or missing file lists raise no event.
            if (oFileName == null || oFileName.Length < 1)
            {
                return;
            }
            if (FileOrFolderDragDrop != null)
            {
                FileOrFolderDragDrop(oFileName);
            }
        }

        #region 外部调用方法...

        private RichEditOle.OleObjectManager GetOleManager()
        {
            // Created on first use after the handle exists and kept afterwards; before the handle
            // exists this returns null and callers that dereference it throw.
            if (this.oleManager == null && base.IsHandleCreated)
            {
                this.oleManager = new RichEditOle.OleObjectManager(this);
            }
            return this.oleManager;
        }

        public void Initialize(Dictionary<UInt32, Image> defaultEmotions)
        {
            // A null argument gets an empty map, so later lookups for any id throw instead of
            // finding an image.
            if (defaultEmotions != null)
            {
                this.defaultEmotionImages = defaultEmotions;
            }
            else
            {
                this.defaultEmotionImages = new SystemImageCollection();
            }
        }

        public void InsertControl(Control _oCtrl)
        {
            this.GetOleManager().InsertControl(_oCtrl);
        }

        /// <summary>
        /// dwUser is stored with the object and read back by GetContent and Clear: 10000 means an
        /// inserted image, any other value an emotion id.
        /// </summary>
        public void InsertControl(Control _oCtrl, int _nPostion, UInt32 dwUser)
        {
            this.GetOleManager().InsertControl(_oCtrl, _nPostion, dwUser);
        }

        public void InsertDefaultEmotion(UInt32 emotionID)
        {
            // Appends at the end of the text, not at the caret.
            this.InsertDefaultEmotion(emotionID, this.TextLength);
        }

        /// <summary>
        /// 在指定处插入默认表情
        /// </summary>
        /// <param name="emotionID"></param>
        /// <param name="position"></param>
        public void InsertDefaultEmotion(UInt32 emotionID, Int32 position)
        {
            try
            {
                // An unknown id throws KeyNotFoundException here; the catch turns it into a
                // message box and nothing is inserted.
                Image img = this.defaultEmotionImages[emotionID];
                GifBox gifBox = new GifBox();
                gifBox.Cursor = Cursors.Hand;
                gifBox.BackColor = this.BackColor;
                gifBox.Size = this.FitImageSize(img.Size);
                gifBox.Image = img;
                // The emotion id is stored as the object's user value, so GetContent can report it
                // back.
                this.GetOleManager().InsertControl(gifBox, position, emotionID);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        public GifBox InsertImage(Image image)
        {
            return this.InsertImage(image, this.TextLength);
        }

        public GifBox InsertImage(Image image, Int32 position)
        {
            GifBox gifBox = new GifBox();
            try
            {
                gifBox.Cursor = Cursors.Hand;
                gifBox.BackColor = this.BackColor;
                // Shrinks wide images to the control's width before embedding; SizeChanged refits
                // them later.
                gifBox.Size = FitImageSize(image.Size); 
                gifBox.Image = image;
                // The insertion position is kept in Tag; the double-click viewer compares it with
                // the positions GetContent reports.
                gifBox.Tag = position;
                // User value 10000 marks this object as an inserted image, so GetContent, Clear
                // and the viewer treat it apart from emotions.
                this.GetOleManager().InsertControl(gifBox, position, 10000);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            // The box is returned even when insertion failed and the error went to a message box.
            return gifBox;
        }

        /// <summary>
        /// 计算
        /// </summary>
        /// <param name="size"></param>
        /// <returns></returns>
        private Size FitImageSize(Size size)
        {
            // Keeps a 20-pixel margin: with Width 320 the limit is 300, so a 600×400 image becomes
            // 300×200 through integer arithmetic, while images up to 300 wide keep their size.
            int picLenght;
            picLenght = this.Width - 20;
            if (size.Width > picLenght)
            {
                int width = picLenght;
                return new System.Drawing.Size(width, width * size.Height / size.Width);
            }           
            return size;
        }

        /// <summary>
        /// 在末尾追加RTF格式的文本
        /// </summary>
        /// <param name="_rtf"></param>
        public void AppendRtf(string _rtf)
        {
            try
            {
                // Collapses the selection at the end so the RTF is inserted there rather than
                // replacing any selected text.
                this.Select(this.TextLength, 0);
                this.SelectedRtf = _rtf;
                // Forces a repaint before the caret is moved past the new content.
                this.Update();
                this.Select(this.Rtf.Length, 0);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        public ChatBoxContent GetContent()
        {
            // Captures the plain text with the control's font and color; object positions are then
            // added from the OLE list.
            ChatBoxContent content = new ChatBoxContent(this.Text, this.Font, this.ForeColor);
            List<REOBJECT> list = this.GetOleManager().GetObjects();

            for (int i = 0; i < list.Count; i++)
            {
                // Every object's character position is recorded, whether it is an inserted image
                // or an emotion.
                UInt32 pos = (UInt32)list[i].posistion;
                content.PicturePositions.Add(pos);
                // User value 10000 means an inserted image, whose Image is copied out; any other
                // value is kept as the emotion id.
                if (list[i].dwUser == 10000)
                {
                    GifBox oneGif = (GifBox)Marshal.GetObjectForIUnknown(list[i].poleobj);

                    content.AddForeignImage(pos, (Image)oneGif.Image);

                    continue;
                }
                else
                {
                    content.AddEmotion(pos, list[i].dwUser);
                }
            }

            return content;
        }

        public void AppendRichText(string textContent, Font font, Color color)
        {
            try
            {
                // Remembers where the new text starts so that only the appended range gets the
                // color and optional font.
                int position = this.Text.Length;

                this.AppendText(textContent);
                this.Select(position, textContent.Length);
                this.SelectionColor = color;

                if (font != null)
                {
                    this.SelectionFont = font;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        public void AppendChatBoxContent(ChatBoxContent content)
        {
            try
            {
                // Null content or null text appends nothing.
                if (content == null || content.Text == null)
                {
                    return;
                }

                // Each dictionary key is the object's index within content.Text, so adding this
                // start offset gives its index in the control.
                int position = this.Text.Length;

                if (content.EmotionDictionary != null)
                {
                    string neirong = content.Text;
                    List<UInt32> keys = new List<UInt32>(content.EmotionDictionary.Keys);
                    List<UInt32> list = new List<UInt32>();

                    list.AddRange(keys);

                    // Inserted-image positions are merged with emotion positions, then sorted
                    // ascending.
                    foreach (UInt32 posistion in content.ForeignImageDictionary.Keys)
                    {
                        list.Add(posistion);
                    }
                    list.Sort();

                    // Removes each object's placeholder character from the highest index down, so
                    // earlier indices stay valid. For text "ab?c?" with objects at 2 and 4,
                    // removing 4 and then 2 leaves "abc".
                    for (int i = list.Count - 1; i >= 0; i--)
                    {
                        neirong = neirong.Remove((int)list[i], 1);
                    }
                    //给文本框赋值
                    this.AppendText(neirong);

                    // Inserts in ascending order so each object shifts only the text after it; in
                    // the example, inserting at 2 and then at 4 puts both back where they were.
                    for (int i = 0; i < list.Count; i++)
                    {
                        UInt32 item = list[i];
                        // Positions found in the emotion map become emotions; all others are
                        // looked up as inserted images.
                        if (keys.Contains(item))
                        {
                            this.InsertDefaultEmotion(content.EmotionDictionary[item], (Int32)(position + item));
                            continue;
                        }
                        this.InsertImage(content.ForeignImageDictionary[item], (Int32)(position + item));
                    }
                }
                else
                {
                    this.AppendText(content.Text);
                }
                //给文本框上色
                this.Select(position, content.Text.Length);
                this.SelectionColor = content.Color;

                if (content.Font != null)
                {
                    this.SelectionFont = content.Font;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }


        /// <summary>
        /// Hides RichTextBox.Clear without overriding it, so a call through a RichTextBox-typed
        /// reference skips the disposal below.
        /// </summary>
        public void Clear()
        {
            try
            {
                List<REOBJECT> list = this.GetOleManager().GetObjects();
                for (int i = 0; i < list.Count; i++)
                {
                    // Only inserted-image boxes (user value 10000) are disposed before the text is
                    // cleared; emotion boxes are not.
                    if (list[i].dwUser == 10000)
                    {
                        GifBox oneGif = (GifBox)Marshal.GetObjectForIUnknown(list[i].poleobj);
                        oneGif.Dispose();
                    }
                }
                base.Clear();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        #endregion


        /// <summary>
        /// Builds four context menus: input (copy, paste, insert image), image (copy, save, view,
        /// clear), clear-all, and copy-text. All names and captions come from LookupString.
        /// </summary>
        void InitializeComponent()
        {
            this.components = new Container();
            this.inputContextMenu = new ContextMenuStrip(this.components);
            this.copyMenuItem = new ToolStripMenuItem();
            this.pasteMenuItem = new ToolStripMenuItem();
            this.insertImageMenuItem = new ToolStripMenuItem();
            this.imageContextMenu = new ContextMenuStrip(this.components);
            this.copyImageMenuItem = new ToolStripMenuItem();
            this.saveImageMenuItem = new ToolStripMenuItem();
            this.viewImageMenuItem = new ToolStripMenuItem();
            this.clearMenuItem = new ToolStripMenuItem();
            this.clearContextMenu = new ContextMenuStrip(this.components);
            this.clearAllMenuItem = new ToolStripMenuItem();
            this.textContextMenu = new ContextMenuStrip(this.components);
            this.copyTextMenuItem = new ToolStripMenuItem();
            this.inputContextMenu.SuspendLayout();
            this.imageContextMenu.SuspendLayout();
            this.clearContextMenu.SuspendLayout();
            this.textContextMenu.SuspendLayout();
            base.SuspendLayout();
            this.inputContextMenu.Items.AddRange(new ToolStripItem[]
			{
				this.copyMenuItem,
				this.pasteMenuItem,
				this.insertImageMenuItem
			});
            this.inputContextMenu.Name = LookupString(4170);
            this.inputContextMenu.Size = new Size(125, 70);
            this.copyMenuItem.Name = LookupString(4208);
            this.copyMenuItem.Size = new Size(124, 22);
            this.copyMenuItem.Text = LookupString(4248);
            this.copyMenuItem.Click += new EventHandler(this.copyMenuItem_Click);
            this.pasteMenuItem.Name = LookupString(4256);
            this.pasteMenuItem.Size = new Size(124, 22);
            this.pasteMenuItem.Text = LookupString(4296);
            this.pasteMenuItem.Click += new EventHandler(this.pasteMenuItem_Click);
            this.insertImageMenuItem.Name = LookupString(4304);
            this.insertImageMenuItem.Size = new Size(124, 22);
            this.insertImageMenuItem.Text = LookupString(4344);
            this.insertImageMenuItem.Click += new EventHandler(this.insertImageMenuItem_Click);
            this.imageContextMenu.Items.AddRange(new ToolStripItem[]
			{
				this.copyImageMenuItem,
				this.saveImageMenuItem,
				this.viewImageMenuItem,
				this.clearMenuItem
			});
            this.imageContextMenu.Name = LookupString(4356);
            this.imageContextMenu.Size = new Size(137, 92);
            this.copyImageMenuItem.Name = LookupString(4394);
            this.copyImageMenuItem.Size = new Size(136, 22);
            this.copyImageMenuItem.Text = LookupString(4248);
            this.copyImageMenuItem.Click += new EventHandler(this.copyImageMenuItem_Click);
            this.saveImageMenuItem.Name = LookupString(4434);
            this.saveImageMenuItem.Size = new Size(136, 22);
            this.saveImageMenuItem.Text = LookupString(4474);
            this.saveImageMenuItem.Click += new EventHandler(this.saveImageMenuItem_Click);
            this.viewImageMenuItem.Name = LookupString(4484);
            this.viewImageMenuItem.Size = new Size(136, 22);
            this.viewImageMenuItem.Text = LookupString(4524);
            this.viewImageMenuItem.Click += new EventHandler(this.viewImageMenuItem_Click);
            this.clearMenuItem.Name = LookupString(4538);
            this.clearMenuItem.Size = new Size(136, 22);
            this.clearMenuItem.Text = LookupString(4578);
            this.clearMenuItem.Click += new EventHandler(this.clearMenuItem_Click);
            this.clearContextMenu.Items.AddRange(new ToolStripItem[]
			{
				this.clearAllMenuItem
			});
            this.clearContextMenu.Name = LookupString(4586);
            this.clearContextMenu.Size = new Size(101, 26);
            this.clearAllMenuItem.Name = LookupString(4624);
            this.clearAllMenuItem.Size = new Size(100, 22);
            this.clearAllMenuItem.Text = LookupString(4578);
            this.clearAllMenuItem.Click += new EventHandler(this.clearAllMenuItem_Click);
            this.textContextMenu.Items.AddRange(new ToolStripItem[]
			{
				this.copyTextMenuItem
			});
            this.textContextMenu.Name = LookupString(4664);
            this.textContextMenu.Size = new Size(101, 26);
            this.copyTextMenuItem.Name = LookupString(4702);
            this.copyTextMenuItem.Size = new Size(100, 22);
            this.copyTextMenuItem.Text = LookupString(4248);
            this.copyTextMenuItem.Click += new EventHandler(this.copyTextMenuItem_Click);
            this.inputContextMenu.ResumeLayout(false);
            this.imageContextMenu.ResumeLayout(false);
            this.clearContextMenu.ResumeLayout(false);
            this.textContextMenu.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        /// <summary>
        /// In input mode, copy puts the right-clicked picture on the clipboard when one was
        /// recorded and the selected text otherwise.
        /// </summary>
        private void copyMenuItem_Click(object sender, EventArgs e)
        {
            if (this.selectedImage != null)
            {
                Clipboard.SetImage(this.selectedImage);
                return;
            }
            // Clipboard.SetText rejects empty text; this item is only made visible when text is
            // selected.
            Clipboard.SetText(this.SelectedText);
        }

        private void copyTextMenuItem_Click(object sender, EventArgs e)
        {
            // The text menu is only installed when the selection is not empty, which
            // Clipboard.SetText requires.
            Clipboard.SetText(this.SelectedText);
        }

        private void clearAllMenuItem_Click(object sender, EventArgs e)
        {
            this.Clear();
        }

        /// <summary>
        /// Clears the whole box, just like the clear-all item, not only the clicked picture.
        /// </summary>
        private void clearMenuItem_Click(object sender, EventArgs e)
        {
            this.Clear();
        }

        private void viewImageMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                ImageForm imageForm = new ImageForm(this.selectedImage);
                imageForm.Show();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void saveImageMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // GIF images keep their format so animation survives; every other image is saved
                // as JPEG with the matching extension.
                bool isGif = ImageHelper.IsGif(this.selectedImage);
                string extension = isGif ? LookupString(126) : LookupString(104);
                // The suggested file name is a looked-up base name plus the chosen extension; a
                // null from the dialog means cancelled.
                string fileName = ShowSaveFileDialog(LookupString(4742), LookupString(4760) + extension, null);
                if (fileName != null)
                {
                    System.Drawing.Imaging.ImageFormat format = isGif ? System.Drawing.Imaging.ImageFormat.Gif : System.Drawing.Imaging.ImageFormat.Jpeg;
                    ImageHelper.Save(this.selectedImage, fileName, format);
                    MessageBox.Show(LookupString(4776));
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void copyImageMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                Clipboard.SetImage(this.selectedImage);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void pasteMenuItem_Click(object sender, EventArgs e)
        {
            if (!this.ReadOnly)
            {
                try
                {
                    // A clipboard image is appended at the end as a picture and the text paste is
                    // skipped; without an image the normal paste runs at the caret.
                    if (Clipboard.ContainsImage())
                    {
                        Image image = Clipboard.GetImage();
                        if (image != null)
                        {
                            this.InsertImage(image);
                        }
                        return;
                    }
                    this.Paste();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
        }

        private void insertImageMenuItem_Click(object sender, EventArgs e)
        {
            if (!this.ReadOnly)
            {
                try
                {
                    // Offers four looked-up extensions as the filter; the chosen file is loaded
                    // and appended as a picture at the end.
                    string file = ShowOpenFileDialog(LookupString(4794), null, new string[]
					{
						LookupString(4808),
						LookupString(4820),
						LookupString(4832),
						LookupString(4844)
					});
                    if (file != null)
                    {
                        Image image = Image.FromFile(file);
                        this.InsertImage(image);
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
        }

        private string ShowOpenFileDialog(string title, string initialDirectory, params string[] extendNames)
        {
            // Builds a two-part filter string: the first loop writes the display part of the
            // extensions and the second the pattern part, each joined by the same looked-up
            // separators.
            StringBuilder stringBuilder = new StringBuilder(LookupString(4856));
            for (int i = 0; i < extendNames.Length; i++)
            {
                stringBuilder.Append(LookupString(4862));
                stringBuilder.Append(extendNames[i]);
                if (i < extendNames.Length - 1)
                {
                    stringBuilder.Append(LookupString(4868));
                }
                else
                {
                    // Only the display part gets the closing string after its last extension; the
                    // pattern part ends right after it.
                    stringBuilder.Append(LookupString(4874));
                }
            }
            stringBuilder.Append(LookupString(4880));
            for (int i = 0; i < extendNames.Length; i++)
            {
                stringBuilder.Append(LookupString(4862));
                stringBuilder.Append(extendNames[i]);
                if (i < extendNames.Length - 1)
                {
                    stringBuilder.Append(LookupString(4868));
                }
            }
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = stringBuilder.ToString();
            openFileDialog.FileName = "";
            openFileDialog.InitialDirectory = initialDirectory;
            if (title != null)
            {
                openFileDialog.Title = title;
            }
            // Both checks make the dialog itself reject paths that do not exist, so a returned
            // name points to an existing file.
            openFileDialog.CheckFileExists = true;
            openFileDialog.CheckPathExists = true;
            DialogResult dialogResult = openFileDialog.ShowDialog();
            if (dialogResult == DialogResult.OK)
            {
                return openFileDialog.FileName;
            }
            return null;
        }

        private static string LookupString(int id)
        {
            // All menu names, captions, filters and messages in this class are read by numeric id
            // from the shared resource table.
            return Resources2.ResourceLookup.GetString(id);
        }

        /// <summary>
        /// Sequential layout mirrors the native character-format structure that the messages read
        /// and write; Size must be set from Marshal.SizeOf before each use.
        /// </summary>
        private struct CharFormat
        {
            public uint Size;
            public uint Mask;
            public uint Effects;
            public int Height;
            public int Offset;
            public int TextColor;
            public byte CharSet;
            public byte PitchAndFamily;
            /// <summary>
            /// Fixed 32-element buffer for the face name, so the marshalled size of the structure
            /// does not depend on the array.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
            public char[] FaceName;
            public ushort Weight;
            public ushort Spacing;
            public int BackColor;
            public int LocaleId;
            public int Reserved;
            public short Style;
            public short Kerning;
            public byte UnderlineType;
            public byte Animation;
            public byte RevAuthor;
            public byte Reserved2;
        }
    }
}

/*
 * Shows one image at a time from a list as the centred form background, with previous and next
 * arrow buttons, a toolbar that slides in from the top, mouse-wheel zoom, rotation, copy and save.
 * myImg holds the current image at full size, and zooming only replaces BackgroundImage with a
 * scaled Bitmap, so reset, rotate, copy and save all read myImg. The zoom level is kept only as
 * the "NN%" text of btnClosePage: the wheel handler parses it, and navigation, rotation and reset
 * write "100%" back. A background thread hides that readout every 500 ms, and panelTimer slides
 * the toolbar panel one step per tick in the direction given by the bool held in myPanel1.Tag.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Threading;
using System.Windows.Forms;
using CCWin;
using CCWin.SkinControl;

namespace CCWin
{
    public class FrmPrintscreen : TalteNiaMain
    {
        #region 成员
        /// <summary>
        /// 图片集列表
        /// </summary>
        private List<Image> _ListImg;

        /// <summary>
        /// 当前图片的索引
        /// </summary>
        private int _Index = 0;

        /// <summary>
        /// 总图片
        /// </summary>
        private Image myImg;

        /// <summary>
        /// 工作区宽度
        /// </summary>
        private int width;

        /// <summary>
        /// 工作区高度
        /// </summary>
        private int height;
        #endregion

        #region 属性
        /// <summary>
        /// 图片集对象
        /// </summary>
        public List<Image> ListImg
        {
            get { return _ListImg; }
            set
            {
                // Assigning the same list reference does nothing. A new list is shown at the
                // current Index, which is not reset, so the new list must have more than Index
                // items.
                if (value != _ListImg)
                {
                    _ListImg = value;
                    // myImg and BackgroundImage are set to the same image, so later zoom steps
                    // scale from the unscaled source.
                    myImg = this.BackgroundImage = _ListImg[this.Index];
                }
            }
        }

        /// <summary>
        /// 阅览图片集
        /// </summary>
        public int Index
        {
            get { return _Index; }
            set
            {
                // Only a changed value reloads the image. The value indexes _ListImg directly, so
                // it must be within the list's bounds.
                if (value != _Index)
                {
                    _Index = value;
                    this.myImg = this.BackgroundImage = _ListImg[_Index];
                }
            }
        }
        #endregion

        #region 构造函数
        /// <summary>
        /// 
        /// </summary>
        /// <param name="ListImg">图片集</param>
        /// <param name="SelectIndex">获取客户选择的图片索引</param>
        public FrmPrintscreen(List<Image> ListImg, int SelectIndex)
        {
            InitializeComponent();
            // With a null list the arrow buttons stay disabled as the designer left them. With a
            // list, SelectIndex must be a valid index. Enabling the arrows makes them clickable,
            // while whether they are visible still depends on mouse position.
            if (ListImg != null)
            {
                this._ListImg = ListImg;
                this.BackgroundImage = ListImg[SelectIndex];
                this._Index = SelectIndex;
                this.myButton2.Enabled = this.myButton1.Enabled = true;
            }
        }
        #endregion

        protected override void OnLoad(EventArgs e)
        {
            // myImg is taken from the background the constructor set, and it is the reference size
            // for zooming and for sizing the form.
            this.myImg = (Image)this.BackgroundImage;
            //允许后台线程访问控件
            Control.CheckForIllegalCrossThreadCalls = false;
            // Hides the zoom readout every 500 ms whether or not the wheel moved, until the form is
            // disposed. IsBackground keeps this loop from holding the process open.
            Thread a = new Thread(HideScaleText);
            a.IsBackground = true;
            a.Start();
            this.Size = this.myImg.Size;
            //获取工作区的矩形
            System.Drawing.Rectangle currentRect = Screen.GetWorkingArea(this);
            width = currentRect.Width;
            height = currentRect.Height;
            // Centres the form in the working area, for example a 1920x1040 area and an 800x600
            // image give a location of (560, 220).
            this.Location = new Point((width - this.Width) / 2, (height - this.Height) / 2);
            base.OnLoad(e);
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            // Shows the zoom readout. HideScaleText hides it again within about 500 ms.
            btnClosePage.Visible = true;

            Size iSize = myImg.Size;

            double scaleSize = 0;

            // Integer division: one wheel notch of 120 gives 10 and -120 gives -10, so each notch
            // moves the zoom by 10 percentage points.
            scaleSize = e.Delta / 12;

            //设置放大后的尺度  

            double scale = 0;

            // Reads the current zoom back from the readout, so that text must always hold an
            // integer followed by "%".
            int Value = Convert.ToInt32(btnClosePage.Text.Replace("%", ""));
            scale = Value + scaleSize;

            // The zoom is kept between 10 and 500 percent. A step that would leave that range is
            // dropped entirely, for example scrolling down at 10% would give 0 and is ignored. At
            // 100%, one notch up gives 110%, and an 800x600 image becomes 880x660.
            if (scale >= 10)
            {
                if (scale <= 500)
                {
                    btnClosePage.Text = scale + "%";

                    // Scales from myImg rather than from the current background, so repeated steps
                    // do not compound resampling.
                    Bitmap newphoto = new Bitmap(myImg, Convert.ToInt32(iSize.Width * (scale / 100)), Convert.ToInt32(iSize.Height * (scale / 100)));

                    this.BackgroundImage = newphoto;

                    base.OnMouseWheel(e);
                }
            }
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            // Maximized uses a larger close box with its own images. Normal restores the same
            // size, offset and images set in InitializeComponent.
            if (this.WindowState == FormWindowState.Maximized)
            {
                CloseBoxSize = new Size(42, 42);
                ControlBoxOffset = new System.Drawing.Point(2, 2);
                CloseDownBack = Properties.Resources.LoadBitmap17642();
                CloseMouseBack = Properties.Resources.LoadBitmap17676();
                CloseNormlBack = Properties.Resources.LoadBitmap17712();
            }
            else
            {
                CloseBoxSize = new Size(25, 25);
                ControlBoxOffset = new System.Drawing.Point(4, 4);
                CloseDownBack = Properties.Resources.LoadBitmap17886();
                CloseMouseBack = Properties.Resources.LoadBitmap17920();
                CloseNormlBack = Properties.Resources.LoadBitmap17956();
            }
            base.OnSizeChanged(e);
        }

        /// <summary>
        /// 鼠标移动事件
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b"></param>
        private void FrmPrintscreen_MouseMove(object a, MouseEventArgs b)
        {
            // The previous arrow shows within 100 px of the left edge and the next arrow within
            // 100 px of the right edge. The toolbar is marked to slide in while the pointer is
            // within 80 px of the top.
            this.myButton2.Visible = b.X > 100 ? false : true;
            this.myButton1.Visible = b.X < (this.Width - 100) ? false : true;
            this.myPanel1.Tag = b.Y > 80 ? false : true;
            // Restarting the timer on every move lets the panel reverse direction mid-slide when
            // Tag changes.
            panelTimer.Start();

            // BackgroundImageLayout is Center, so this is where the image is drawn. The cursor
            // becomes a hand only over the image.
            Rectangle r = new Rectangle(new Point(
                   (this.Width - this.BackgroundImage.Width) / 2,
                   (this.Height - this.BackgroundImage.Height) / 2),
                   this.BackgroundImage.Size);

            if (!r.Contains(b.Location))
                this.Cursor = Cursors.Default;
            else
                this.Cursor = Cursors.Hand;
        }

        /// <summary>
        /// 上一张图片
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b"></param>
        private void btnUpon_Click(object a, EventArgs b)
        {
            // Wraps from the first image to the last, for example with 3 images index 0 becomes 2.
            _Index = _Index == 0 ? _ListImg.Count - 1 : _Index - 1;
            // The new image is shown unscaled, so the readout is reset to match.
            btnClosePage.Text = "100%";

            this.myImg = this.BackgroundImage = _ListImg[_Index];
        }

        /// <summary>
        /// 下一张图片
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b"></param>
        private void btnNext_Click(object a, EventArgs b)
        {
            // Wraps from the last image to the first, for example with 3 images index 2 becomes 0.
            _Index = _Index == _ListImg.Count - 1 ? 0 : _Index + 1;
            btnClosePage.Text = "100%";
            this.myImg = this.BackgroundImage = _ListImg[_Index];
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
        }

        /// <summary>
        /// 鼠标离开翻页按钮时隐藏翻页按钮
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b"></param>
        private void btn_MouseLeave(object a, EventArgs b)
        {
            // Leaving either arrow hides both of them.
            this.myButton2.Visible = this.myButton1.Visible = false;
        }

        /// <summary>
        /// 工具栏滑入滑出
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b"></param>
        private void panelTimer_Tick(object a, EventArgs b)
        {
            // When Tag is true the panel moves down 4 px per tick until its Top reaches 1. When
            // false it moves up until it is fully hidden at -Height. Tag is set by the mouse-move
            // and toolbar-leave handlers before the timer starts.
            if ((bool)this.myPanel1.Tag)
            {
                if (this.myPanel1.Top >= 1)
                {
                    // Clamps because a 4 px step can overshoot. With height 47, starting at -47,
                    // twelve steps reach exactly 1.
                    this.myPanel1.Top = 1;
                    panelTimer.Stop();
                }
                else
                {
                    this.myPanel1.Top += 4;
                }
            }
            else
            {
                if (this.myPanel1.Top <= -this.myPanel1.Height)
                {
                    this.myPanel1.Top = -this.myPanel1.Height;
                    panelTimer.Stop();
                }
                else
                {
                    this.myPanel1.Top -= 4;
                }
            }
        }

        /// <summary>
        /// 鼠标离开工具栏时收起工具栏
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b"></param>
        private void pct_Leave(object a, EventArgs b)
        {
            // Leaving the toolbar strip retracts the panel. Moving the pointer back near the top
            // makes it slide in again.
            this.myPanel1.Tag = false;
            panelTimer.Start();
        }

        /// <summary>
        /// 全屏或隐藏系统任务栏
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b"></param>
        private void btn_全屏_Click(object a, EventArgs b)
        {
            // Changing WindowState raises OnSizeChanged, which swaps the close-box art, and the
            // tooltip names the next action.
            this.WindowState = (this.WindowState == FormWindowState.Normal) ? FormWindowState.Maximized : FormWindowState.Normal;
            this.btn_全屏.ToolTipText = (this.WindowState == FormWindowState.Normal) ? "全屏" : "退出全屏";
        }

        /// <summary>
        /// 右旋
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b"></param>
        private void btn_右旋_Click(object a, System.EventArgs b)
        {
            btnClosePage.Text = "100%";
            // RotateFlip rotates myImg in place. The same object may already be the background, so
            // Invalidate is what forces the repaint.
            myImg.RotateFlip(RotateFlipType.Rotate90FlipNone);
            this.BackgroundImage = this.myImg;
            Invalidate();
        }

        /// <summary>
        /// 左旋
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b"></param>
        private void btn_左旋_Click(object a, System.EventArgs b)
        {
            btnClosePage.Text = "100%";
            myImg.RotateFlip(RotateFlipType.Rotate270FlipNone);
            this.BackgroundImage = this.myImg;
            Invalidate();
        }

        /// <summary>
        /// 缩放还原
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b"></param>
        private void btn_缩放还原_Click(object a, System.EventArgs b)
        {
            btnClosePage.Visible = true;
            btnClosePage.Text = "100%";
            // A full-size copy of myImg replaces any zoomed bitmap as the background.
            Bitmap bit = new Bitmap(this.myImg);
            this.BackgroundImage = bit;
        }

        /// <summary>
        /// 复制图片到剪贴板
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b"></param>
        private void btncopy_Clicky(object a, System.EventArgs b)
        {
            // Copies the unscaled, possibly rotated image, not the zoomed view.
            Clipboard.SetImage(this.myImg);
        }

        /// <summary>
        /// 释放图片内存空间
        /// </summary>
        /// <param name="e"></param>
        protected override void OnClosing(CancelEventArgs e)
        {
            // _ListImg is the list passed to the constructor, so Clear also empties the caller's
            // list.
            if (this._ListImg != null)
                this._ListImg.Clear();
            this._ListImg = null;
            base.OnClosing(e);
        }

        /// <summary>
        /// 保存图片
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b"></param>
        private void btnSava_Click(object a, EventArgs b)
        {
            // Saves myImg, so the file holds the full-size image whatever the current zoom.
            Bitmap newBitmap = (Bitmap)this.myImg;
            SaveFileDialog FileDialog = new SaveFileDialog();
            FileDialog.Filter = "jpg|*.jpg|bmp|*.bmp";
            // The default name is a 17-digit timestamp down to milliseconds.
            FileDialog.FileName = DateTime.Now.ToString("yyyyMMddHHmmssfff");
            if (FileDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            // FilterIndex is 1-based and follows the filter's order: 1 is jpg and 2 is bmp.
            switch (FileDialog.FilterIndex)
            {
                case 1:
                    newBitmap.Save(FileDialog.FileName, System.Drawing.Imaging.ImageFormat.Jpeg);
                    break;
                case 2:
                    // BMP output goes through a 24bpp clone, which drops any alpha channel.
                    newBitmap.Clone(new Rectangle(0, 0, newBitmap.Width, newBitmap.Height), PixelFormat.Format24bppRgb).Save(FileDialog.FileName, System.Drawing.Imaging.ImageFormat.Bmp);
                    break;
            }
        }

        /// <summary>
        /// 定时隐藏缩放比例
        /// </summary>
        private void HideScaleText()
        {
            // The loop ends once the form is disposed. It sets Visible from a background thread,
            // which relies on OnLoad turning off cross-thread call checks.
            while (!this.IsDisposed)
            {
                Thread.Sleep(500);
                this.btnClosePage.Visible = false;
            }
        }

        /// <summary>
        /// 窗体退出时释放资源
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // components holds panelTimer, so disposing it stops the toolbar animation timer.
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// 设计器变量
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private CCWin.SkinControl.SkinButton btnClosePage;
        private CCWin.SkinControl.SkinButton myButton2;
        private CCWin.SkinControl.SkinPanel myPanel1;
        private CCWin.SkinControl.SkinToolStrip myBar;
        private System.Windows.Forms.ToolStripButton toolStripButton3;
        private System.Windows.Forms.ToolStripButton btn_全屏;
        private System.Windows.Forms.ToolStripButton btn_左旋;
        private System.Windows.Forms.ToolStripButton btn_右旋;
        private System.Windows.Forms.ToolStripButton toolStripButton2;
        private System.Windows.Forms.ToolStripButton btnSava;
        private System.Windows.Forms.Timer panelTimer;
        private CCWin.SkinControl.SkinContextMenuStrip btnImg;
        private System.Windows.Forms.ToolStripMenuItem 复制ToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem 另存ToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton bt_Copy;
        private CCWin.SkinControl.SkinButton myButton1;

        /// <summary>
        /// Builds the layout and event wiring. The toolbar copy button and the context-menu copy
        /// item share one handler, and the context-menu save item reuses the save handler.
        /// panelTimer ticks every 1 ms, and the arrow buttons start disabled and hidden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmPrintscreen));
            this.btnClosePage = new CCWin.SkinControl.SkinButton();
            this.myButton2 = new CCWin.SkinControl.SkinButton();
            this.myPanel1 = new CCWin.SkinControl.SkinPanel();
            this.myBar = new CCWin.SkinControl.SkinToolStrip();
            this.toolStripButton3 = new System.Windows.Forms.ToolStripButton();
            this.btn_全屏 = new System.Windows.Forms.ToolStripButton();
            this.btn_左旋 = new System.Windows.Forms.ToolStripButton();
            this.btn_右旋 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton2 = new System.Windows.Forms.ToolStripButton();
            this.btnSava = new System.Windows.Forms.ToolStripButton();
            this.bt_Copy = new System.Windows.Forms.ToolStripButton();
            this.panelTimer = new System.Windows.Forms.Timer(this.components);
            this.btnImg = new CCWin.SkinControl.SkinContextMenuStrip();
            this.复制ToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.另存ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.myButton1 = new CCWin.SkinControl.SkinButton();
            this.myPanel1.SuspendLayout();
            this.myBar.SuspendLayout();
            this.btnImg.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnClosePage
            // 
            this.btnClosePage.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnClosePage.BackColor = System.Drawing.Color.Transparent;
            this.btnClosePage.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(20)))), ((int)(((byte)(20)))));
            this.btnClosePage.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.btnClosePage.DownBack = ((System.Drawing.Image)(resources.GetObject("btnClosePage.DownBack")));
            this.btnClosePage.DrawType = CCWin.SkinControl.DrawStyle.Img;
            this.btnClosePage.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Bold);
            this.btnClosePage.ForeColor = System.Drawing.Color.White;
            this.btnClosePage.Location = new System.Drawing.Point(254, 185);
            this.btnClosePage.MouseBack = ((System.Drawing.Image)(resources.GetObject("btnClosePage.MouseBack")));
            this.btnClosePage.Name = "btnClosePage";
            this.btnClosePage.NormlBack = ((System.Drawing.Image)(resources.GetObject("btnClosePage.NormlBack")));
            this.btnClosePage.Size = new System.Drawing.Size(107, 44);
            this.btnClosePage.TabIndex = 1;
            this.btnClosePage.Text = "100%";
            this.btnClosePage.UseVisualStyleBackColor = false;
            this.btnClosePage.Visible = false;
            // 
            // myButton2
            // 
            this.myButton2.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.myButton2.BackColor = System.Drawing.Color.Transparent;
            this.myButton2.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(20)))), ((int)(((byte)(20)))));
            this.myButton2.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.myButton2.DownBack = ((System.Drawing.Image)(resources.GetObject("myButton2.DownBack")));
            this.myButton2.DrawType = CCWin.SkinControl.DrawStyle.Img;
            this.myButton2.Enabled = false;
            this.myButton2.FadeGlow = false;
            this.myButton2.Location = new System.Drawing.Point(12, 181);
            this.myButton2.MouseBack = ((System.Drawing.Image)(resources.GetObject("myButton2.MouseBack")));
            this.myButton2.Name = "myButton2";
            this.myButton2.NormlBack = ((System.Drawing.Image)(resources.GetObject("myButton2.NormlBack")));
            this.myButton2.Size = new System.Drawing.Size(48, 48);
            this.myButton2.TabIndex = 3;
            this.myButton2.UseVisualStyleBackColor = false;
            this.myButton2.Visible = false;
            this.myButton2.Click += new System.EventHandler(this.btnUpon_Click);
            this.myButton2.MouseLeave += new System.EventHandler(this.btn_MouseLeave);
            // 
            // myPanel1
            // 
            this.myPanel1.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.myPanel1.BackColor = System.Drawing.Color.Transparent;
            this.myPanel1.BackRectangle = new System.Drawing.Rectangle(15, 15, 15, 15);
            this.myPanel1.Controls.Add(this.myBar);
            this.myPanel1.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.myPanel1.DownBack = ((System.Drawing.Image)(resources.GetObject("myPanel1.DownBack")));
            this.myPanel1.Location = new System.Drawing.Point(167, 1);
            this.myPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.myPanel1.MouseBack = ((System.Drawing.Image)(resources.GetObject("myPanel1.MouseBack")));
            this.myPanel1.Name = "myPanel1";
            this.myPanel1.NormlBack = ((System.Drawing.Image)(resources.GetObject("myPanel1.NormlBack")));
            this.myPanel1.Palace = true;
            this.myPanel1.Size = new System.Drawing.Size(281, 47);
            this.myPanel1.TabIndex = 124;
            // 
            // myBar
            // 
            this.myBar.Arrow = System.Drawing.Color.White;
            this.myBar.AutoSize = false;
            this.myBar.Back = System.Drawing.Color.White;
            this.myBar.BackColor = System.Drawing.Color.Transparent;
            this.myBar.BackRadius = 16;
            this.myBar.BackRectangle = new System.Drawing.Rectangle(10, 10, 10, 10);
            this.myBar.Base = System.Drawing.Color.Transparent;
            this.myBar.BaseFore = System.Drawing.Color.Black;
            this.myBar.BaseForeAnamorphosis = false;
            this.myBar.BaseForeAnamorphosisBorder = 4;
            this.myBar.BaseForeAnamorphosisColor = System.Drawing.Color.White;
            this.myBar.BaseForeOffset = new System.Drawing.Point(0, 0);
            this.myBar.BaseHoverFore = System.Drawing.Color.White;
            this.myBar.BaseItemAnamorphosis = true;
            this.myBar.BaseItemBorder = System.Drawing.Color.FromArgb(((int)(((byte)(93)))), ((int)(((byte)(93)))), ((int)(((byte)(93)))));
            this.myBar.BaseItemBorderShow = true;
            this.myBar.BaseItemDown = ((System.Drawing.Image)(resources.GetObject("myBar.BaseItemDown")));
            this.myBar.BaseItemHover = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.myBar.BaseItemMouse = ((System.Drawing.Image)(resources.GetObject("myBar.BaseItemMouse")));
            this.myBar.BaseItemNorml = null;
            this.myBar.BaseItemPressed = System.Drawing.Color.Transparent;
            this.myBar.BaseItemRadius = 2;
            this.myBar.BaseItemRadiusStyle = CCWin.SkinClass.RoundStyle.All;
            this.myBar.BaseItemSplitter = System.Drawing.Color.Transparent;
            this.myBar.BindTabControl = null;
            this.myBar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myBar.DropDownImageSeparator = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(197)))), ((int)(((byte)(197)))));
            this.myBar.Fore = System.Drawing.Color.Black;
            this.myBar.GripMargin = new System.Windows.Forms.Padding(2, 2, 4, 2);
            this.myBar.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.myBar.HoverFore = System.Drawing.Color.White;
            this.myBar.ItemAnamorphosis = false;
            this.myBar.ItemBorder = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(148)))), ((int)(((byte)(212)))));
            this.myBar.ItemBorderShow = false;
            this.myBar.ItemHover = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(148)))), ((int)(((byte)(212)))));
            this.myBar.ItemPressed = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(148)))), ((int)(((byte)(212)))));
            this.myBar.ItemRadius = 1;
            this.myBar.ItemRadiusStyle = CCWin.SkinClass.RoundStyle.None;
            this.myBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton3,
            this.btn_全屏,
            this.btn_左旋,
            this.btn_右旋,
            this.toolStripButton2,
            this.btnSava,
            this.bt_Copy});
            this.myBar.Location = new System.Drawing.Point(0, 0);
            this.myBar.Name = "myBar";
            this.myBar.RadiusStyle = CCWin.SkinClass.RoundStyle.Bottom;
            this.myBar.Size = new System.Drawing.Size(281, 47);
            this.myBar.SkinAllColor = true;
            this.myBar.TabIndex = 124;
            this.myBar.Text = "skinToolStrip1";
            this.myBar.TitleAnamorphosis = false;
            this.myBar.TitleColor = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(228)))), ((int)(((byte)(236)))));
            this.myBar.TitleRadius = 4;
            this.myBar.TitleRadiusStyle = CCWin.SkinClass.RoundStyle.All;
            this.myBar.MouseLeave += new System.EventHandler(this.pct_Leave);
            // 
            // toolStripButton3
            // 
            this.toolStripButton3.AutoSize = false;
            this.toolStripButton3.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton3.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton3.Image")));
            this.toolStripButton3.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripButton3.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton3.Margin = new System.Windows.Forms.Padding(10, 1, 0, 2);
            this.toolStripButton3.Name = "toolStripButton3";
            this.toolStripButton3.Size = new System.Drawing.Size(33, 24);
            this.toolStripButton3.Text = "toolStripButton1";
            this.toolStripButton3.ToolTipText = "还原";
            this.toolStripButton3.Click += new System.EventHandler(this.btn_缩放还原_Click);
            // 
            // btn_全屏
            // 
            this.btn_全屏.AutoSize = false;
            this.btn_全屏.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btn_全屏.Image = ((System.Drawing.Image)(resources.GetObject("btn_全屏.Image")));
            this.btn_全屏.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btn_全屏.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btn_全屏.Margin = new System.Windows.Forms.Padding(10, 1, 0, 2);
            this.btn_全屏.Name = "btn_全屏";
            this.btn_全屏.Size = new System.Drawing.Size(33, 24);
            this.btn_全屏.Text = "toolStripButton1";
            this.btn_全屏.ToolTipText = "全屏";
            this.btn_全屏.Click += new System.EventHandler(this.btn_全屏_Click);
            // 
            // btn_左旋
            // 
            this.btn_左旋.AutoSize = false;
            this.btn_左旋.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btn_左旋.Image = ((System.Drawing.Image)(resources.GetObject("btn_左旋.Image")));
            this.btn_左旋.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btn_左旋.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btn_左旋.Margin = new System.Windows.Forms.Padding(10, 1, 0, 2);
            this.btn_左旋.Name = "btn_左旋";
            this.btn_左旋.Size = new System.Drawing.Size(33, 24);
            this.btn_左旋.Text = "toolStripButton1";
            this.btn_左旋.ToolTipText = "左旋";
            this.btn_左旋.Click += new System.EventHandler(this.btn_左旋_Click);
            // 
            // btn_右旋
            // 
            this.btn_右旋.AutoSize = false;
            this.btn_右旋.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btn_右旋.Image = ((System.Drawing.Image)(resources.GetObject("btn_右旋.Image")));
            this.btn_右旋.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btn_右旋.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btn_右旋.Margin = new System.Windows.Forms.Padding(10, 1, 0, 2);
            this.btn_右旋.Name = "btn_右旋";
            this.btn_右旋.Size = new System.Drawing.Size(33, 24);
            this.btn_右旋.Text = "toolStripButton1";
            this.btn_右旋.ToolTipText = "右旋";
            this.btn_右旋.Click += new System.EventHandler(this.btn_右旋_Click);
            // 
            // toolStripButton2
            // 
            this.toolStripButton2.AutoSize = false;
            this.toolStripButton2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton2.Enabled = false;
            this.toolStripButton2.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton2.Image")));
            this.toolStripButton2.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripButton2.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton2.Name = "toolStripButton2";
            this.toolStripButton2.Size = new System.Drawing.Size(23, 44);
            // 
            // btnSava
            // 
            this.btnSava.AutoSize = false;
            this.btnSava.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnSava.Image = ((System.Drawing.Image)(resources.GetObject("btnSava.Image")));
            this.btnSava.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnSava.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSava.Margin = new System.Windows.Forms.Padding(1, 1, 0, 2);
            this.btnSava.Name = "btnSava";
            this.btnSava.Size = new System.Drawing.Size(33, 24);
            this.btnSava.Text = "toolStripButton1";
            this.btnSava.ToolTipText = "存储";
            this.btnSava.Click += new System.EventHandler(this.btnSava_Click);
            // 
            // bt_Copy
            // 
            this.bt_Copy.AutoSize = false;
            this.bt_Copy.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.bt_Copy.Image = ((System.Drawing.Image)(resources.GetObject("bt_Copy.Image")));
            this.bt_Copy.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.bt_Copy.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.bt_Copy.Margin = new System.Windows.Forms.Padding(10, 1, 0, 2);
            this.bt_Copy.Name = "bt_Copy";
            this.bt_Copy.Size = new System.Drawing.Size(33, 24);
            this.bt_Copy.Text = "toolStripButton1";
            this.bt_Copy.ToolTipText = "复制";
            this.bt_Copy.Click += new System.EventHandler(this.btncopy_Clicky);
            // 
            // panelTimer
            // 
            this.panelTimer.Interval = 1;
            this.panelTimer.Tick += new System.EventHandler(this.panelTimer_Tick);
            // 
            // btnImg
            // 
            this.btnImg.Arrow = System.Drawing.Color.Black;
            this.btnImg.Back = System.Drawing.Color.White;
            this.btnImg.BackRadius = 4;
            this.btnImg.Base = System.Drawing.Color.FromArgb(((int)(((byte)(105)))), ((int)(((byte)(200)))), ((int)(((byte)(254)))));
            this.btnImg.DropDownImageSeparator = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(197)))), ((int)(((byte)(197)))));
            this.btnImg.Fore = System.Drawing.Color.Black;
            this.btnImg.HoverFore = System.Drawing.Color.White;
            this.btnImg.ImageScalingSize = new System.Drawing.Size(11, 11);
            this.btnImg.ItemAnamorphosis = false;
            this.btnImg.ItemBorder = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(136)))), ((int)(((byte)(200)))));
            this.btnImg.ItemBorderShow = false;
            this.btnImg.ItemHover = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(136)))), ((int)(((byte)(200)))));
            this.btnImg.ItemPressed = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(136)))), ((int)(((byte)(200)))));
            this.btnImg.ItemRadius = 4;
            this.btnImg.ItemRadiusStyle = CCWin.SkinClass.RoundStyle.None;
            this.btnImg.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.复制ToolStripMenuItem1,
            this.另存ToolStripMenuItem});
            this.btnImg.ItemSplitter = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(197)))), ((int)(((byte)(197)))));
            this.btnImg.Name = "btnImg";
            this.btnImg.RadiusStyle = CCWin.SkinClass.RoundStyle.All;
            this.btnImg.Size = new System.Drawing.Size(153, 70);
            this.btnImg.SkinAllColor = true;
            this.btnImg.TitleAnamorphosis = false;
            this.btnImg.TitleColor = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(228)))), ((int)(((byte)(236)))));
            this.btnImg.TitleRadius = 4;
            this.btnImg.TitleRadiusStyle = CCWin.SkinClass.RoundStyle.All;
            // 
            // 复制ToolStripMenuItem1
            // 
            this.复制ToolStripMenuItem1.Name = "复制ToolStripMenuItem1";
            this.复制ToolStripMenuItem1.Size = new System.Drawing.Size(152, 22);
            this.复制ToolStripMenuItem1.Text = "复制";
            this.复制ToolStripMenuItem1.Click += new System.EventHandler(this.btncopy_Clicky);
            // 
            // 另存ToolStripMenuItem
            // 
            this.另存ToolStripMenuItem.Name = "另存ToolStripMenuItem";
            this.另存ToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.另存ToolStripMenuItem.Text = "另存";
            this.另存ToolStripMenuItem.Click += new System.EventHandler(this.btnSava_Click);
            // 
            // myButton1
            // 
            this.myButton1.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.myButton1.BackColor = System.Drawing.Color.Transparent;
            this.myButton1.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(20)))), ((int)(((byte)(20)))));
            this.myButton1.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.myButton1.DownBack = ((System.Drawing.Image)(resources.GetObject("myButton1.DownBack")));
            this.myButton1.DrawType = CCWin.SkinControl.DrawStyle.Img;
            this.myButton1.Enabled = false;
            this.myButton1.FadeGlow = false;
            this.myButton1.Location = new System.Drawing.Point(555, 181);
            this.myButton1.MouseBack = ((System.Drawing.Image)(resources.GetObject("myButton1.MouseBack")));
            this.myButton1.Name = "myButton1";
            this.myButton1.NormlBack = ((System.Drawing.Image)(resources.GetObject("myButton1.NormlBack")));
            this.myButton1.Size = new System.Drawing.Size(48, 48);
            this.myButton1.TabIndex = 127;
            this.myButton1.UseVisualStyleBackColor = false;
            this.myButton1.Visible = false;
            this.myButton1.Click += new System.EventHandler(this.btnNext_Click);
            this.myButton1.MouseLeave += new System.EventHandler(this.btn_MouseLeave);
            // 
            // FrmPrintscreen
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(20)))), ((int)(((byte)(20)))));
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.BackShade = false;
            this.BackToColor = false;
            this.BorderPalace = ((System.Drawing.Image)(global::CCWin.Properties.Resources.LoadBitmap17050()));
            this.ClientSize = new System.Drawing.Size(615, 415);
            this.CloseBoxSize = new System.Drawing.Size(25, 25);
            this.CloseDownBack = ((System.Drawing.Image)(global::CCWin.Properties.Resources.LoadBitmap17886()));
            this.CloseMouseBack = ((System.Drawing.Image)(global::CCWin.Properties.Resources.LoadBitmap17920()));
            this.CloseNormlBack = ((System.Drawing.Image)(global::CCWin.Properties.Resources.LoadBitmap17956()));
            this.ContextMenuStrip = this.btnImg;
            this.ControlBoxOffset = new System.Drawing.Point(4, 4);
            this.Controls.Add(this.myButton1);
            this.Controls.Add(this.myPanel1);
            this.Controls.Add(this.myButton2);
            this.Controls.Add(this.btnClosePage);
            this.DropBack = false;
            this.EffectCaption = TitleType.None;
            this.HelpButton = true;
            this.MaxDownBack = ((System.Drawing.Image)(resources.GetObject("$this.MaxDownBack")));
            this.MaxMouseBack = ((System.Drawing.Image)(resources.GetObject("$this.MaxMouseBack")));
            this.MaxNormlBack = ((System.Drawing.Image)(resources.GetObject("$this.MaxNormlBack")));
            this.MaxSize = new System.Drawing.Size(5, 5);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(615, 415);
            this.Name = "FrmScreenshot";
            this.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.RestoreDownBack = ((System.Drawing.Image)(resources.GetObject("$this.RestoreDownBack")));
            this.RestoreMouseBack = ((System.Drawing.Image)(resources.GetObject("$this.RestoreMouseBack")));
            this.RestoreNormlBack = ((System.Drawing.Image)(resources.GetObject("$this.RestoreNormlBack")));
            this.ShadowWidth = 8;
            this.ShowBorder = false;
            this.ShowDrawIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FrmScreenshot";
            this.TopMost = true;
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.FrmPrintscreen_MouseMove);
            this.myPanel1.ResumeLayout(false);
            this.myBar.ResumeLayout(false);
            this.myBar.PerformLayout();
            this.btnImg.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}

using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Design;
using CCWin.SkinClass;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Threading;
using App.FileTransfers;


namespace CCWin.SkinControl
{
    /// <summary>
    /// 文件传输进度条
    /// </summary>
    public class SkinFileTransfersItem : System.Windows.Forms.Control
    {
        #region 字段
        private Image Bmp;
        private string Filename;
        private long Filesize;
        private long TransfersSize;
        private FileTransfersItemStyle FileTransfersStyle;
        private RoundStyle RStyle = RoundStyle.All;
        private int Round = 8;
        private Color BaseStartColor = Color.FromArgb(191, 233, 255);
        private Color BaseBorderColor = Color.FromArgb(118, 208, 225);
        private Color TrackColor = Color.Gainsboro;
        private Color BarColor = Color.FromArgb(191, 233, 255);
        private Color BarBorderColor = Color.FromArgb(118, 208, 225);
        private Color TextColor = Color.FromArgb(0, 95, 147);
        private int CountXInterval = 1000;
        private IFileTransfersItemText FileTransfersText_;
        private DateTime SUpDateTimer = DateTime.Now;
        private System.Threading.Timer TimeTimer;
        private ControlState SaveButtonState_;
        private ControlState SaveToButtonState_;
        private ControlState RefuseButtonState_;
        private ControlState CancelButtonState_;

        private static readonly object SaveButtonClickKey = new object();
        private static readonly object SaveToButtonClickKey = new object();
        private static readonly object RefuseButtonClickKey = new object();
        private static readonly object CancelButtonClickKey = new object();
        #endregion

        /// <summary>
        /// 构造
        /// </summary>
        public SkinFileTransfersItem()
        {
            this.DrawingControl();
        }

        #region 公开事件
        /// <summary>
        /// 单击“保存”按钮时发生
        /// </summary>
        public event EventHandler SaveButtonClick
        {
            // Handlers are stored in the control's shared event list under a per-event key. A
            // field is only allocated for events that actually have subscribers.
            add { base.Events.AddHandler(SaveButtonClickKey, value); }
            remove { base.Events.RemoveHandler(SaveButtonClickKey, value); }
        }

        /// <summary>
        /// 单击“另存为”按钮时发生
        /// </summary>
        public event EventHandler SaveToButtonClick
        {
            add { base.Events.AddHandler(SaveToButtonClickKey, value); }
            remove { base.Events.RemoveHandler(SaveToButtonClickKey, value); }
        }

        /// <summary>
        /// 单击“拒绝”按钮时发生
        /// </summary>
        public event EventHandler RefuseButtonClick
        {
            add { base.Events.AddHandler(RefuseButtonClickKey, value); }
            remove { base.Events.RemoveHandler(RefuseButtonClickKey, value); }
        }

        /// <summary>
        /// 单击“取消”按钮时发生
        /// </summary>
        public event EventHandler CancelButtonClick
        {
            add { base.Events.AddHandler(CancelButtonClickKey, value); }
            remove { base.Events.RemoveHandler(CancelButtonClickKey, value); }
        }
        #endregion

        #region 对外属性
        /// <summary>
        /// 获取或设置图标
        /// </summary>
        [DefaultValue(typeof(Icon), "null")]
        public Image Image
        {
            get { return this.Bmp; }
            set
            {
                this.Bmp = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// 获取或设置文件名
        /// </summary>
        [DefaultValue("")]
        public string FileName
        {
            get { return this.Filename; }
            set
            {
                this.Filename = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// 获取或设置文件大小
        /// </summary>
        [DefaultValue(0)]
        public long FileSize
        {
            get { return this.Filesize; }
            set
            {
                this.Filesize = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// 获取或设置已传输的大小
        /// </summary>
        [DefaultValue(0)]
        public long TotalTransfersSize
        {
            get { return this.TransfersSize; }
            set
            {
                // The comparison is against the stored value. Repeated calls with the same count
                // cause no repaint.
                if (this.TransfersSize == value)
                    return;

                // The value is clamped to FileSize, so progress never shows more than 100%. The
                // clamp uses FileSize as it is now: set FileSize before streaming progress,
                // because lowering FileSize later does not re-clamp a value already stored.
                if (value > this.Filesize)
                    this.TransfersSize = this.Filesize;
                else
                    this.TransfersSize = value;

                // Only the bar and the right-hand size text are redrawn here. The speed strip is
                // refreshed by the timer.
                this.Invalidate(this.GetProgressBarRectangle());
                this.Invalidate(this.GetSpeedRectangle());
            }
        }

        /// <summary>
        /// 获取或设置文件传输样式
        /// </summary>
        [DefaultValue(typeof(FileTransfersItemStyle), "0")]
        public FileTransfersItemStyle Style
        {
            get { return this.FileTransfersStyle; }
            set
            {
                this.FileTransfersStyle = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// 获取或设置圆角
        /// </summary>
        [DefaultValue(typeof(RoundStyle), "1")]
        public RoundStyle RoundStyle
        {
            get { return this.RStyle; }
            set
            {
                if (this.RStyle == value)
                    return;

                this.RStyle = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// 获取或设置 <see cref="SkinFileTransfersItem"/> 的圆角的大小
        /// </summary>
        [DefaultValue(8)]
        public int Radius
        {
            get { return this.Round; }
            set
            {
                if (this.Round != value)
                {
                    // Values below 4 are raised to 4. The equality check uses the requested value,
                    // so setting 2 again after it was stored as 4 still reassigns and repaints.
                    this.Round = value < 4 ? 4 : value;
                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// 获取或设置基色
        /// </summary>
        [DefaultValue(typeof(Color), "191, 233, 255")]
        public Color BaseColor
        {
            get { return this.BaseStartColor; }
            set
            {
                this.BaseStartColor = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// 获取或设置边框颜色
        /// </summary>
        [DefaultValue(typeof(Color), "118, 208, 225")]
        public Color BorderColor
        {
            get { return this.BaseBorderColor; }
            set
            {
                this.BaseBorderColor = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// 获取或设置进度条跟踪颜色
        /// </summary>
        [DefaultValue(typeof(Color), "Gainsboro")]
        public Color ProgressBarTrackColor
        {
            get { return this.TrackColor; }
            set
            {
                this.TrackColor = value;
                this.Invalidate(this.GetProgressBarRectangle());
            }
        }

        /// <summary>
        /// 获取或设置进度条颜色
        /// </summary>
        [DefaultValue(typeof(Color), "191, 233, 255")]
        public Color ProgressBarBarColor
        {
            get { return this.BarColor; }
            set
            {
                this.BarColor = value;
                this.Invalidate(this.GetProgressBarRectangle());
            }
        }

        /// <summary>
        /// 获取或设置进度条边框颜色
        /// </summary>
        [DefaultValue(typeof(Color), "118, 208, 225")]
        public Color ProgressBarBorderColor
        {
            get { return this.BarBorderColor; }
            set
            {
                this.BarBorderColor = value;
                this.Invalidate(this.GetProgressBarRectangle());
            }
        }

        /// <summary>
        /// 获取或设置进度条文字颜色
        /// </summary>
        [DefaultValue(typeof(Color), "0, 95, 147")]
        public Color ProgressBarTextColor
        {
            get { return this.TextColor; }
            set
            {
                this.TextColor = value;
                this.Invalidate(this.GetProgressBarRectangle());
            }
        }

        /// <summary>
        /// 获取或设置文件传输各种文本
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public IFileTransfersItemText FileTransfersText
        {
            get
            {
                // A default text set is created the first time it is read. Layout and painting
                // therefore never see null unless null is assigned afterwards through the setter.
                if (this.FileTransfersText_ == null)
                {
                    this.FileTransfersText_ = new FileTransferItemText();
                }

                return this.FileTransfersText_;
            }
            set
            {
                this.FileTransfersText_ = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// 获取或设置获取传输速度的间隔
        /// </summary>
        [DefaultValue(1000)]
        public int Interval
        {
            get { return this.CountXInterval; }
            set
            { this.CountXInterval = value; }
        }
        #endregion

        #region 大小为200x97的矩形
        /// <summary>
        /// 传输状态计时器
        /// </summary>
        internal System.Threading.Timer CreateRefreshTimer()
        {
            // 如果计时器为空，则创建新的实例
            if (TimeTimer == null)
                TimeTimer = new System.Threading.Timer(XTimeTimer, null, Timeout.Infinite, CountXInterval);

            // The timer is created with a due time of Timeout.Infinite, so it stays idle until
            // Start calls Change. Repeated calls return the same instance.
            return TimeTimer;
        }

        /// <summary>
        /// 图片的矩形区域
        /// </summary>
        internal Rectangle GetImageRectangle()
        {
            return new Rectangle(6, 6, 32, 32);
        }

        /// <summary>
        /// 标题的矩形区域
        /// </summary>
        internal Rectangle GetTitleRectangle()
        {
            // The title and file name start at 43, to the right of the 32-pixel icon placed at 6,
            // and leave a 6-pixel right margin.
            return new Rectangle(43, 6, this.Width - 49, 16);
        }

        /// <summary>
        /// 显示文件名的矩形区域
        /// </summary>
        internal Rectangle GetFileNameRectangle()
        {
            return new Rectangle(43, 22, this.Width - 49, 16);
        }

        /// <summary>
        /// 进度条的矩形区域
        /// </summary>
        internal Rectangle GetProgressBarRectangle()
        {
            return new Rectangle(6, 41, this.Width - 12, 16);
        }

        /// <summary>
        /// 传输速度的矩形区域
        /// </summary>
        internal Rectangle GetPercentRectangle()
        {
            // The left half of the row holds the speed. The right half, from Width / 2, holds the
            // sizes.
            return new Rectangle(6, 60, this.Width / 2 - 8, 16);
        }

        /// <summary>
        /// 已传输的大小的矩形区域
        /// </summary>
        internal Rectangle GetSpeedRectangle()
        {
            return new Rectangle(this.Width / 2, 60, this.Width / 2 - 6, 16);
        }

        /// <summary>
        /// “拒绝”按钮的矩形区域
        /// </summary>
        internal Rectangle GetRefuseButtonRectangle()
        {
            // The size comes from measuring the current text and Font each time, so changes to
            // FileTransfersText or Font move the hit areas without any cached layout.
            Size labelsize = TextRenderer.MeasureText(FileTransfersText.RefuseReceive, this.Font);

            // Refuse and Cancel take the same right-aligned spot, seven pixels from the edge. Only
            // one of them is drawn for a given Style.
            Rectangle rect = new Rectangle(this.Width - labelsize.Width - 7, 79, labelsize.Width, labelsize.Height);
            return rect;
        }

        /// <summary>
        /// “取消”按钮的矩形区域
        /// </summary>
        internal Rectangle GetCancelButtonRectangle()
        {
            Size labelsize = TextRenderer.MeasureText(FileTransfersText.CancelTransfers, this.Font);

            Rectangle rect = new Rectangle(this.Width - labelsize.Width - 7, 79, labelsize.Width, labelsize.Height);
            return rect;
        }

        /// <summary>
        /// “另存为”按钮的矩形区域
        /// </summary>
        internal Rectangle GetSaveToButtonRectangle()
        {
            Size labelsize = TextRenderer.MeasureText(FileTransfersText.SaveTo, this.Font);

            // Save-as is laid out to the left of Refuse with a 20-pixel gap. It moves when the
            // Refuse text or the Font changes.
            Rectangle rect = new Rectangle(this.GetRefuseButtonRectangle().X - labelsize.Width - 20, 79, labelsize.Width, labelsize.Height);
            return rect;
        }

        /// <summary>
        /// “保存”按钮的矩形区域
        /// </summary>
        internal Rectangle GetSaveButtonRectangle()
        {
            Size labelsize = TextRenderer.MeasureText(FileTransfersText.Save, this.Font);

            // Save is chained to the left of Save-as with the same 20-pixel gap. On a narrow
            // control or with long text, its X can become negative.
            Rectangle rect = new Rectangle(this.GetSaveToButtonRectangle().X - labelsize.Width - 20, 79, labelsize.Width, labelsize.Height);
            return rect;
        }
        #endregion



        #region 其他函数
        /// <summary>
        /// 控件默认大小
        /// </summary>
        protected override System.Drawing.Size DefaultSize
        {
            get
            {
                // The layout is built for a height of 97. The buttons sit at Y 79 and the size
                // text at Y 60. FixedHeight stops the height from being resized.
                return new Size(200, 97);
            }
        }

        /// <summary>
        /// “保存”按钮状态
        /// </summary>
        private ControlState SaveButtonState
        {
            get { return this.SaveButtonState_; }
            set
            {
                if (this.SaveButtonState_ == value)
                    return;

                this.SaveButtonState_ = value;
                // Only the button's own area, including its highlight margin, is repainted when
                // its state changes.
                this.Invalidate(this.XSetXLocation(this.GetSaveButtonRectangle()));
            }
        }

        /// <summary>
        /// “另存为”按钮状态
        /// </summary>
        private ControlState SaveToButtonState
        {
            get { return this.SaveToButtonState_; }
            set
            {
                if (this.SaveToButtonState_ == value)
                    return;

                this.SaveToButtonState_ = value;
                this.Invalidate(this.XSetXLocation(this.GetSaveToButtonRectangle()));
            }
        }

        /// <summary>
        /// “拒绝”按钮状态
        /// </summary>
        private ControlState RefuseButtonState
        {
            get { return this.RefuseButtonState_; }
            set
            {
                if (this.RefuseButtonState_ == value)
                    return;

                this.RefuseButtonState_ = value;
                this.Invalidate(this.XSetXLocation(this.GetRefuseButtonRectangle()));
            }
        }

        /// <summary>
        /// “取消”按钮状态
        /// </summary>
        private ControlState CancelButtonState
        {
            get { return this.CancelButtonState_; }
            set
            {
                if (this.CancelButtonState_ == value)
                    return;

                this.CancelButtonState_ = value;
                this.Invalidate(this.XSetXLocation(this.GetCancelButtonRectangle()));
            }
        }
        #endregion

        #region 和控件相关的自定义函数
        /// <summary>
        /// 开始进度条
        /// </summary>
        public void Start()
        {
            this.SUpDateTimer = DateTime.Now;
            // Start resets the speed baseline before arming the timer, so the average begins at
            // zero elapsed time. The period is read from CountXInterval here, so a change to
            // Interval only takes effect the next time Start runs.
            this.CreateRefreshTimer().Change(this.CountXInterval, this.CountXInterval);
        }

        /// <summary>
        /// 引发 <see cref="SkinFileTransfersItem.SaveButtonClick"/> 事件
        /// </summary>
        protected virtual void OnSaveButtonClick(EventArgs e)
        {
            // The delegate is read once into a local variable, so removing a handler during the
            // call does not affect this invocation.
            EventHandler handler = base.Events[SaveButtonClickKey] as EventHandler;

            if (handler != null)
                handler(this, e);
        }

        /// <summary>
        /// 引发 <see cref="SkinFileTransfersItem.SaveToButtonClick"/> 事件
        /// </summary>
        protected virtual void OnSaveToButtonClick(EventArgs e)
        {
            EventHandler handler = base.Events[SaveToButtonClickKey] as EventHandler;

            if (handler != null)
                handler(this, e);
        }

        /// <summary>
        /// 引发 <see cref="SkinFileTransfersItem.RefuseButtonClick"/> 事件
        /// </summary>
        protected virtual void OnRefuseButtonClick(EventArgs e)
        {
            EventHandler handler = base.Events[RefuseButtonClickKey] as EventHandler;

            if (handler != null)
                handler(this, e);
        }

        /// <summary>
        /// 引发 <see cref="SkinFileTransfersItem.CancelButtonClick"/> 事件
        /// </summary>
        protected virtual void OnCancelButtonClick(EventArgs e)
        {
            EventHandler handler = base.Events[CancelButtonClickKey] as EventHandler;

            if (handler != null)
                handler(this, e);
        }
        #endregion

        #region 事件
        /// <summary>
        /// 引发MouseMove事件
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            Point point = e.Location;
            FileTransfersItemStyle style = this.Style;

            // Any Style other than ReadyReceive, Receive or Send has no clickable links.
            switch (style)
            {
                case FileTransfersItemStyle.ReadyReceive:
                    {
                        // Every button for the current Style is re-evaluated on each move. This is
                        // what clears the hover on the one the pointer just left.
                        if (this.GetSaveButtonRectangle().Contains(point))
                            this.SaveButtonState = ControlState.Hover;
                        else
                            this.SaveButtonState = ControlState.Normal;

                        if (this.GetSaveToButtonRectangle().Contains(point))
                            this.SaveToButtonState = ControlState.Hover;
                        else
                            this.SaveToButtonState = ControlState.Normal;

                        if (this.GetRefuseButtonRectangle().Contains(point))
                            this.RefuseButtonState = ControlState.Hover;
                        else
                            this.RefuseButtonState = ControlState.Normal;
                    }
                    break;
                case FileTransfersItemStyle.Receive:
                case FileTransfersItemStyle.Send:
                    {
                        if (this.GetCancelButtonRectangle().Contains(point))
                            this.CancelButtonState = ControlState.Hover;
                        else
                            this.CancelButtonState = ControlState.Normal;
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 引发MouseDown事件
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);

            // Only the left button presses or clicks the links. Other buttons only reach the base
            // handlers.
            if (e.Button != MouseButtons.Left)
                return;

            Point point = e.Location;
            FileTransfersItemStyle style = this.Style;

            switch (style)
            {
                case FileTransfersItemStyle.ReadyReceive:
                    {
                        // Each label is tested separately. Since they do not overlap in the normal
                        // layout, at most one becomes Pressed.
                        if (this.GetSaveButtonRectangle().Contains(point))
                            this.SaveButtonState = ControlState.Pressed;

                        if (this.GetSaveToButtonRectangle().Contains(point))
                            this.SaveToButtonState = ControlState.Pressed;

                        if (this.GetRefuseButtonRectangle().Contains(point))
                            this.RefuseButtonState = ControlState.Pressed;
                    }
                    break;
                case FileTransfersItemStyle.Receive:
                case FileTransfersItemStyle.Send:
                    {
                        if (this.GetCancelButtonRectangle().Contains(point))
                            this.CancelButtonState = ControlState.Pressed;
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 引发MouseUp事件
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);

            if (e.Button != MouseButtons.Left)
                return;

            Point point = e.Location;
            FileTransfersItemStyle style = this.Style;

            switch (style)
            {
                case FileTransfersItemStyle.ReadyReceive:
                    {
                        // A click is only raised when the release happens over a label. Pressing
                        // on one label and releasing on another raises the event of the one under
                        // the release point.
                        if (this.GetSaveButtonRectangle().Contains(point))
                        {
                            this.SaveButtonState = ControlState.Hover;
                            // The state is set back to Hover before the event is raised, so a
                            // handler that changes Style sees the button already out of the
                            // pressed state.
                            this.OnSaveButtonClick(e);
                        }
                        else
                        {
                            this.SaveButtonState = ControlState.Normal;
                        }

                        if (this.GetSaveToButtonRectangle().Contains(point))
                        {
                            this.SaveToButtonState = ControlState.Hover;
                            this.OnSaveToButtonClick(e);
                        }
                        else
                        {
                            this.SaveToButtonState = ControlState.Normal;
                        }

                        if (this.GetRefuseButtonRectangle().Contains(point))
                        {
                            this.RefuseButtonState = ControlState.Hover;
                            this.OnRefuseButtonClick(e);
                        }
                        else
                        {
                            this.RefuseButtonState = ControlState.Normal;
                        }
                    }
                    break;
                case FileTransfersItemStyle.Receive:
                case FileTransfersItemStyle.Send:
                    {
                        if (this.GetCancelButtonRectangle().Contains(point))
                        {
                            this.CancelButtonState = ControlState.Hover;
                            this.OnCancelButtonClick(e);
                        }
                        else
                        {
                            this.CancelButtonState = ControlState.Normal;
                        }
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 鼠标离开时发生
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);

            FileTransfersItemStyle style = this.Style;

            switch (style)
            {
                // Leaving the control resets only the buttons that belong to the current Style. A
                // state left over from another Style stays as it was.
                case FileTransfersItemStyle.ReadyReceive:
                    this.SaveButtonState = ControlState.Normal;
                    this.SaveToButtonState = ControlState.Normal;
                    this.RefuseButtonState = ControlState.Normal;
                    break;
                case FileTransfersItemStyle.Send:
                case FileTransfersItemStyle.Receive:
                    this.CancelButtonState = ControlState.Normal;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 在控件工作区绘制时发生
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g;
            TextFormatFlags text;

            Rectangle rect;
            Color innerBorderColor;
            float rate;
            int width;
            Rectangle progressRect;
            String txt;
            bool drawButton;
            FileTransfersItemStyle style;

            base.OnPaint(e);

            g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            g.InterpolationMode = InterpolationMode.HighQualityBilinear;
            g.TextRenderingHint = TextRenderingHint.AntiAlias;

            //绘制图标
            if (this.Image != null)
            {
                g.DrawImage(this.Image, this.GetImageRectangle(), new Rectangle(Point.Empty, this.Image.Size), GraphicsUnit.Pixel);
            }

            text = TextFormatFlags.EndEllipsis | TextFormatFlags.SingleLine;
            TextRenderer.DrawText(g, this.Text, this.Font, this.GetTitleRectangle(), this.ForeColor, text);
            TextRenderer.DrawText(g, this.FileName, this.Font, this.GetFileNameRectangle(), this.ForeColor, text);

            //绘制进度条
            rect = this.GetProgressBarRectangle();
            // This translucent white is reused for the inner edge of the button highlight further
            // down.
            innerBorderColor = Color.FromArgb(200, 255, 255, 255);
            // The track is bordered with the bar border colour, not the control border colour.
            this.DrawRoundedGradient(g, rect, TrackColor, BarBorderColor, innerBorderColor, RoundStyle.All, 8, 0.45f, true, false, LinearGradientMode.Vertical);

            // With a FileSize of zero, the bar is left empty and no percentage, size or speed is
            // drawn, so the division below never divides by zero.
            if (this.FileSize != 0)
            {
                // The ratio is between 0 and 1 as long as the transferred size stays clamped,
                // because the setter clamps it.
                rate = (float)this.TotalTransfersSize / (float)this.FileSize;
                // For example, at 200 pixels wide the track is 188 wide, so half done gives a
                // 94-pixel fill.
                width = (int)(rect.Width * rate);
                // The fill is held at least two pixels short of the track so it stays inside the
                // track's one-pixel border at both ends.
                width = Math.Min(width, rect.Width - 2);

                // Fills of five pixels or less are not drawn at all, so the very start of a
                // transfer shows only the track.
                if (width > 5)
                {
                    progressRect = new Rectangle(rect.X + 1, rect.Y + 1, width, rect.Height - 2);

                    this.DrawRoundedGradient(g, progressRect, BarColor, BarColor, innerBorderColor, RoundStyle.All, 8, 0.45f, true, false, LinearGradientMode.Vertical);
                }

                // The "0.00%" format multiplies by 100, so 0.5 is shown as "50.00%". The text is
                // centred over the whole track.
                TextRenderer.DrawText(g, rate.ToString("0.00%"), this.Font, rect, TextColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);

                // Sizes are drawn in the right-hand strip despite that method's name. The speed
                // goes in the strip on the left.
                txt = string.Format("{0}/{1}", this.XGetFileSize(TransfersSize), this.XGetFileSize(Filesize));
                TextRenderer.DrawText(g, txt, this.Font, this.GetSpeedRectangle(), this.ForeColor, TextFormatFlags.Right | TextFormatFlags.VerticalCenter);

                // Speed is only shown once some bytes have arrived, and never in the designer,
                // where no transfer runs.
                if (TransfersSize != 0 && !this.DesignMode)
                {
                    TextRenderer.DrawText(g, this.XGetSpeed(), this.Font, this.GetPercentRectangle(), this.ForeColor, TextFormatFlags.VerticalCenter);
                }
            }

            //绘制按钮
            text = TextFormatFlags.EndEllipsis | TextFormatFlags.HorizontalCenter | TextFormatFlags.SingleLine;
            style = this.Style;

            switch (style)
            {
                case FileTransfersItemStyle.Send:
                case FileTransfersItemStyle.Receive:
                    // Pressed and Hover both count as not Normal, so they get the same highlight.
                    if (this.CancelButtonState != ControlState.Normal)
                    {
                        rect = this.GetCancelButtonRectangle();
                        // The highlight is two pixels larger than the label on every side.
                        // XSetXLocation uses the same margin so that invalidation covers it.
                        rect.Inflate(2, 2);
                        this.DrawRoundedGradient(g, rect, BaseStartColor, BaseBorderColor, innerBorderColor, RoundStyle.All, Round, 0.45f, true, true, LinearGradientMode.Vertical);
                    }

                    TextRenderer.DrawText(g, FileTransfersText.CancelTransfers, this.Font, this.GetCancelButtonRectangle(), this.ForeColor, text);
                    break;
                case FileTransfersItemStyle.ReadyReceive:
                    // Only one highlight rectangle is kept. If several buttons are not Normal, the
                    // later check wins, in the order Save, Save-as, then Refuse.
                    drawButton = false;

                    if (this.SaveButtonState != ControlState.Normal)
                    {
                        rect = this.GetSaveButtonRectangle();
                        rect.Inflate(2, 2);
                        drawButton = true;
                    }

                    if (this.SaveToButtonState != ControlState.Normal)
                    {
                        rect = this.GetSaveToButtonRectangle();
                        rect.Inflate(2, 2);
                        drawButton = true;
                    }

                    if (this.RefuseButtonState != ControlState.Normal)
                    {
                        rect = this.GetRefuseButtonRectangle();
                        rect.Inflate(2, 2);
                        drawButton = true;
                    }

                    if (drawButton)
                    {
                        this.DrawRoundedGradient(g, rect, BaseStartColor, BaseBorderColor, innerBorderColor, RoundStyle.All, Round, 0.45f, true, true, LinearGradientMode.Vertical);
                    }

                    // The labels are drawn after the highlight so the text sits on top of it.
                    TextRenderer.DrawText(g, FileTransfersText.RefuseReceive, this.Font, this.GetRefuseButtonRectangle(), this.ForeColor, text);

                    TextRenderer.DrawText(g, FileTransfersText.SaveTo, this.Font, this.GetSaveToButtonRectangle(), this.ForeColor, text);

                    TextRenderer.DrawText(g, FileTransfersText.Save, this.Font, this.GetSaveButtonRectangle(), this.ForeColor, text);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 重绘背景
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            Graphics g;
            Rectangle rect;

            base.OnPaintBackground(e);

            g = e.Graphics;
            rect = this.ClientRectangle;

            g.SmoothingMode = SmoothingMode.AntiAlias;
            rect.Inflate(-1, -1);
            // This is the three-argument FromArgb, so it takes red, green and blue with full
            // alpha. It is an opaque colour, unlike the translucent white used inside OnPaint.
            DrawRoundedGradient(g, rect, BaseStartColor, BaseBorderColor, Color.FromArgb(200, 255, 255), RStyle, Round, 0.45f, true, false, LinearGradientMode.Vertical);
        }

        /// <summary>
        /// 释放其资源
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The base control is disposed before the timer. A tick already queued through
            // BeginInvoke can still reach a control that is being torn down.
            base.Dispose(disposing);

            if (disposing)
            {
                if (TimeTimer != null)
                    TimeTimer.Dispose();

                // Clearing the text set means a later read of FileTransfersText would build a new
                // default instance.
                this.FileTransfersText_ = null;
            }
        }
        #endregion

        /// <summary>
        /// 控件初始化
        /// </summary>
        private void DrawingControl()
        {
            // UserPaint with AllPaintingInWmPaint and OptimizedDoubleBuffer lets all drawing
            // happen in one buffered pass. ResizeRedraw repaints the whole control because every
            // region depends on Width.
            this.SetStyle(
            ControlStyles.UserPaint |
            ControlStyles.ResizeRedraw |
            ControlStyles.FixedHeight |
            ControlStyles.AllPaintingInWmPaint |
            ControlStyles.OptimizedDoubleBuffer, true);
            // With Opaque off, OnPaintBackground still runs, and it draws the rounded skin behind
            // everything.
            this.SetStyle(ControlStyles.Opaque, false);
            this.UpdateStyles();
        }

        /// <summary>
        /// 绘制带渐变的圆角区域
        /// </summary>
        internal void DrawRoundedGradient(Graphics g, Rectangle rect, Color baseColor, Color borderColor, Color innerBorderColor, RoundStyle style, int roundWidth, float basePosition, bool drawBorder, bool drawGlass, LinearGradientMode mode)
        {
            if (drawBorder)
            {
                // With a border, the rectangle shrinks by one pixel so the one-pixel pen stroke on
                // the right and bottom edges stays inside the area that was passed in.
                rect.Width--;
                rect.Height--;
            }

            // Nothing is drawn for empty or negative sizes, for example on a very narrow control.
            if (rect.Width <= 0 || rect.Height <= 0)
                return;

            using (LinearGradientBrush brush = new LinearGradientBrush(rect, Color.Transparent, Color.Transparent, mode))
            {
                Color[] colors = new Color[4];
                // The colour offsets lighten the base colour above the band and give a different
                // tint below it. For 191,233,255 the first stop becomes 226,255,255, because green
                // and blue are clamped at 255.
                colors[0] = GetColor(baseColor, 0, 35, 24, 9);
                colors[1] = GetColor(baseColor, 0, 13, 8, 3);
                colors[2] = baseColor;
                colors[3] = GetColor(baseColor, 0, 68, 69, 54);

                ColorBlend blend = new ColorBlend();
                // The four stops are 0, basePosition, basePosition + 0.05 and 1. With 0.45 they
                // are 0, 0.45, 0.5 and 1. This produces a sharp band just below the middle.
                // Positions must rise and end at 1, so basePosition must stay at or below 0.95.
                blend.Positions = new float[] { 0.0f, basePosition, basePosition + 0.05f, 1.0f };
                blend.Colors = colors;
                brush.InterpolationColors = blend;

                if (style != RoundStyle.None)
                {
                    using (GraphicsPath path = GraphicsPathHelper.CreatePath(rect, roundWidth, style, false))
                    {
                        g.FillPath(brush, path);
                    }

                    // The white top gloss is only added when the base colour's alpha is above 80.
                    // Mostly transparent fills get no highlight.
                    if (baseColor.A > 80)
                    {
                        Rectangle rectTop = rect;

                        if (mode == LinearGradientMode.Vertical)
                            rectTop.Height = (int)(rectTop.Height * basePosition);
                        else
                            rectTop.Width = (int)(rect.Width * basePosition);

                        using (GraphicsPath pathTop = GraphicsPathHelper.CreatePath(rectTop, roundWidth, RoundStyle.Top, false))
                        {
                            using (SolidBrush brushAlpha = new SolidBrush(Color.FromArgb(80, 255, 255, 255)))
                            {
                                g.FillPath(brushAlpha, pathTop);
                            }
                        }
                    }

                    if (drawGlass)
                    {
                        RectangleF glassRect = rect;

                        if (mode == LinearGradientMode.Vertical)
                        {
                            glassRect.Y = rect.Y + rect.Height * basePosition;
                            // The glass ellipse starts at the band and is twice the remaining
                            // height, so only its upper half falls inside the shape. For a height
                            // of 16 at 0.45, it starts 7.2 pixels down and is 17.6 pixels tall.
                            glassRect.Height = (rect.Height - rect.Height * basePosition) * 2;
                        }
                        else
                        {
                            glassRect.X = rect.X + rect.Width * basePosition;
                            glassRect.Width = (rect.Width - rect.Width * basePosition) * 2;
                        }

                        DrawGlass(g, glassRect, 170, 0);
                    }

                    if (drawBorder)
                    {
                        using (GraphicsPath borderPath = GraphicsPathHelper.CreatePath(rect, roundWidth, style, false))
                        {
                            using (Pen borderPen = new Pen(borderColor))
                            {
                                g.DrawPath(borderPen, borderPath);
                            }
                        }

                        // The inner border is drawn one pixel inside the outer border to give a
                        // double edge.
                        rect.Inflate(-1, -1);

                        using (GraphicsPath innerPath = GraphicsPathHelper.CreatePath(rect, roundWidth, style, false))
                        {
                            using (Pen innerPen = new Pen(innerBorderColor))
                            {
                                g.DrawPath(innerPen, innerPath);
                            }
                        }
                    }
                }
                else
                {
                    g.FillRectangle(brush, rect);

                    if (baseColor.A > 80)
                    {
                        Rectangle rectTop = rect;

                        if (mode == LinearGradientMode.Vertical)
                            rectTop.Height = (int)(rectTop.Height * basePosition);
                        else
                            rectTop.Width = (int)(rect.Width * basePosition);

                        using (SolidBrush brushAlpha = new SolidBrush(Color.FromArgb(80, 255, 255, 255)))
                        {
                            g.FillRectangle(brushAlpha, rectTop);
                        }
                    }

                    if (drawGlass)
                    {
                        RectangleF glassRect = rect;

                        if (mode == LinearGradientMode.Vertical)
                        {
                            glassRect.Y = rect.Y + rect.Height * basePosition;
                            glassRect.Height = (rect.Height - rect.Height * basePosition) * 2;
                        }
                        else
                        {
                            glassRect.X = rect.X + rect.Width * basePosition;
                            glassRect.Width = (rect.Width - rect.Width * basePosition) * 2;
                        }

                        DrawGlass(g, glassRect, 200, 0);
                    }

                    if (drawBorder)
                    {
                        using (Pen borderPen = new Pen(borderColor))
                        {
                            g.DrawRectangle(borderPen, rect);
                        }

                        rect.Inflate(-1, -1);

                        using (Pen innerPen = new Pen(innerBorderColor))
                        {
                            g.DrawRectangle(innerPen, rect);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 绘制白色玻璃效果
        /// </summary>
        private void DrawGlass(Graphics g, RectangleF glassRect, int alphaCenter, int alphaSurround)
        {
            DrawGlass(g, glassRect, Color.White, alphaCenter, alphaSurround);
        }

        /// <summary>
        /// 绘制玻璃效果
        /// </summary>
        private void DrawGlass(Graphics g, RectangleF glassRect, Color glassColor, int alphaCenter, int alphaSurround)
        {
            using (GraphicsPath path = new GraphicsPath())
            {
                path.AddEllipse(glassRect);

                using (PathGradientBrush brush = new PathGradientBrush(path))
                {
                    // The centre is opaque to the given alpha and the edge to the surround alpha.
                    // With 170 and 0, it fades from a bright centre to fully transparent at the
                    // rim.
                    brush.CenterColor = Color.FromArgb(alphaCenter, glassColor);
                    brush.SurroundColors = new Color[] { Color.FromArgb(alphaSurround, glassColor) };
                    brush.CenterPoint = new PointF(glassRect.X + glassRect.Width / 2, glassRect.Y + glassRect.Height / 2);
                    g.FillPath(brush, path);
                }
            }
        }

        /// <summary>
        /// 制作通用色彩
        /// </summary>
        /// <param name="colorBase">基础颜色</param>
        /// <param name="alpha">Alpha增量</param>
        /// <param name="red">Red增量</param>
        /// <param name="green">Green增量</param>
        /// <param name="blue">Blue增量</param>
        /// <returns>一个新的色彩通用</returns>
        private Color GetColor(Color colorBase, int alpha, int red, int green, int blue)
        {
            int baseAlpha, baseRed, baseGreen, baseBlue;
            baseAlpha = colorBase.A;
            baseRed = colorBase.R;
            baseGreen = colorBase.G;
            baseBlue = colorBase.B;

            // Each channel is the base value plus the offset, held between 0 and 255. For example,
            // 233 + 24 gives 255, and 10 - 20 gives 0.
            if (alpha + baseAlpha > 255)
            {
                alpha = 255;
            }
            else
            {
                alpha = Math.Max(alpha + baseAlpha, 0);
            }

            if (red + baseRed > 255)
            {
                red = 255;
            }
            else
            {
                red = Math.Max(red + baseRed, 0);
            }

            if (green + baseGreen > 255)
            {
                green = 255;
            }
            else
            {
                green = Math.Max(green + baseGreen, 0);
            }

            if (blue + baseBlue > 255)
            {
                blue = 255;
            }
            else
            {
                blue = Math.Max(blue + baseBlue, 0);
            }

            return Color.FromArgb(alpha, red, green, blue);
        }

        //单位：B,KB,MB
        private string XGetFileSize(double filesize)
        {
            // The units switch at 1024 and 1024 * 1024. Anything larger stays in MB. For example,
            // 1536 gives "1.50KB", and 3 GB gives "3072.00MB".
            if (filesize < 1024)
                return string.Format("{0}", filesize.ToString("f2") + "B");
            else if (filesize < 1024 * 1024)
                return string.Format("{0}", (filesize / 1024).ToString("f2") + "KB");
            else
                return string.Format("{0}", (filesize / (1024 * 1024)).ToString("f2") + "MB");
        }

        private string XGetSpeed()
        {
            TimeSpan CountxTime = DateTime.Now - SUpDateTimer;
            // This is an average, not a live rate: bytes transferred so far divided by the seconds
            // since Start last ran. For example, 5,242,880 bytes after 10 seconds gives 524,288
            // bytes per second, shown as "512.00KB/s". If Start was never called, the count runs
            // from when the control was constructed.
            double size = TransfersSize / CountxTime.TotalSeconds;
            return string.Format("{0}", XGetFileSize(size) + @"/s");
        }

        private Rectangle XSetXLocation(Rectangle rect)
        {
            // This two-pixel margin matches the Inflate(2, 2) on the highlight in OnPaint. Without
            // it, the edges of a highlight that has been removed would be left on screen.
            rect.Inflate(2, 2);
            return rect;
        }

        private void XTimeTimer(object state)
        {
            // The System.Threading.Timer callback runs on a thread-pool thread. BeginInvoke moves
            // the repaint onto the UI thread without blocking the timer. It needs the window
            // handle to exist, so ticks that arrive before the handle is created, or after it is
            // gone, are skipped.
            if (!this.IsHandleCreated)
                return;
            BeginInvoke(new MethodInvoker(XTimeTimer2));
        }

        private void XTimeTimer2()
        {
            // Only the left-hand strip is invalidated on each tick, because OnPaint draws the
            // speed text there. The bar and the sizes are repainted when TotalTransfersSize
            // changes instead.
            Invalidate(this.GetPercentRectangle());
        }
    }
}

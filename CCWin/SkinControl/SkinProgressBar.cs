/*
 * Draws a skinned progress bar by handling the paint message itself instead of letting the native
 * control draw. Each paint renders the track, the bar or marquee block and the caption into a
 * BufferedGraphics buffer, then copies that buffer onto the window's device context. The control's
 * window region is rebuilt either from the background image or from the radius settings, and the
 * result is cached so unchanged settings are skipped. In Marquee style a timer moves a block
 * position forward and invalidates the control, which drives the next paint. Most property setters
 * only invalidate, so their changes show up on the next paint.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;

using CCWin.Win32;
using CCWin.Win32.Struct;
using CCWin.SkinClass;
using Skinning;

namespace CCWin.SkinControl
{
    /// <summary>
    /// 美化播放进度条
    /// </summary>
    [ToolboxBitmap(typeof(ProgressBar))]
    public class SkinProgressBar : ProgressBar
    {
        #region Initialization

        /// <summary>
        /// 启用Graphics图形用途的B双缓冲
        /// </summary>
        private BufferedGraphicsContext context;
        /// <summary>
        /// 实现双缓冲功能
        /// </summary>
        private BufferedGraphics grafx;
        /// <summary>
        ///是否根据所绘图限制控件范围
        /// </summary>
        private bool IsCreate = false;
        /// <summary>
        /// 是否正在绘制
        /// </summary>
        private bool IsControlDraw;
        /// <summary>
        /// 当前移动位置
        /// </summary>
        private int CurrentBarPos = -100;
        /// <summary>
        /// 处理移动定时器
        /// </summary>
        private System.Windows.Forms.Timer timer;
        /// <summary>
        /// 文本输出说明
        /// </summary>
        private string _formatString = "{0:0.0%}";

        /// <summary>
        /// 是否允许颜色渐变
        /// </summary>
        private bool _glass = true;

        /// <summary>
        /// 进度条是否允许颜色渐变 
        /// </summary>
        private bool _BarGlass = true;
        /// <summary>
        /// 进度条的图像绘制模式
        /// </summary>
        private BackStyle _BackStyle;
        /// <summary>
        /// 自减宽高
        /// </summary>
        private Size _BarMinusSize = new Size(1, 1);
        /// <summary>
        /// 进度条文本格式
        /// </summary>
        private TxtFormat _TextFormat = TxtFormat.Percentage;

        /// <summary>
        /// 控件圆角大小 
        /// </summary>
        private int circular = 2;
        /// <summary>
        /// 控件圆角样式 
        /// </summary>
        private RoundStyle _radiusStyle = RoundStyle.All;
        /// <summary>
        /// 进度条圆角大小
        /// </summary>
        private int _BarRadius = 2;
        /// <summary>
        /// 进度条圆角样式
        /// </summary>
        private RoundStyle _BarRadiusStyle = RoundStyle.All;

        /// <summary>
        /// 背景图
        /// </summary>
        private Image _back;
        /// <summary>
        /// 进度条背景图
        /// </summary>
        private Image _BarBack;


        /// <summary>
        /// 控件背景色，轨背景 
        /// </summary>
        private Color _TrackBack = Color.FromArgb(185, 185, 185);
        /// <summary>
        /// 进度条颜色
        /// </summary>
        private Color _TrackFore = Color.FromArgb(15, 181, 43);
        /// <summary>
        /// 控件边框设置
        /// </summary>
        private Color _Border = Color.FromArgb(158, 158, 158);
        /// <summary>
        /// 控件内边框设置
        /// </summary>
        private Color _InnerBorder = Color.FromArgb(200, 250, 250, 250);

        /// <summary>
        /// 上次用于生成控件范围的图片
        /// </summary>
        private Bitmap buff;
        /// <summary>
        /// 上次生成控件范围时的大小
        /// </summary>
        private Rectangle size = Rectangle.Empty;
        /// <summary>
        /// 上次生成控件范围时的圆角大小
        /// </summary>
        private int? buffThickness = null;
        /// <summary>
        /// 上次生成控件范围时的圆角样式
        /// </summary>
        private RoundStyle? buffRadiusStyle = null;
        #endregion

        #region 构造函数 public SkinProgressBar()

        /// <summary>
        /// 构造函数 
        /// </summary>
        public SkinProgressBar()
            : base()
        {
            //初始化双缓冲环境
            this.context = System.Drawing.BufferedGraphicsManager.Current;
            // The buffer is sized one pixel larger than the control, which at construction time is
            // still the default ProgressBar size; OnResize repeats this for every later size.
            context.MaximumBuffer = new Size(this.Width + 1, this.Height + 1);
            // The buffer must exist before the first paint, because DrawSkin reads grafx.Graphics
            // without a null check.
            grafx = context.Allocate(this.CreateGraphics(),
                new Rectangle(Point.Empty, this.Size));
            // Red is the default colour of the caption text drawn in DrawSkin.
            this.ForeColor = Color.Red;
            InitializeStyles();
        }

        /// <summary>
        /// 初始样式同时设置双缓冲和调整大小重绘 
        /// </summary>
        void InitializeStyles()
        {
            //使用用户定义方式设置控件的样式
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            // Standard WinForms double buffering is turned on here as well, although the paint
            // message is handled in WndProc through the control's own BufferedGraphics.
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.ResizeRedraw, true);
            // This style has to be set before the BackColor line below, because WinForms rejects a
            // transparent BackColor on controls that do not support it.
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            this.BackColor = Color.Transparent;
            //更新控件的内部设置
            UpdateStyles();
        }

        #endregion

        #region 属性 变量

        /// <summary>
        /// 是否开启:根据所绘图限制控件范围
        /// </summary>
        [Category("Skin"), DefaultValue(typeof(bool), "false"), Description("是否开启:根据所绘图限制控件范围")]
        public bool Create
        {
            // Setting this only invalidates the control. The region is rebuilt from the background
            // image on the next paint, and only when Back is set.
            get { return IsCreate; }
            set
            {
                if (IsCreate != value)
                {
                    IsCreate = value;
                    this.Invalidate();
                }
            }
        }
        /// <summary>
        /// 滚动条是否启用颜色渐变
        /// </summary>
        [Category("Bar"), DefaultValue(typeof(bool), "true"), Description("滚动条是否启用颜色渐变")]
        public bool BarGlass
        {
            get
            {
                return _BarGlass;
            }
            set
            {
                if (_BarGlass != value)
                {
                    _BarGlass = value;
                    this.Invalidate();
                }
            }
        }
        /// <summary>
        /// 控件是否启用颜色渐变
        /// </summary>
        [Category("Skin"), DefaultValue(typeof(bool), "true"), Description("控件是否启用颜色渐变")]
        public bool Glass
        {
            get { return _glass; }
            set
            {
                if (_glass != value)
                {
                    _glass = value;
                    this.Invalidate();
                }
            }
        }
        /// <summary>
        /// 进度条的图像绘制模式
        /// </summary>
        [Category("Bar"), DefaultValue(typeof(BackStyle), "0"), Description("进度条的图像绘制模式")]
        public BackStyle BarBackStyle
        {
            get
            {
                return _BackStyle;
            }
            set
            {
                if (_BackStyle != value)
                {
                    _BackStyle = value;
                    this.Invalidate();
                }
            }
        }
        /// <summary>
        /// 自减宽高。
        /// </summary>
        [Category("Bar"), DefaultValue(typeof(Size), "1,1"), Description("自减宽高。")]
        public Size BarMinusSize
        {
            get
            {
                return _BarMinusSize;
            }
            set
            {
                if (_BarMinusSize != value)
                {
                    _BarMinusSize = value;
                    this.Invalidate();
                }
            }
        }
        /// <summary>
        /// 进度条文本格式
        /// </summary>
        [Category("Skin"), DefaultValue(typeof(TxtFormat), "1"), Description("进度条文本格式")]
        public TxtFormat TextFormat
        {
            get
            {
                return _TextFormat;
            }
            set
            {
                if (_TextFormat != value)
                {
                    _TextFormat = value;
                    this.Invalidate();
                }
            }
        }
        /// <summary>
        /// 控件圆角大小
        /// </summary>
        [Category("Skin"), DefaultValue(typeof(int), "2"), Description("控件圆角大小")]
        public int Radius
        {
            get { return circular; }
            set
            {
                if (circular != value)
                {
                    // Values below 1 are stored as 1. For example, setting 0 makes the corner size
                    // 1.
                    circular = value < 1 ? 1 : value;
                    // The region is rebuilt right away, because SetRegion sees the changed radius
                    // as different from its cached buffThickness.
                    SetRegion();
                    this.Invalidate();
                }
            }
        }
        /// <summary>
        /// 控件圆角样式
        /// </summary>
        [Category("Skin"), DefaultValue(typeof(RoundStyle), "1"), Description("控件圆角样式")]
        public RoundStyle RadiusStyle
        {
            get { return _radiusStyle; }
            set
            {
                if (_radiusStyle != value)
                {
                    _radiusStyle = value;
                    // The new style no longer matches the cached buffRadiusStyle, so the region is
                    // recreated.
                    SetRegion();
                    this.Invalidate();
                }
            }
        }
        /// <summary>
        /// 进度条圆角大小
        /// </summary>
        [Category("Bar"), DefaultValue(typeof(int), "2"), Description("进度条圆角大小")]
        public int BarRadius
        {
            get { return _BarRadius; }
            set
            {
                if (_BarRadius != value)
                {
                    // The bar's corner size is also kept at 1 or more. It only affects painting,
                    // so no region is rebuilt.
                    _BarRadius = value < 1 ? 1 : value;
                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// 进度条圆角样式
        /// </summary>
        [Category("Bar"), DefaultValue(typeof(RoundStyle), "1"), Description("进度条圆角样式")]
        public RoundStyle BarRadiusStyle
        {
            get { return _BarRadiusStyle; }
            set
            {
                if (_BarRadiusStyle != value)
                {
                    _BarRadiusStyle = value;
                    this.Invalidate();
                }
            }
        }
        /// <summary>
        /// 控件背景图片
        /// </summary>
        [Category("Skin"), Description("控件背景图片")]
        public Image Back
        {
            get { return _back; }
            set
            {
                if (_back != value)
                {
                    _back = value;
                    this.Invalidate();
                }
            }
        }
        /// <summary>
        /// 进度条图片
        /// </summary>
        [Category("Bar"), Description("进度条图片")]
        public Image BarBack
        {
            get { return _BarBack; }
            set
            {
                if (_BarBack != value)
                {
                    _BarBack = value;
                    this.Invalidate();
                }
            }
        }
        /// <summary>
        /// 进度百分比格式
        /// </summary>
        [Category("Skin"), DefaultValue("{0:0.0%}"), Description("进度百分比格式")]
        public string FormatString
        {
            get { return _formatString; }
            set
            {
                if (_formatString != value)
                {
                    _formatString = value;
                    this.Invalidate();
                }
            }
        }



        /// <summary>
        /// 控件背景色，轨背景
        /// </summary>
        [Category("Skin"), DefaultValue(typeof(Color), "185, 185, 185")]
        public Color TrackBack
        {
            get { return _TrackBack; }
            set
            {
                if (_TrackBack != value)
                {
                    _TrackBack = value;
                    this.Invalidate();
                }
            }
        }
        /// <summary>
        /// 进度条颜色
        /// </summary>
        [Category("Bar"), DefaultValue(typeof(Color), "15, 181, 43")]
        public Color TrackFore
        {
            get { return _TrackFore; }
            set
            {
                if (_TrackFore != value)
                {
                    _TrackFore = value;
                    this.Invalidate();
                }
            }
        }
        /// <summary>
        /// 控件边框设置
        /// </summary>
        [Category("Skin"), DefaultValue(typeof(Color), "158, 158, 158")]
        public Color Border
        {
            get { return _Border; }
            set
            {
                if (_Border != value)
                {
                    _Border = value;
                    this.Invalidate();
                }
            }
        }
        /// <summary>
        /// 控件内边框设置
        /// </summary>
        [Category("Skin"), DefaultValue(typeof(Color), "200, 250, 250, 250")]
        public Color InnerBorder
        {
            get { return _InnerBorder; }
            set
            {
                if (_InnerBorder != value)
                {
                    _InnerBorder = value;
                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// 重写了Style属性，滚动样式时启动移动定时器
        /// </summary>
        new public ProgressBarStyle Style
        {
            get
            {
                return base.Style;
            }
            set
            {
                // Because this property hides the base one with new, only assignments made through
                // a SkinProgressBar reference start or stop the timer. Setting Style through a
                // ProgressBar reference skips this logic.
                if (base.Style != value)
                {
                    base.Style = value;
                    if (value == ProgressBarStyle.Marquee)
                    {
                        // Any earlier timer is disposed first so that two timers never drive
                        // MoveFun at once.
                        if (timer != null)
                        {
                            timer.Dispose();
                        }
                        timer = new System.Windows.Forms.Timer();
                        // The timer ticks every 10 ms, and each tick advances the marquee block by
                        // the step computed in MoveFun.
                        timer.Interval = 10;
                        timer.Tick += new EventHandler(MoveFun);
                        // In the designer the timer is created but never started, and DrawSkin
                        // also treats design mode as non-marquee.
                        if (DesignMode == false)
                        {
                            timer.Start();
                        }
                    }
                    else
                    {
                        if (timer != null)
                        {
                            // Setting the field to null marks the timer as gone for the Dispose
                            // override and for later style changes.
                            timer.Dispose();
                            timer = null;
                        }
                    }

                }
            }
        }
        /// <summary>
        /// 控件字体
        /// </summary>
        [Browsable(true)]
        public override Font Font
        {
            // The Browsable(true) attribute exposes Font in the property grid. It is the font
            // DrawSkin uses for the caption.
            get
            {
                return base.Font;
            }
            set
            {
                base.Font = value;
            }
        }

        #endregion

        #region 事件

        /// <summary>
        /// 在控件可以创建时发生
        /// </summary>
        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            // The initial region is built once the handle exists. Before that point, OnResize is
            // the only other caller.
            this.SetRegion();
        }


        /// <summary>
        /// 在大小改变时同时创建控件范围
        /// </summary>
        /// <param name="e"></param>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // The region is rebuilt because its cached rectangle no longer matches the new size.
            SetRegion();
            // The buffer is reallocated for the new size. DrawSkin clears and renders the whole
            // control, so a buffer from the old size would clip or leave stale pixels.
            context.MaximumBuffer = new Size(this.Width + 1, this.Height + 1);
            if (grafx != null)
                grafx.Dispose();
            grafx = null;
            grafx = context.Allocate(this.CreateGraphics(),
                new Rectangle(Point.Empty, this.Size));
        }

        /// <summary>
        /// 重写窗口处理函数
        /// </summary>
        /// <param name="m"></param>
        protected override void WndProc(ref Message m)
        {
            int Msg = m.Msg;
            if (Msg == 0x000F)
            {
                #region 重绘

                // This guard stops re-entry: a paint message that arrives while DrawSkin is still
                // running goes to the default handler instead of drawing again.
                if (IsControlDraw == true)
                {
                    base.WndProc(ref m);
                    return;
                }
                IsControlDraw = true;

                PAINTSTRUCT structPaintStruct = new PAINTSTRUCT();
                // BeginPaint is called to pair with EndPaint below. Drawing itself goes through a
                // DC obtained inside DrawSkin, not through this paint structure.
                CCWin.Win32.NativeMethods.BeginPaint(m.HWnd, ref structPaintStruct);
                try
                {
                    // Exceptions from drawing are swallowed so that ValidateRect and EndPaint
                    // still run. Otherwise the update region would stay invalid and the paint
                    // message would repeat.
                    DrawSkin(m.HWnd);
                }
                catch
                {
                }
                // The painted area is marked valid so Windows stops sending paint messages for it.
                CCWin.Win32.NativeMethods.ValidateRect(m.HWnd, ref structPaintStruct.rcPaint);
                CCWin.Win32.NativeMethods.EndPaint(m.HWnd, ref structPaintStruct);

                // The guard is cleared only after EndPaint, so the next paint message is drawn
                // normally.
                IsControlDraw = false;
                m.Result = CCWin.Win32.Result.TRUE;
                #endregion
            }
            else
            {
                // Every message other than paint keeps the stock ProgressBar handling.
                base.WndProc(ref m);
            }
        }

        /// <summary>
        /// 清除资源 
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Only the timer and the buffer are disposed here. The context comes from
            // BufferedGraphicsManager.Current and is shared, so the reference is simply dropped.
            base.Dispose(disposing);
            if (disposing == true)
            {
                if (timer != null)
                {
                    timer.Dispose();
                    timer = null;
                }
                if (grafx != null)
                {
                    grafx.Dispose();
                    grafx = null;
                }
                context = null;
            }
        }

        #endregion

        #region 绘图函数 void DrawSkin(IntPtr A)

        /// <param name="A">窗口句柄</param>
        void DrawSkin(IntPtr A)
        {
            //这几句做缓冲
            Graphics gs = grafx.Graphics;
            // The whole buffer is cleared to transparent on every paint, so nothing from the
            // previous frame survives.
            gs.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
            gs.Clear(Color.Transparent);
            Rectangle Bar = new Rectangle(Point.Empty, this.Size);
            // Design mode counts as non-marquee here, so the designer shows the value-based bar
            // and caption instead of the moving block.
            bool glassFlag = Style != System.Windows.Forms.ProgressBarStyle.Marquee || DesignMode;
            // The two values only select different gradient parameters for marquee and non-marquee
            // painting.
            float Deg = glassFlag ? 0.3f : 0.45f;
            SmoothingModeGraphics sg = new SmoothingModeGraphics(gs);

            #region 绘制背景
            if (Back != null)
            {
                // A scaled copy of the background image is made only so SetRegion can shape the
                // window from it while Create is on. The copy is disposed once the using block
                // ends, and a new one is made on each paint.
                using (Bitmap Back_Pic = new Bitmap(Back, this.Size))
                {
                    if (Create)
                    {
                        SetRegion(Back_Pic);
                    }
                }
                // The background image is stretched over the whole control rectangle. Without an
                // image, the gradient track below is painted instead.
                gs.DrawImage(Back, Bar);
            }
            else
            {
                SkinPainter.PaintGlassGradient(gs, Bar, TrackBack, Border, InnerBorder,
                    RadiusStyle, Radius, Deg, true, Glass,
                    System.Drawing.Drawing2D.LinearGradientMode.Vertical);
            }
            #endregion

            Rectangle BarRect = Bar;
            // Inflate with negative values shrinks the bar rectangle on every side. For example, a
            // 200 by 20 control with BarMinusSize 1,1 gives a 198 by 18 rectangle at (1,1).
            BarRect.Inflate(-this.BarMinusSize.Width, -this.BarMinusSize.Height);
            if (glassFlag)
            {
                #region 绘制进度
                // The fill width is (Value - Minimum) divided by (Maximum - Minimum), times the inner width.
                // For example, Value 50, range 0..100 and an inner width of 198 gives 99 pixels.
                BarRect.Width = (int)((double)(this.Value - this.Minimum) / (double)(this.Maximum - this.Minimum) * BarRect.Width);
                if (BarBack == null)
                {
                    // One pixel is removed from the height only for the gradient-painted bar. The
                    // image-based branches use the full inset height.
                    BarRect.Height -= 1;
                    SkinPainter.PaintGlassGradient(gs, BarRect, TrackFore, Border, InnerBorder,
                        BarRadiusStyle, BarRadius, Deg, false, BarGlass,
                        System.Drawing.Drawing2D.LinearGradientMode.Vertical);
                }
                else if (BarBackStyle == BackStyle.Tile)
                {
                    // A texture brush tiles from the graphics origin, so the pattern stays aligned
                    // to the control's top-left corner while the filled width changes.
                    using (TextureBrush brush = new TextureBrush(BarBack))
                    {
                        brush.WrapMode = System.Drawing.Drawing2D.WrapMode.Tile;
                        gs.FillRectangle(brush, BarRect);
                    }
                }
                else
                {
                    // The image is scaled to the whole control and then cropped to the filled
                    // rectangle. As the value grows, more of the same picture is revealed rather
                    // than the picture being squeezed to the fill width.
                    using (Bitmap BarPic = new Bitmap(BarBack, this.Size))
                    {
                        gs.DrawImageUnscaledAndClipped(BarPic, BarRect);
                    }
                }
                #endregion

                #region 绘制文本 这弄进度百分比 在这里改输出说明哦
                // Both caption modes are centred on the full control rectangle, not on the filled
                // part. The None mode, or Percentage with an empty format string, draws no text.
                if (!string.IsNullOrEmpty(this._formatString) && TextFormat == TxtFormat.Percentage)
                    TextRenderer.DrawText(gs, string.Format(this._formatString, (double)(this.Value - this.Minimum) / ((double)(this.Maximum - this.Minimum))),
                        this.Font, Bar, this.ForeColor, TextFormatFlags.HorizontalCenter
                        | TextFormatFlags.SingleLine | TextFormatFlags.VerticalCenter
                        | TextFormatFlags.WordEllipsis);
                else if (TextFormat == TxtFormat.Proportion)
                    TextRenderer.DrawText(gs, this.Value +
                        "." + this.Maximum, this.Font, Bar, this.ForeColor, TextFormatFlags.HorizontalCenter
                        | TextFormatFlags.SingleLine | TextFormatFlags.VerticalCenter
                        | TextFormatFlags.WordEllipsis);
                #endregion
            }
            else
            {
                #region 绘制滚动块
                // The graphics state is saved because both clip changes below are limited to the
                // marquee block and must be undone before rendering.
                GraphicsState oldState = gs.Save();
                gs.SetClip(BarRect);
                // The block is a 100-pixel-wide slice that starts at CurrentBarPos. Its clip is
                // the inset rectangle intersected with the slice's ellipse, so it shows as an oval
                // cut off at the track edges.
                BarRect.X = CurrentBarPos;
                BarRect.Width = 100;
                using (GraphicsPath path = new GraphicsPath())
                {
                    path.AddEllipse(BarRect);
                    gs.SetClip(path, CombineMode.Intersect);
                }
                SkinPainter.PaintGlassGradient(gs, BarRect, TrackFore, Border, InnerBorder,
                        RoundStyle.None, 8, Deg, false, BarGlass,
                        System.Drawing.Drawing2D.LinearGradientMode.Vertical);

                // This horizontal brush goes from InnerBorder to transparent. The blend sets the
                // end colour's share to 0, then 1, then 0, so the block's left and right edges get
                // InnerBorder and its centre stays clear.
                using (var brush = new LinearGradientBrush(BarRect, this.InnerBorder, Color.Transparent, 0f))
                {
                    Blend blend = new Blend();
                    blend.Factors = new[] { 0f, 1f, 0f };
                    blend.Positions = new[] { 0.0f, 0.5f, 1.0f };
                    brush.Blend = blend;
                    gs.FillRectangle(brush, BarRect);
                }
                // The clip is restored so the render step and the next frame start without the
                // ellipse clip.
                gs.Restore(oldState);
                #endregion
            }
            sg.Dispose();

            // The buffer is copied straight onto a DC taken from the window handle. ReleaseDC is
            // required to hand that DC back after every GetDC.
            IntPtr DC = CCWin.Win32.NativeMethods.GetDC(A);

            grafx.Render(DC);

            CCWin.Win32.NativeMethods.ReleaseDC(A, DC);
        }
        #endregion

        #region void SetRegion()
        /// <summary>
        /// 快速设置控件范围
        /// </summary>
        /// <param name="Back_Pic">用于生成控件范围的图片</param>
        void SetRegion(Bitmap Back_Pic = null)
        {
            if (Create == true)
            {
                // With Create on, the region is rebuilt only when a different non-null bitmap is
                // passed. Calls without a bitmap, from OnResize and the radius setters, leave the
                // region unchanged.
                if (Back_Pic != buff && Back_Pic != null)
                {
                    // The region is derived from the bitmap's pixels. The value 200 is passed
                    // through unchanged to the helper.
                    SkinTools.CreateControlRegion(this, Back_Pic, 200);
                    buff = Back_Pic;
                }
            }
            else
            {
                Rectangle rect = new Rectangle(Point.Empty, this.Size);
                // On the first call the cached values are null, and an int compared with a null
                // int? is always unequal, so the region is always built once. After that, it is
                // rebuilt only when the size, radius or style changes.
                if (rect != size || Radius != buffThickness || RadiusStyle != buffRadiusStyle)
                {
                    SkinTools.CreateRegion(this, rect, circular, RadiusStyle);
                    size = rect;
                    buffThickness = Radius;
                    buffRadiusStyle = RadiusStyle;
                }
            }
        }
        #endregion

        #region void MoveFun(object sender, EventArgs e)
        /// <summary>
        /// 重绘事件  用于渲染进度条
        /// </summary>
        /// <param name="sender">计时器</param>
        /// <param name="e">System.EventArgs</param>
        void MoveFun(object sender, EventArgs e)
        {
            // The step per tick is the width divided by MarqueeAnimationSpeed, rounded up. For
            // example, a width of 200 with a speed of 100 moves 2 pixels every 10 ms tick, and a
            // larger speed value gives a slower block.
            this.CurrentBarPos += (int)Math.Ceiling((float)this.Width / (float)this.MarqueeAnimationSpeed);
            // Once the block has passed the right edge it restarts at -100, its own width, so it
            // re-enters from fully outside the left edge. With a step of 2, starting from -100, it
            // passes 200 after 151 ticks.
            if (CurrentBarPos > this.Width)
                CurrentBarPos = -100;
            // Invalidating the control leads to a paint message, which DrawSkin handles with the
            // new position.
            Invalidate();
        }
        #endregion

        /// <summary>
        /// 文本显示方式
        /// </summary>
        public enum TxtFormat
        {
            /// <summary>
            /// 空
            /// </summary>
            None = 0,
            /// <summary>
            /// 显示百分比
            /// </summary>
            Percentage = 1,
            /// <summary>
            /// 显示当前，总数
            /// </summary>
            Proportion = 2
        }
    }
}

/*
 * Shows one frame at a time from a strip image and can animate through the frames, which lie side
 * by side or, when YAxis is set, stacked. Two WinForms timers drive playback. bsAnimator waits
 * StartTime milliseconds and then starts tbAnimator. tbAnimator advances numTI every FrameRate
 * milliseconds; after the last frame it wraps to the first, stops itself and restarts bsAnimator
 * if AnimatorStart is still on. OnPaint cuts the frame chosen by numTI out of Image and draws it
 * at the control's top-left, either at frame size or scaled to the control.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace CCWin.SkinControl
{
    /// <summary>
    /// 帧动画控件。
    /// </summary>
    public class SkinAnimatorImg : Panel
    {
        /// <summary>
        /// 初始化SkinAnimatorImg的新实例。
        /// </summary>
        public SkinAnimatorImg()
        {
            // InitializeComponent has to run first because it creates both timers, which
            // FrameRate, StartTime and AnimatorStart read and write.
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// 初始化控件的默认值。
        /// </summary>
        public void Init()
        {
            //初始化双缓冲
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            // Double buffering with all painting done in OnPaint limits flicker as frames change,
            // and ResizeRedraw repaints on resize, which Stretch needs because it scales to the
            // control size.
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            this.UpdateStyles();
        }

        private bool m_Stretch = false;
        /// <summary>
        /// 是否将帧图像拉伸绘制。
        /// </summary>
        [Category("Skin")]
        [Description("是否将帧图像拉伸绘制。")]
        [DefaultValue(false)]
        public bool Stretch
        {
            get { return m_Stretch; }
            set { m_Stretch = value; Invalidate(); }
        }

        /// <summary>
        /// Zero-based index of the frame to show; OneFrame exposes it one-based.
        /// </summary>
        int numTI=0;
        /// <summary>
        /// 当前帧。
        /// </summary>
        [Category("Skin")]
        [Description("当前帧。")]
        [DefaultValue(true)]
        public int OneFrame
        {
            get { return numTI+1; }
            set {
                // Clamps the one-based value into 0..FrameNumber-1: with FrameNumber 4, a value of
                // 6 gives 3, a value of 0 gives 0, and a value of 2 gives 1.
                numTI = value > FrameNumber ? FrameNumber - 1 : value < 1 ? 0 : value-1;
                // Makes OnPaint use numTI, so the chosen frame shows even before any timer tick.
                m_endAnimator = true;
                Invalidate();
            }
        }

        /// <summary>
        /// 是否开启动画效果。
        /// </summary>
        [Category("Skin")]
        [Description("是否开启动画效果。")]
        [DefaultValue(typeof(bool), "true")]
        public bool AnimatorStart
        {
            get { return m_startAnimator; }
            set { 
                // Turning this on only re-arms the pause timer; turning it off also halts frame
                // stepping and returns to the first frame.
                bsAnimator.Enabled = m_startAnimator = value;
                if (!value)
                {
                    tbAnimator.Enabled = false;
                    numTI = 0;
                    Invalidate();
                }
            }
        }

        private int numForameNumber = 4;
        /// <summary>
        /// 帧数。
        /// </summary>
        [Category("Skin")]
        [Description("帧数。")]
        [DefaultValue(typeof(int), "4")]
        public int FrameNumber
        {
            get { return numForameNumber; }
            // Kept at 1 or more because OnPaint divides the image size by it.
            set { numForameNumber = value < 1 ? 1 : value ; Invalidate(); }
        }

        private bool m_YAxis = false;
        /// <summary>
        /// 是否为Y轴切割。
        /// </summary>
        [Category("Skin")]
        [Description("是否为Y轴切割。")]
        [DefaultValue(typeof(bool), "false")]
        public bool YAxis
        {
            get { return m_YAxis; }
            set { m_YAxis = value; Invalidate(); }
        }

        /// <summary>
        /// 帧速率(毫秒)。
        /// </summary>
        [Category("Skin")]
        [Description("帧速率(毫秒)。")]
        [DefaultValue(typeof(Int32), "100")]
        public int FrameRate
        {
            // A WinForms timer rejects an interval below 1, so this setter throws for zero or
            // negative values.
            get { return tbAnimator.Interval; }
            set { tbAnimator.Interval = value; }
        }

        /// <summary>
        /// 动画结束后再执行的时间(毫秒)。
        /// </summary>
        [Category("Skin")]
        [Description("动画结束后再执行的时间(毫秒)。")]
        [DefaultValue(typeof(Int32), "100")]
        public int StartTime
        {
            get { return bsAnimator.Interval; }
            set { bsAnimator.Interval = value; }
        }

        /// <summary>
        /// 多帧图像。
        /// </summary>
        [Category("Skin")]
        [Description("多帧图像。")]
        public Image Image { get { return m_image; } set { m_image = value; Invalidate(); } }

        Image m_image;
        bool m_endAnimator = false;
        /// <summary>
        /// Starts true to match bsAnimator being enabled in InitializeComponent.
        /// </summary>
        bool m_startAnimator = true;
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            if (Image == null)
                return;

            Bitmap srcImg = (Bitmap)Image;
            //单帧的宽、高
            int width = YAxis ? srcImg.Width : srcImg.Width / FrameNumber;
            int height = YAxis ? srcImg.Height / FrameNumber : srcImg.Height;

            //取出单帧，放到小画布再画到控件
            using (Bitmap oneFBitmap = new Bitmap(Stretch ? Math.Max(1, Width) : width, Stretch ? Math.Max(1, Height) : height))
            {

            // Until the first frame timer tick or a set OneFrame sets m_endAnimator, the first frame
            // is drawn, and it is never cleared afterwards.
            int frameIndex = m_endAnimator ? numTI : 0;
            int X, Y;
            if (YAxis)
            {
                 X = 0;
                 Y = frameIndex * height;
            }
            else
            {
                 // Continuing the example, numTI 2 reads source pixels starting at X 200.
                 X = frameIndex * width;
                 Y = 0;
            }
            int soureceX = X;
            int soureceY = Y;
            int soureceRectangleW = width;
            int soureceRectangleH = height;

            int eX, eY, eW, eH;
            if (Stretch)
            {
                eX = 0;
                eY = 0;
                //拉伸的宽
                eW = Width;
                //拉伸的高
                eH = Height;
            }
            else
            {
                eX = 0;
                eY = 0;
                eW = width;
                eH = height;
            }

            //取图
            using (Graphics ig = Graphics.FromImage(oneFBitmap))
            {
                ig.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.High;
                ig.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                ig.Clear(Color.Transparent);

                // Copies the source frame rectangle into the destination rectangle, scaling it
                // with high-quality interpolation when Stretch makes the two sizes differ.
                ig.DrawImage(srcImg, new Rectangle(eX, eY, eW, eH), new Rectangle(soureceX, soureceY, soureceRectangleW, soureceRectangleH), GraphicsUnit.Pixel);

                //画图
                g.DrawImage(oneFBitmap, 0, 0);
            }
            }
        }

        #region 动画相关

        private void bsAnimator_Tick(object sender, EventArgs e)
        {
            // The pause is over, so frame stepping begins; bsAnimator keeps running until the
            // first frame tick stops it.
            tbAnimator.Start();
        }

        private void tbAnimator_Tick(object sender, EventArgs e)
        {
            // Stops the pause timer so it cannot restart stepping in the middle of a cycle.
            bsAnimator.Stop();
            m_endAnimator = true;
            numTI++;
            // After the last frame, wraps to the first and stops stepping; the pause timer
            // restarts only if animation is still on, which leaves a StartTime gap between cycles.
            if (numTI == FrameNumber)
            {
                numTI = 0;
                tbAnimator.Stop();
                if (AnimatorStart)
                    bsAnimator.Start();
            }
            Invalidate();
        }
        #endregion
        protected override void Dispose(bool disposing)
        {

            // Both timers were created inside components, so disposing it also disposes them and
            // ends their ticks.
            if (disposing && (components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Timer tbAnimator;
        private System.Windows.Forms.Timer bsAnimator;

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tbAnimator = new System.Windows.Forms.Timer(this.components);
            this.bsAnimator = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // tbAnimator
            // 
            this.tbAnimator.Tick += new EventHandler(tbAnimator_Tick);
            // 
            // bsAnimator
            // 
            this.bsAnimator.Enabled = true;
            this.bsAnimator.Tick += new EventHandler(bsAnimator_Tick);
            this.ResumeLayout(false);
        }



        #endregion

    }
}

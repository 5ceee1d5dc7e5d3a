using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CCWin.SkinClass;

namespace CCWin.SkinControl
{
    /// <summary>
    /// 皮肤面板：按鼠标状态绘制背景图片，可按九宫切割拉伸
    /// </summary>
    [ToolboxBitmap(typeof(Panel))]
    public class SkinPanel : Panel
    {
        #region Field
        private ControlState controlState = ControlState.Normal;
        private Image normlBack;
        private Image mouseBack;
        private Image downBack;
        private Rectangle backRectangle = new Rectangle(10, 10, 10, 10);
        private bool palace;
        #endregion

        public SkinPanel()
        {
            //双缓冲、自绘、支持透明背景、重绘时调整大小
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor | ControlStyles.ResizeRedraw, true);
            this.UpdateStyles();
        }

        #region Property
        [Category("Skin")]
        [Description("控件当前状态")]
        public ControlState ControlState
        {
            get { return controlState; }
            set { controlState = value; this.Invalidate(); }
        }

        [Category("MouseNorml")]
        [Description("常态时的背景图片")]
        public Image NormlBack
        {
            get { return normlBack; }
            set { normlBack = value; this.Invalidate(); }
        }

        [Category("MouseEnter")]
        [Description("悬停时的背景图片")]
        public Image MouseBack
        {
            get { return mouseBack; }
            set { mouseBack = value; this.Invalidate(); }
        }

        [Category("MouseDown")]
        [Description("按下时的背景图片")]
        public Image DownBack
        {
            get { return downBack; }
            set { downBack = value; this.Invalidate(); }
        }

        [Category("Skin")]
        [Description("九宫绘制时四边不拉伸的宽度(X左、Y上、Width右、Height下)")]
        public Rectangle BackRectangle
        {
            get { return backRectangle; }
            set { backRectangle = value; this.Invalidate(); }
        }

        [Category("Skin")]
        [Description("是否按九宫切割绘制背景图片")]
        public bool Palace
        {
            get { return palace; }
            set { palace = value; this.Invalidate(); }
        }
        #endregion

        #region Override
        protected override void OnMouseEnter(System.EventArgs e)
        {
            base.OnMouseEnter(e);
            this.ControlState = ControlState.Hover;
        }

        protected override void OnMouseLeave(System.EventArgs e)
        {
            base.OnMouseLeave(e);
            this.ControlState = ControlState.Normal;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button == MouseButtons.Left)
            {
                this.ControlState = ControlState.Pressed;
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (e.Button == MouseButtons.Left)
            {
                this.ControlState = this.ClientRectangle.Contains(e.Location) ? ControlState.Hover : ControlState.Normal;
            }
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
            // The state's image, falling back to the normal one.
            Image image = normlBack;
            if (controlState == ControlState.Pressed && downBack != null)
                image = downBack;
            else if (controlState == ControlState.Hover && mouseBack != null)
                image = mouseBack;
            if (image == null)
                return;
            if (palace)
                ImageDrawRect.DrawRect(e.Graphics, (Bitmap)image, this.ClientRectangle, Rectangle.FromLTRB(backRectangle.X, backRectangle.Y, backRectangle.Width, backRectangle.Height), 1, 1);
            else
                e.Graphics.DrawImage(image, this.ClientRectangle);
        }
        #endregion
    }
}

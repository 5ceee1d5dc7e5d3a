/*
 * Builds a flat Metro-style form skin: the constructor configures the inherited caption,
 * control-box sizes and bitmaps, colours and padding, and SkinPaint draws a light inner panel
 * framed by a thin border before handing off to the base painting. Changing either panel colour
 * invalidates the form, so SkinPaint runs again with the new value.
 */
#region using namespace
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Drawing2D;
#endregion

namespace CCWin
{
    public class Skin_Metro : CCWin.TalteNiaMain
    {
        #region 属性

        /// <summary>
        /// Alpha 100 makes this white border semi-transparent, so the form colour behind it shows
        /// through.
        /// </summary>
        private Color _InternalBorderColor = Color.FromArgb(100, 255, 255, 255);//内部边框颜色
        private Color _InternalBackColor = Color.FromArgb(240, 240, 240);//内部背景
        private IContainer components;

        [DefaultValue(typeof(Color), "100, 255, 255, 255")]
        [Category("Metro")]
        [Description("内部边框颜色")]
        public Color InternalBorderColor
        {
            get
            {
                return this._InternalBorderColor;
            }
            set
            {
                // Repaint only when the colour actually changes, avoiding needless invalidation.
                if (this._InternalBorderColor != value)
                {
                    this._InternalBorderColor = value;

                    this.Invalidate();
                }
            }
        }
        [Category("Metro")]
        [DefaultValue(typeof(Color), "240, 240, 240")]
        [Description("内部背景颜色")]
        public Color InternalBackColor
        {
            get
            {
                return this._InternalBackColor;
            }
            set
            {
                if (this._InternalBackColor != value)
                {
                    this._InternalBackColor = value;
                    this.Invalidate();
                }
            }
        }
        #endregion

        #region Methods
        //Construct
        public Skin_Metro()
        {
            // Skin defaults are applied here, so designer values set afterwards override them.
            this.InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new SizeF(6f, 12f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(139, 143, 194);
            this.CaptionFont = new System.Drawing.Font(Resources2.ResourceLookup.GetString(438), 11.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.CaptionHeight = 26;
            this.ClientSize = new Size(292, 263);
            this.CloseBoxSize = new Size(45, 20);
            this.CloseDownBack = global::CCWin.Properties.Resources.LoadBitmap17250();
            this.CloseMouseBack = global::CCWin.Properties.Resources.LoadBitmap17280();
            this.CloseNormlBack = global::CCWin.Properties.Resources.LoadBitmap17312();
            this.ControlBoxOffset = new Point(6, 1);
            this.ControlBoxSpace = 1;
            this.EffectCaption = CCWin.TitleType.Title;
            this.ICoOffset = new System.Drawing.Point(3, 0);
            this.MaxDownBack = global::CCWin.Properties.Resources.LoadBitmap18938();
            this.MaxMouseBack = global::CCWin.Properties.Resources.LoadBitmap18964();
            this.MaxNormlBack = global::CCWin.Properties.Resources.LoadBitmap18992();
            this.MaxSize = new Size(25, 20);
            this.MiniDownBack = global::CCWin.Properties.Resources.LoadBitmap19036();
            this.MiniMouseBack = global::CCWin.Properties.Resources.LoadBitmap19064();
            this.MiniNormlBack = global::CCWin.Properties.Resources.LoadBitmap19094();
            this.MiniSize = new Size(26, 20);
            this.Name = Resources2.ResourceLookup.GetString(3534);
            this.Padding = new System.Windows.Forms.Padding(4, 0, 4, 4);
            this.RestoreDownBack = global::CCWin.Properties.Resources.LoadBitmap19684();
            this.RestoreMouseBack = global::CCWin.Properties.Resources.LoadBitmap19718();
            this.RestoreNormlBack = global::CCWin.Properties.Resources.LoadRestoreNormalBitmap();
            this.RoundStyle = CCWin.SkinClass.RoundStyle.None;
            this.ShadowColor = Color.FromArgb(139, 143, 194);
            this.ShadowWidth = 2;
            this.ShowSystemMenu = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.TitleCenter = true;
            this.TitleColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// The components container is released only when disposing is true and it exists; the base
        /// form is disposed in every case.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Colours and MdiBorderStyle are read from this skin instance, while the size and
        /// IsMdiContainer come from the form passed in as f.
        /// </summary>
        public override void SkinPaint(Graphics g, TalteNiaMain f)
        {
            g.SmoothingMode = SmoothingMode.Default;
            // Pen and brush are created on every paint call.
            Pen p = new Pen(InternalBorderColor, 1);
            // MDI containers with a visible MDI border skip the inner fill so the client area is
            // not painted over.
            if (!f.IsMdiContainer || this.MdiBorderStyle == BorderStyle.None)
            {
                Brush b = new SolidBrush(this.InternalBackColor);
                // The border is drawn one pixel outside the fill on each side, so the 1px pen
                // frames the filled area exactly; e.g. a 300x200 form fills 284x162 at (8,30) and
                // outlines 285x163 from (7,29).
                g.DrawRectangle(p, 7, 29, f.Width - 16 + 1, f.Height - 30 - 8 + 1);
                // The fill leaves 8 pixels at the left, right and bottom edges and starts 30
                // pixels down, below the 26-pixel caption.
                g.FillRectangle(b, 8, 30, f.Width - 16, f.Height - 30 - 8);
            }
            // Base painting runs after the panel, so anything it draws lands on top of the fill.
            base.SkinPaint(g, f);
        }

        #endregion
    }
}

using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace CCWin.SkinControl
{
    /// <summary>
    /// 皮肤标签：文字可带描边、浮雕、印版或发光的艺术效果
    /// </summary>
    [ToolboxBitmap(typeof(Label))]
    public class SkinLabel : Label
    {
        private ArtTextStyle artTextStyle = ArtTextStyle.Border;

        public SkinLabel()
        {
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.SupportsTransparentBackColor | ControlStyles.ResizeRedraw, true);
            base.BackColor = Color.Transparent;
        }

        [Category("Skin")]
        [DefaultValue(ArtTextStyle.Border)]
        [Description("文字的艺术效果")]
        public ArtTextStyle ArtTextStyle
        {
            get { return artTextStyle; }
            set { artTextStyle = value; this.Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (artTextStyle == ArtTextStyle.None || this.Text.Length == 0)
            {
                base.OnPaint(e);
                return;
            }
            // ContentAlignment keeps one bit per cell: 0x111 left, 0x444 right, 0x00F top, 0xF00 bottom.
            int align = (int)this.TextAlign;
            TextFormatFlags flags = TextFormatFlags.SingleLine
                | ((align & 0x111) != 0 ? TextFormatFlags.Left : (align & 0x444) != 0 ? TextFormatFlags.Right : TextFormatFlags.HorizontalCenter)
                | ((align & 0x00F) != 0 ? TextFormatFlags.Top : (align & 0xF00) != 0 ? TextFormatFlags.Bottom : TextFormatFlags.VerticalCenter);
            Rectangle rect = this.ClientRectangle;
            if (artTextStyle == ArtTextStyle.Anamorphosis)
            {
                // The glow image is the text padded by its glow width on each side.
                using (Image image = SkinTools.ImageLightEffect(this.Text, this.Font, this.ForeColor, Color.White, 4))
                {
                    Size size = TextRenderer.MeasureText(this.Text, this.Font);
                    Rectangle text = new Rectangle(rect.X, rect.Y, size.Width, size.Height);
                    text.Offset((flags & TextFormatFlags.Right) != 0 ? rect.Width - size.Width : (flags & TextFormatFlags.HorizontalCenter) != 0 ? (rect.Width - size.Width) / 2 : 0,
                        (flags & TextFormatFlags.Bottom) != 0 ? rect.Height - size.Height : (flags & TextFormatFlags.VerticalCenter) != 0 ? (rect.Height - size.Height) / 2 : 0);
                    e.Graphics.DrawImage(image, text.X - 4, text.Y - 4);
                }
                return;
            }
            // Border: white copies all round; Relievo: a white copy below right; Forme: a white copy above left.
            Point[] offsets = artTextStyle == ArtTextStyle.Border ? new Point[] { new Point(-1, 0), new Point(1, 0), new Point(0, -1), new Point(0, 1) }
                : new Point[] { artTextStyle == ArtTextStyle.Relievo ? new Point(1, 1) : new Point(-1, -1) };
            foreach (Point offset in offsets)
            {
                Rectangle r = rect;
                r.Offset(offset);
                TextRenderer.DrawText(e.Graphics, this.Text, this.Font, r, Color.White, flags);
            }
            TextRenderer.DrawText(e.Graphics, this.Text, this.Font, rect, this.ForeColor, flags);
        }
    }
}

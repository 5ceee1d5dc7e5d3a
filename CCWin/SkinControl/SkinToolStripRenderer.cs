using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using CCWin.SkinClass;

namespace CCWin.SkinControl
{
    /// <summary>
    /// SkinToolStrip 和 SkinContextMenuStrip 的绘制：Base* 是工具栏上的项，Item* 是下拉菜单里的项，
    /// Title* 是下拉菜单展开时它的所属项。
    /// </summary>
    public class SkinToolStripRenderer : ToolStripRenderer
    {
        #region 颜色与样式
        public Color Base = Color.FromArgb(105, 200, 254);
        public Color Back = Color.White;
        public int BackRadius = 4;
        public RoundStyle RadiusStyle = RoundStyle.All;
        public Rectangle BackRectangle = new Rectangle(10, 10, 10, 10);
        public Color Arrow = Color.Black;
        public Color DropDownImageSeparator = Color.FromArgb(197, 197, 197);
        public bool SkinAllColor = true;
        public Color Fore = Color.Black;
        public Color HoverFore = Color.White;
        public Color ItemHover = Color.FromArgb(88, 172, 218);
        public Color ItemPressed = Color.FromArgb(70, 165, 218);
        public Color ItemBorder = Color.FromArgb(60, 148, 212);
        public bool ItemBorderShow = true;
        public bool ItemAnamorphosis = true;
        public int ItemRadius = 4;
        public RoundStyle ItemRadiusStyle = RoundStyle.All;
        public Color ItemSplitter = Color.FromArgb(197, 197, 197);
        public Color TitleColor = Color.FromArgb(209, 228, 236);
        public bool TitleAnamorphosis = true;
        public int TitleRadius = 4;
        public RoundStyle TitleRadiusStyle = RoundStyle.Top;
        public Color BaseFore = Color.Black;
        public Color BaseHoverFore = Color.White;
        public bool BaseForeAnamorphosis;
        public int BaseForeAnamorphosisBorder = 4;
        public Color BaseForeAnamorphosisColor = Color.White;
        public Point BaseForeOffset = Point.Empty;
        public Color BaseItemHover = Color.FromArgb(88, 172, 218);
        public Color BaseItemPressed = Color.FromArgb(70, 165, 218);
        public Color BaseItemBorder = Color.FromArgb(60, 148, 212);
        public bool BaseItemBorderShow = true;
        public bool BaseItemAnamorphosis = true;
        public int BaseItemRadius = 4;
        public RoundStyle BaseItemRadiusStyle = RoundStyle.All;
        public Image BaseItemNorml;
        public Image BaseItemMouse;
        public Image BaseItemDown;
        public Color BaseItemSplitter = Color.FromArgb(197, 197, 197);
        #endregion

        protected override void OnRenderToolStripBackground(ToolStripRenderEventArgs e)
        {
            Rectangle rect = new Rectangle(Point.Empty, e.ToolStrip.Size);
            bool dropDown = e.ToolStrip is ToolStripDropDown;
            using (new NewSmoothModeGraphics(e.Graphics, SmoothingMode.AntiAlias))
            using (GraphicsPath path = GraphicsPathHelper.CreatePath(rect, BackRadius, RadiusStyle, false))
            using (Brush brush = new SolidBrush(dropDown ? Back : Base))
            {
                e.Graphics.FillPath(brush, path);
            }
            Image image = e.ToolStrip.BackgroundImage;
            if (!dropDown && image != null)
            {
                ImageDrawRect.DrawRect(e.Graphics, (Bitmap)image, rect, Rectangle.FromLTRB(BackRectangle.X, BackRectangle.Y, BackRectangle.Width, BackRectangle.Height), 1, 1);
            }
        }

        protected override void OnRenderToolStripBorder(ToolStripRenderEventArgs e)
        {
            // A drop-down is framed in the base colour; a tool strip has no frame.
            if (!(e.ToolStrip is ToolStripDropDown))
                return;
            Rectangle rect = new Rectangle(0, 0, e.ToolStrip.Width - 1, e.ToolStrip.Height - 1);
            using (new NewSmoothModeGraphics(e.Graphics, SmoothingMode.AntiAlias))
            using (GraphicsPath path = GraphicsPathHelper.CreatePath(rect, BackRadius, RadiusStyle, false))
            using (Pen pen = new Pen(Base))
            {
                e.Graphics.DrawPath(pen, path);
            }
        }

        protected override void OnRenderImageMargin(ToolStripRenderEventArgs e)
        {
            Rectangle rect = e.AffectedBounds;
            using (Pen pen = new Pen(DropDownImageSeparator))
            {
                e.Graphics.DrawLine(pen, rect.Right, rect.Top + 2, rect.Right, rect.Bottom - 3);
            }
        }

        protected override void OnRenderButtonBackground(ToolStripItemRenderEventArgs e)
        {
            RenderItem(e.Graphics, e.Item, e.Item is ToolStripButton && ((ToolStripButton)e.Item).Checked);
        }

        protected override void OnRenderMenuItemBackground(ToolStripItemRenderEventArgs e)
        {
            RenderItem(e.Graphics, e.Item, false);
        }

        /// <summary>
        /// The item's back in its state: the title colour while its drop-down is open, else the
        /// pressed or hover colour (and on a tool strip the state's image over it).
        /// </summary>
        private void RenderItem(Graphics g, ToolStripItem item, bool pressed)
        {
            bool onDropDown = item.IsOnDropDown;
            Rectangle rect = new Rectangle(Point.Empty, item.Size);
            if (onDropDown)
                rect.Inflate(-2, 0);
            ToolStripDropDownItem dropDownItem = item as ToolStripDropDownItem;
            if (dropDownItem != null && dropDownItem.HasDropDownItems && dropDownItem.DropDown.Visible)
            {
                Fill(g, rect, TitleColor, TitleRadius, TitleRadiusStyle, TitleAnamorphosis, false, Color.Empty);
                return;
            }
            pressed |= item.Pressed;
            if (!item.Enabled || (!pressed && !item.Selected))
            {
                if (!onDropDown && BaseItemNorml != null)
                    g.DrawImage(BaseItemNorml, rect);
                return;
            }
            if (onDropDown)
            {
                Fill(g, rect, pressed ? ItemPressed : ItemHover, ItemRadius, ItemRadiusStyle, ItemAnamorphosis, ItemBorderShow, ItemBorder);
                return;
            }
            Fill(g, rect, pressed ? BaseItemPressed : BaseItemHover, BaseItemRadius, BaseItemRadiusStyle, BaseItemAnamorphosis, BaseItemBorderShow, BaseItemBorder);
            Image image = pressed ? BaseItemDown : BaseItemMouse;
            if (image != null)
                g.DrawImage(image, rect);
        }

        private static void Fill(Graphics g, Rectangle rect, Color color, int radius, RoundStyle style, bool glass, bool border, Color borderColor)
        {
            using (new NewSmoothModeGraphics(g, SmoothingMode.AntiAlias))
            {
                SkinPainting.SkinPainter.DrawGlassGradient(g, rect, color, borderColor, Color.FromArgb(80, Color.White), style, radius, border, glass, LinearGradientMode.Vertical);
            }
        }

        protected override void OnRenderItemText(ToolStripItemTextRenderEventArgs e)
        {
            ToolStripItem item = e.Item;
            // An item whose drop-down is open stands on the title colour: it takes the drop-down's text colour.
            ToolStripDropDownItem dropDownItem = item as ToolStripDropDownItem;
            bool title = dropDownItem != null && dropDownItem.HasDropDownItems && dropDownItem.DropDown.Visible;
            bool hover = (item.Selected || item.Pressed) && !title;
            if (SkinAllColor && item.Enabled)
                e.TextColor = item.IsOnDropDown || title ? (hover ? HoverFore : Fore) : (hover ? BaseHoverFore : BaseFore);
            if (item.IsOnDropDown)
            {
                base.OnRenderItemText(e);
                return;
            }
            Rectangle rect = e.TextRectangle;
            rect.Offset(BaseForeOffset);
            if (BaseForeAnamorphosis && item.Text.Length > 0)
            {
                // The glow image holds the text with the glow's width on every side.
                using (Image image = SkinTools.ImageLightEffect(item.Text, e.TextFont, e.TextColor, BaseForeAnamorphosisColor, BaseForeAnamorphosisBorder))
                {
                    e.Graphics.DrawImage(image, rect.X - BaseForeAnamorphosisBorder, rect.Y + (rect.Height - image.Height) / 2);
                }
                return;
            }
            e.TextRectangle = rect;
            base.OnRenderItemText(e);
        }

        protected override void OnRenderArrow(ToolStripArrowRenderEventArgs e)
        {
            e.ArrowColor = Arrow;
            base.OnRenderArrow(e);
        }

        protected override void OnRenderSeparator(ToolStripSeparatorRenderEventArgs e)
        {
            Rectangle rect = new Rectangle(Point.Empty, e.Item.Size);
            using (Pen pen = new Pen(e.Item.IsOnDropDown ? ItemSplitter : BaseItemSplitter))
            {
                if (e.Vertical)
                    e.Graphics.DrawLine(pen, rect.Width / 2, rect.Top + 3, rect.Width / 2, rect.Bottom - 3);
                else
                    e.Graphics.DrawLine(pen, rect.Left + 4, rect.Height / 2, rect.Right - 4, rect.Height / 2);
            }
        }
    }
}

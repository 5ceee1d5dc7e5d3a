using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CCWin.SkinClass;

namespace CCWin.SkinControl
{
    /// <summary>
    /// 皮肤工具栏，由 SkinToolStripRenderer 按下列颜色与样式绘制
    /// </summary>
    [ToolboxBitmap(typeof(ToolStrip))]
    public class SkinToolStrip : ToolStrip
    {
        private readonly SkinToolStripRenderer renderer = new SkinToolStripRenderer();

        public SkinToolStrip()
        {
            this.Renderer = renderer;
        }

        [Category("Skin")]
        [Description("点击第几项就切换到第几个选项卡")]
        public TabControl BindTabControl { get; set; }

        [Category("Skin")]
        [Description("下拉箭头颜色")]
        public Color Arrow
        {
            get { return renderer.Arrow; }
            set { renderer.Arrow = value; this.Invalidate(); }
        }

        [Category("Skin")]
        [Description("下拉菜单背景色")]
        public Color Back
        {
            get { return renderer.Back; }
            set { renderer.Back = value; this.Invalidate(); }
        }

        [Category("Skin")]
        [Description("背景圆角半径")]
        public int BackRadius
        {
            get { return renderer.BackRadius; }
            set { renderer.BackRadius = value; this.Invalidate(); }
        }

        [Category("Skin")]
        [Description("背景图九宫绘制时四边不拉伸的宽度(X左、Y上、Width右、Height下)")]
        public Rectangle BackRectangle
        {
            get { return renderer.BackRectangle; }
            set { renderer.BackRectangle = value; this.Invalidate(); }
        }

        [Category("Skin")]
        [Description("工具栏背景色、下拉菜单边框色")]
        public Color Base
        {
            get { return renderer.Base; }
            set { renderer.Base = value; this.Invalidate(); }
        }

        [Category("Skin")]
        [Description("工具栏项文字颜色")]
        public Color BaseFore
        {
            get { return renderer.BaseFore; }
            set { renderer.BaseFore = value; this.Invalidate(); }
        }

        [Category("Skin")]
        [Description("工具栏项文字是否发光")]
        public bool BaseForeAnamorphosis
        {
            get { return renderer.BaseForeAnamorphosis; }
            set { renderer.BaseForeAnamorphosis = value; this.Invalidate(); }
        }

        [Category("Skin")]
        [Description("工具栏项文字发光宽度")]
        public int BaseForeAnamorphosisBorder
        {
            get { return renderer.BaseForeAnamorphosisBorder; }
            set { renderer.BaseForeAnamorphosisBorder = value; this.Invalidate(); }
        }

        [Category("Skin")]
        [Description("工具栏项文字发光颜色")]
        public Color BaseForeAnamorphosisColor
        {
            get { return renderer.BaseForeAnamorphosisColor; }
            set { renderer.BaseForeAnamorphosisColor = value; this.Invalidate(); }
        }

        [Category("Skin")]
        [Description("工具栏项文字偏移")]
        public Point BaseForeOffset
        {
            get { return renderer.BaseForeOffset; }
            set { renderer.BaseForeOffset = value; this.Invalidate(); }
        }

        [Category("Skin")]
        [Description("工具栏项悬停时文字颜色")]
        public Color BaseHoverFore
        {
            get { return renderer.BaseHoverFore; }
            set { renderer.BaseHoverFore = value; this.Invalidate(); }
        }

        [Category("Skin")]
        [Description("工具栏项是否绘制玻璃光泽")]
        public bool BaseItemAnamorphosis
        {
            get { return renderer.BaseItemAnamorphosis; }
            set { renderer.BaseItemAnamorphosis = value; this.Invalidate(); }
        }

        [Category("Skin")]
        [Description("工具栏项边框颜色")]
        public Color BaseItemBorder
        {
            get { return renderer.BaseItemBorder; }
            set { renderer.BaseItemBorder = value; this.Invalidate(); }
        }

        [Category("Skin")]
        [Description("工具栏项是否绘制边框")]
        public bool BaseItemBorderShow
        {
            get { return renderer.BaseItemBorderShow; }
            set { renderer.BaseItemBorderShow = value; this.Invalidate(); }
        }

        [Category("Skin")]
        [Description("工具栏项按下时的图片")]
        public Image BaseItemDown
        {
            get { return renderer.BaseItemDown; }
            set { renderer.BaseItemDown = value; this.Invalidate(); }
        }

        [Category("Skin")]
        [Description("工具栏项悬停时颜色")]
        public Color BaseItemHover
        {
            get { return renderer.BaseItemHover; }
            set { renderer.BaseItemHover = value; this.Invalidate(); }
        }

        [Category("Skin")]
        [Description("工具栏项悬停时的图片")]
        public Image BaseItemMouse
        {
            get { return renderer.BaseItemMouse; }
            set { renderer.BaseItemMouse = value; this.Invalidate(); }
        }

        [Category("Skin")]
        [Description("工具栏项常态时的图片")]
        public Image BaseItemNorml
        {
            get { return renderer.BaseItemNorml; }
            set { renderer.BaseItemNorml = value; this.Invalidate(); }
        }

        [Category("Skin")]
        [Description("工具栏项按下时颜色")]
        public Color BaseItemPressed
        {
            get { return renderer.BaseItemPressed; }
            set { renderer.BaseItemPressed = value; this.Invalidate(); }
        }

        [Category("Skin")]
        [Description("工具栏项圆角半径")]
        public int BaseItemRadius
        {
            get { return renderer.BaseItemRadius; }
            set { renderer.BaseItemRadius = value; this.Invalidate(); }
        }

        [Category("Skin")]
        [Description("工具栏项圆角位置")]
        public RoundStyle BaseItemRadiusStyle
        {
            get { return renderer.BaseItemRadiusStyle; }
            set { renderer.BaseItemRadiusStyle = value; this.Invalidate(); }
        }

        [Category("Skin")]
        [Description("工具栏分隔线颜色")]
        public Color BaseItemSplitter
        {
            get { return renderer.BaseItemSplitter; }
            set { renderer.BaseItemSplitter = value; this.Invalidate(); }
        }

        [Category("Skin")]
        [Description("下拉菜单图片区分隔线颜色")]
        public Color DropDownImageSeparator
        {
            get { return renderer.DropDownImageSeparator; }
            set { renderer.DropDownImageSeparator = value; this.Invalidate(); }
        }

        [Category("Skin")]
        [Description("下拉菜单项文字颜色")]
        public Color Fore
        {
            get { return renderer.Fore; }
            set { renderer.Fore = value; this.Invalidate(); }
        }

        [Category("Skin")]
        [Description("下拉菜单项悬停时文字颜色")]
        public Color HoverFore
        {
            get { return renderer.HoverFore; }
            set { renderer.HoverFore = value; this.Invalidate(); }
        }

        [Category("Skin")]
        [Description("下拉菜单项是否绘制玻璃光泽")]
        public bool ItemAnamorphosis
        {
            get { return renderer.ItemAnamorphosis; }
            set { renderer.ItemAnamorphosis = value; this.Invalidate(); }
        }

        [Category("Skin")]
        [Description("下拉菜单项边框颜色")]
        public Color ItemBorder
        {
            get { return renderer.ItemBorder; }
            set { renderer.ItemBorder = value; this.Invalidate(); }
        }

        [Category("Skin")]
        [Description("下拉菜单项是否绘制边框")]
        public bool ItemBorderShow
        {
            get { return renderer.ItemBorderShow; }
            set { renderer.ItemBorderShow = value; this.Invalidate(); }
        }

        [Category("Skin")]
        [Description("下拉菜单项悬停时颜色")]
        public Color ItemHover
        {
            get { return renderer.ItemHover; }
            set { renderer.ItemHover = value; this.Invalidate(); }
        }

        [Category("Skin")]
        [Description("下拉菜单项按下时颜色")]
        public Color ItemPressed
        {
            get { return renderer.ItemPressed; }
            set { renderer.ItemPressed = value; this.Invalidate(); }
        }

        [Category("Skin")]
        [Description("下拉菜单项圆角半径")]
        public int ItemRadius
        {
            get { return renderer.ItemRadius; }
            set { renderer.ItemRadius = value; this.Invalidate(); }
        }

        [Category("Skin")]
        [Description("下拉菜单项圆角位置")]
        public RoundStyle ItemRadiusStyle
        {
            get { return renderer.ItemRadiusStyle; }
            set { renderer.ItemRadiusStyle = value; this.Invalidate(); }
        }

        [Category("Skin")]
        [Description("背景圆角位置")]
        public RoundStyle RadiusStyle
        {
            get { return renderer.RadiusStyle; }
            set { renderer.RadiusStyle = value; this.Invalidate(); }
        }

        [Category("Skin")]
        [Description("项的文字是否也使用皮肤颜色")]
        public bool SkinAllColor
        {
            get { return renderer.SkinAllColor; }
            set { renderer.SkinAllColor = value; this.Invalidate(); }
        }

        [Category("Skin")]
        [Description("展开项是否绘制玻璃光泽")]
        public bool TitleAnamorphosis
        {
            get { return renderer.TitleAnamorphosis; }
            set { renderer.TitleAnamorphosis = value; this.Invalidate(); }
        }

        [Category("Skin")]
        [Description("下拉菜单展开时所属项的颜色")]
        public Color TitleColor
        {
            get { return renderer.TitleColor; }
            set { renderer.TitleColor = value; this.Invalidate(); }
        }

        [Category("Skin")]
        [Description("展开项圆角半径")]
        public int TitleRadius
        {
            get { return renderer.TitleRadius; }
            set { renderer.TitleRadius = value; this.Invalidate(); }
        }

        [Category("Skin")]
        [Description("展开项圆角位置")]
        public RoundStyle TitleRadiusStyle
        {
            get { return renderer.TitleRadiusStyle; }
            set { renderer.TitleRadiusStyle = value; this.Invalidate(); }
        }

        protected override void OnItemClicked(ToolStripItemClickedEventArgs e)
        {
            base.OnItemClicked(e);
            int index = this.Items.IndexOf(e.ClickedItem);
            if (this.BindTabControl != null && index < this.BindTabControl.TabCount)
            {
                this.BindTabControl.SelectedIndex = index;
            }
        }
    }
}

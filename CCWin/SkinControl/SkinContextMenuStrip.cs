using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CCWin.SkinClass;

namespace CCWin.SkinControl
{
    /// <summary>
    /// 皮肤右键菜单，由 SkinToolStripRenderer 按下列颜色与样式绘制
    /// </summary>
    [ToolboxBitmap(typeof(ContextMenuStrip))]
    public class SkinContextMenuStrip : ContextMenuStrip
    {
        private readonly SkinToolStripRenderer renderer = new SkinToolStripRenderer();

        public SkinContextMenuStrip()
        {
            this.Renderer = renderer;
        }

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
        [Description("工具栏背景色、下拉菜单边框色")]
        public Color Base
        {
            get { return renderer.Base; }
            set { renderer.Base = value; this.Invalidate(); }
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
        [Description("下拉菜单分隔线颜色")]
        public Color ItemSplitter
        {
            get { return renderer.ItemSplitter; }
            set { renderer.ItemSplitter = value; this.Invalidate(); }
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
    }
}

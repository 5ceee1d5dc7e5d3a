using System.Drawing;
using System.Drawing.Drawing2D;
using CCWin.SkinClass;

namespace CCWin.SkinControl
{
    /// <summary>
    /// 滚动条主题：尺寸、颜色和按钮主题，每项都有默认值
    /// </summary>
    public class SkinScrollBarThemeBase
    {
        public SkinScrollBarThemeBase()
        {
            InnerPaddingWidth = 2;
            ShowSideButtons = true;
            SideButtonLength = 16;
            MiddleButtonOutterSpace1 = 1;
            MiddleButtonOutterSpace2 = 0;
            DrawBackground = true;
            DrawBorder = true;
            BackColor = Color.FromArgb(240, 240, 240);
            BorderColor = Color.FromArgb(200, 200, 200);
            ExtraMiddleLineColor = Color.FromArgb(200, 200, 200);
            ExtraMiddleLineLength = 1;
            DrawLinesInMiddleButton = true;
            MiddleBtnLineOutterSpace1 = 4;
            MiddleBtnLineOutterSpace2 = 4;
            MiddleButtonLine1Color = Color.FromArgb(120, 120, 120);
            MiddleButtonLine2Color = Color.White;
            SideButtonTheme = new SkinButtonThemeBase();
            SideButtonTheme.RoundedRadius = 2;
            MdlButtonTheme = new SkinButtonThemeBase();
            MdlButtonTheme.RoundedRadius = 2;
            SideButtonForePathGetter = DownArrowPath;
            SideButtonForePathSize = new Size(7, 4);
            HowSideButtonForePathDraw = ForePathRenderMode.Fill;
            SideButtonBorderType = ButtonBorderType.Rectangle;
        }

        /// <summary>
        /// 滚动条边缘到按钮的距离
        /// </summary>
        public int InnerPaddingWidth { get; set; }
        public bool ShowSideButtons { get; set; }
        /// <summary>
        /// 两端按钮沿滚动方向的长度
        /// </summary>
        public int SideButtonLength { get; set; }
        /// <summary>
        /// 滑块沿滚动方向与两端按钮的间距
        /// </summary>
        public int MiddleButtonOutterSpace1 { get; set; }
        /// <summary>
        /// 滑块在厚度方向上与边缘的间距
        /// </summary>
        public int MiddleButtonOutterSpace2 { get; set; }
        public bool DrawBackground { get; set; }
        public bool DrawBorder { get; set; }
        public Color BackColor { get; set; }
        public Color BorderColor { get; set; }
        public int BackgroundRadius { get; set; }
        public bool DrawExtraMiddleLine { get; set; }
        public Color ExtraMiddleLineColor { get; set; }
        public int ExtraMiddleLineLength { get; set; }
        public bool DrawLinesInMiddleButton { get; set; }
        public int MiddleBtnLineOutterSpace1 { get; set; }
        public int MiddleBtnLineOutterSpace2 { get; set; }
        public Color MiddleButtonLine1Color { get; set; }
        public Color MiddleButtonLine2Color { get; set; }
        public SkinButtonThemeBase SideButtonTheme { get; set; }
        public SkinButtonThemeBase MdlButtonTheme { get; set; }
        public ButtonForePathGetter SideButtonForePathGetter { get; set; }
        public Size SideButtonForePathSize { get; set; }
        public ForePathRenderMode HowSideButtonForePathDraw { get; set; }
        public ButtonBorderType SideButtonBorderType { get; set; }

        private static GraphicsPath DownArrowPath(Rectangle rect)
        {
            GraphicsPath path = new GraphicsPath();
            path.AddPolygon(new Point[] { new Point(rect.Left, rect.Top), new Point(rect.Right, rect.Top), new Point(rect.Left + rect.Width / 2, rect.Bottom) });
            return path;
        }
    }
}

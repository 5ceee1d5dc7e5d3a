/*
 * Holds the settings a skinned button is drawn with: inner padding, corner rounding style and
 * radius, a state-by-state color table and the text font. The constructor fills every setting with
 * a default, building the color table from one base background color. The properties let callers
 * replace any setting afterwards. Dispose releases the font unless it is a system font.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace CCWin.SkinControl
{
    /// <summary>
    /// 按钮皮肤
    /// </summary>
    public class SkinButtonThemeBase : IDisposable
    {
        #region 字段
        private Padding padding;
        private CCWin.SkinClass.RoundStyle roundStyle;
        private int radius;

        private ButtonColorTable colorTable;
        private Font textFont;

        #endregion

        #region 属性

        /// <summary>
        /// 内部间距
        /// </summary>
        public Padding InnerPadding
        {
            get { return padding; }
            set { padding = value; }
        }

        /// <summary>
        /// 边框圆角显示风格，左、右、全部、上、下
        /// </summary>
        public CCWin.SkinClass.RoundStyle RoundedStyle
        {
            get { return roundStyle; }
            set { roundStyle = value; }
        }

        /// <summary>
        /// 圆角半径
        /// </summary>
        public int RoundedRadius
        {
            get { return radius; }
            set { radius = value; }
        }

        /// <summary>
        /// 颜色表
        /// </summary>
        public ButtonColorTable ColorTable
        {
            get { return colorTable; }
            set { colorTable = value; }
        }

        /// <summary>
        /// 文本字体
        /// </summary>
        public Font TextFont
        {
            get { return textFont; }
            set { textFont = value; }
        }


        #endregion

        /// <summary>
        /// 按钮皮肤基类
        /// </summary>
        public SkinButtonThemeBase()
        {
            // The default padding is 16 on the left and right and 6 on the top and bottom.
            this.InnerPadding = new Padding(16, 6, 16, 6);
            this.RoundedStyle = CCWin.SkinClass.RoundStyle.All;
            this.RoundedRadius = 4;
            this.TextFont = new System.Drawing.Font("微软雅黑", 9f);


            // The color table is built last and can be replaced whole through ColorTable, which
            // drops these defaults.
            this.ColorTable = CreateButtonColorTable();
        }


        /// <summary>
        /// 创建默认的按钮颜色表
        /// </summary>
        /// <returns>返回按钮颜色表</returns>
        private ButtonColorTable CreateButtonColorTable()
        {
            ButtonColorTable bct = new ButtonColorTable();

            Color color = System.Drawing.Color.FromArgb(231, 236, 242);
            bct.BackColorNormal = color;
            // The hover and pressed backgrounds come from the same base color through ColorHelper,
            // with amounts 40 and 10, so changing the base color moves all three together.
            bct.BackColorHover = CCWin.SkinClass.ColorHelper.GetLighterColor(color, 40);
            bct.BackColorPressed = CCWin.SkinClass.ColorHelper.GetDarkerColor(color, 10);
            bct.BackColorDisabled = CCWin.SkinClass.ColorHelper.GetLighterColor(Color.Gray, 90);

            // All four states use one border color, so the border does not change when the button
            // is hovered, pressed or disabled.
            bct.BorderColorNormal = Color.FromArgb(178, 183, 189);
            bct.BorderColorHover = Color.FromArgb(178, 183, 189);
            bct.BorderColorPressed = Color.FromArgb(178, 183, 189);
            bct.BorderColorDisabled = Color.FromArgb(178, 183, 189);

            bct.ForeColorNormal = Color.Black;
            bct.ForeColorHover = Color.Black;
            bct.ForeColorPressed = Color.Black;
            bct.ForeColorDisabled = Color.Gray;

            return bct;
        }



        #region IDisposable 成员

        /// <summary>
        /// 释放资源(字体等)
        /// </summary>
        public void Dispose()
        {
            // Fonts taken from SystemFonts report IsSystemFont as true and are left alone. Only a
            // font created by the theme or supplied by a caller is disposed here.
            if (textFont != null && textFont.IsSystemFont == false)
            {
                textFont.Dispose();
            }
        }

        #endregion
    }
}

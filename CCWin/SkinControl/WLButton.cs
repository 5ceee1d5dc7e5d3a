using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using CCWin.Imaging;
using CCWin.SkinClass;

namespace CCWin.SkinControl
{
    /// <summary>
    /// 给出按钮前景图形（如箭头）的路径，图形朝下，绘制时按 RotateDirection 旋转
    /// </summary>
    public delegate GraphicsPath ButtonForePathGetter(Rectangle rect);

    /// <summary>
    /// 无窗口按钮：按状态用主题颜色绘制背景、边框和前景图形
    /// </summary>
    public class WLButton : WLButtonBase
    {
        private SkinButtonThemeBase theme;
        private bool isDrawBorder = true;

        public WLButton(Control owner)
            : base(owner)
        {
        }

        /// <summary>
        /// 按下后移出时是否仍画成按下的样子
        /// </summary>
        public bool PressedLeaveDrawAsPressed { get; set; }

        public ForePathRatoteDirection RotateDirection { get; set; }

        public ButtonForePathGetter ForePathGetter { get; set; }

        public Size ForePathSize { get; set; }

        public ForePathRenderMode HowForePathRender { get; set; }

        public ButtonBorderType BorderType { get; set; }

        public bool IsDrawBorder
        {
            get { return isDrawBorder; }
            set { isDrawBorder = value; }
        }

        public void SetNewTheme(SkinButtonThemeBase theme)
        {
            this.theme = theme;
            Invalidate();
        }

        protected override void OnPaintContent(Graphics g, Rectangle clipRect)
        {
            base.OnPaintContent(g, clipRect);
            if (theme == null || Bounds.Width <= 0 || Bounds.Height <= 0)
                return;
            ButtonColorTable table = theme.ColorTable;
            SkinButtonState state = State;
            if (state == SkinButtonState.PressLeave)
                state = PressedLeaveDrawAsPressed ? SkinButtonState.Pressed : SkinButtonState.Normal;
            Color back = table.BackColorNormal, border = table.BorderColorNormal, fore = table.ForeColorNormal;
            if (!Enabled)
            {
                back = table.BackColorDisabled; border = table.BorderColorDisabled; fore = table.ForeColorDisabled;
            }
            else if (state == SkinButtonState.Hover)
            {
                back = table.BackColorHover; border = table.BorderColorHover; fore = table.ForeColorHover;
            }
            else if (state == SkinButtonState.Pressed)
            {
                back = table.BackColorPressed; border = table.BorderColorPressed; fore = table.ForeColorPressed;
            }
            using (NewSmoothModeGraphics sm = new NewSmoothModeGraphics(g, SmoothingMode.AntiAlias))
            {
                BasicBlockPainter.RenderFlatBackground(g, Bounds, back, BorderType, theme.RoundedRadius, theme.RoundedStyle);
                if (isDrawBorder)
                    BasicBlockPainter.RenderBorder(g, Bounds, border, BorderType, theme.RoundedRadius, theme.RoundedStyle);
                if (ForePathGetter == null)
                    return;
                Rectangle rect = new Rectangle(Bounds.X + (Bounds.Width - ForePathSize.Width) / 2,
                    Bounds.Y + (Bounds.Height - ForePathSize.Height) / 2, ForePathSize.Width, ForePathSize.Height);
                using (GraphicsPath path = ForePathGetter(rect))
                using (Matrix matrix = new Matrix())
                using (SolidBrush brush = new SolidBrush(fore))
                using (Pen pen = new Pen(fore))
                {
                    // Down is 0, and each step of the enum turns the shape a further 90 degrees.
                    matrix.RotateAt(90f * (int)RotateDirection, new PointF(rect.X + rect.Width / 2f, rect.Y + rect.Height / 2f));
                    path.Transform(matrix);
                    if (HowForePathRender == ForePathRenderMode.Fill)
                        g.FillPath(brush, path);
                    else
                        g.DrawPath(pen, path);
                }
            }
        }
    }
}

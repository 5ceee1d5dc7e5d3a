using System.Drawing;

namespace CCWin.SkinControl
{
    /// <summary>
    /// 面板颜色表
    /// </summary>
    public class PanelColorTable
    {
        public Color Border { get; set; } = Color.FromArgb(23, 169, 254);
    }
}

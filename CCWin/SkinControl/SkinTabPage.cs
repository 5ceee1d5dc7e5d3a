using System.Windows.Forms;

namespace CCWin.SkinControl
{
    /// <summary>
    /// SkinTabControl 的选项卡页
    /// </summary>
    public class SkinTabPage : TabPage
    {
    }
}

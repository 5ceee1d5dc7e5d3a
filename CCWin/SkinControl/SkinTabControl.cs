using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace CCWin.SkinControl
{
    /// <summary>
    /// 皮肤选项卡：设计时由 SkinTabControlDesigner 添加和移除 SkinTabPage
    /// </summary>
    [ToolboxBitmap(typeof(TabControl))]
    [Designer(typeof(SkinTabControlDesigners.SkinTabControlDesigner))]
    public class SkinTabControl : TabControl
    {
    }
}

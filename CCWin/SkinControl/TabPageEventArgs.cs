/*
 * Holds one TabPage as event data, passed in once through the constructor.
 */
using System.Windows.Forms;

namespace CCWin.SkinControl
{
    /// <summary>
    /// 改变TabControl页数触发事件类
    /// </summary>
    public class TabPageEventArgs
    {
        /// <summary>
        /// Get-only, so its value is fixed after construction.
        /// </summary>
        public TabPage ColseTabPage { get; }

        public TabPageEventArgs(TabPage ColseTabPage)
        {
            this.ColseTabPage = ColseTabPage;
        }
    }
}

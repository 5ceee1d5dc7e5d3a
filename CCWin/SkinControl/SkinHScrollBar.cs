/*
 * Specializes the skinned scroll bar base as a horizontal bar by overriding its orientation.
 */
using System.Windows.Forms;
using System.ComponentModel;

namespace CCWin.SkinControl
{
    /// <summary>
    /// Makes the control available in the Windows Forms designer toolbox.
    /// </summary>
    [ToolboxItem(true)]
    public class SkinHScrollBar : SkinScrollBarBase
    {
        protected override Orientation BarOrientation
        {
            get
            {
                return Orientation.Horizontal;
            }
        }
    }
}

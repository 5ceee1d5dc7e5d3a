/*
 * Exposes whether the scroll bar's thumb draws its border, keeping the stored flag and the thumb
 * button in step and repainting the thumb.
 */
using System.Windows.Forms;

namespace CCWin.SkinControl
{
    partial class WLScrollBar
    {

        /// <summary>
        /// 滚动条是否绘制中间填充线段
        /// </summary>
        public bool IsDrawMiddleBorder
        {
            get { return isDrawMiddleBorder; }
            set
            {
                isDrawMiddleBorder = value;
                middleButton.IsDrawBorder = value;
                middleButton.Invalidate();
            }
        }
    }
}

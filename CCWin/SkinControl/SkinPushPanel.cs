using System;
using System.Windows.Forms;

namespace CCWin.SkinControl
{
    /// <summary>
    /// 抽屉面板：PushPanelItem 的容器
    /// </summary>
    public class SkinPushPanel : Panel
    {
        /// <summary>
        /// 单击某项标题时触发
        /// </summary>
        public event EventHandler<PushPanelItemCaptionClickEventArgs> ItemCaptionClick;

        internal void OnItemCaptionClick(PushPanelItemCaptionClickEventArgs e)
        {
            ItemCaptionClick?.Invoke(this, e);
        }
    }
}

using System;

namespace CCWin.SkinControl
{
    /// <summary>
    /// 抽屉面板标题单击事件的参数
    /// </summary>
    public class PushPanelItemCaptionClickEventArgs : EventArgs
    {
        public PushPanelItemCaptionClickEventArgs(PushPanelItem item)
        {
            this.Item = item;
        }

        public PushPanelItem Item { get; }
    }
}

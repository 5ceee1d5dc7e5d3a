using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace CCWin.SkinControl
{
    /// <summary>
    /// 抽屉面板中的一项：顶部是标题栏
    /// </summary>
    [Designer(typeof(PushPanelDesign.PushPanelDesigner))]
    public class PushPanelItem : Panel
    {
        /// <summary>
        /// The caption band across the item's top, as tall as the item's font line plus padding.
        /// </summary>
        public Rectangle CaptionRect
        {
            get { return new Rectangle(0, 0, this.Width, this.Font.Height + 8); }
        }

        /// <summary>
        /// The panel that holds the item, or null while it sits elsewhere.
        /// </summary>
        internal SkinPushPanel GetOwnerPanel()
        {
            return this.Parent as SkinPushPanel;
        }
    }
}

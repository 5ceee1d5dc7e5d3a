using System.Windows.Forms;

namespace CCWin.SkinControl
{
    /// <summary>
    /// 聊天列表：ChatListItemCollection 的主人，列表变化时重绘
    /// </summary>
    public class ChatListBox : Control
    {
    }
}

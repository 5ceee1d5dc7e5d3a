namespace CCWin.SkinControl
{
    /// <summary>
    /// 聊天列表分组中的一个好友项
    /// </summary>
    public class ChatListSubItem
    {
    }
}

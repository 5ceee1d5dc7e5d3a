namespace CCWin.SkinControl
{
    /// <summary>
    /// 聊天列表的分组项
    /// </summary>
    public class ChatListItem
    {
        private ChatListBox ownerChatListBox;

        /// <summary>
        /// The list the item was last added to or inserted into; set by ChatListItemCollection.
        /// </summary>
        public ChatListBox OwnerChatListBox
        {
            get { return ownerChatListBox; }
            internal set { ownerChatListBox = value; }
        }
    }
}

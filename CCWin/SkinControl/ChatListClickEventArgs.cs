/*
 * Carries a clicked chat list sub-item to event handlers; it is fixed at construction and exposed
 * read-only.
 */
namespace CCWin.SkinControl
{
    public class ChatListClickEventArgs
    {
        private ChatListSubItem selectsubitem;
        public ChatListSubItem SelectSubItem
        {
            get
            {
                return this.selectsubitem;
            }
        }


        /// <summary>
        /// Stores the argument without checks, so a null sub-item passes through unchanged.
        /// </summary>
        public ChatListClickEventArgs(ChatListSubItem selectsubitem)
        {
            this.selectsubitem = selectsubitem;
        }
    }
}

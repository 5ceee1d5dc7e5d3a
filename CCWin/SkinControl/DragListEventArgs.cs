/*
 * Holds two ChatListSubItem references for a drag-related event, set once by the constructor and
 * exposed only through read-only getters.
 */
using CCWin.SkinControl;
using System.Windows.Forms;

namespace CCWin.SkinControl
{
    public class DragListEventArgs
    {
        private ChatListSubItem qSubItem;

        private ChatListSubItem hSubItem;

        public ChatListSubItem QSubItem
        {
            get
            {
                return this.qSubItem;
            }
        }

        public ChatListSubItem HSubItem
        {
            get
            {
                return this.hSubItem;
            }
        }

        /// <summary>
        /// Both arguments are stored without checks, so either property returns null if null was
        /// passed.
        /// </summary>
        public DragListEventArgs(ChatListSubItem QSubItem, ChatListSubItem HSubItem)
        {
            this.qSubItem = QSubItem;
            this.hSubItem = HSubItem;
        }
    }
}

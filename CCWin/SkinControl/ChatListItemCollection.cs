using System;
using System.Collections;
using M_Model;
using System.Runtime.CompilerServices;

namespace CCWin.SkinControl
{
    /// <summary>
    /// Represents a collection of items for the chat list.
    /// </summary>
    public class ChatListItemCollection : IList
    {
        /// <summary>
        /// Every exception message in this class is fetched through here by number, so the message
        /// text lives in the resource table rather than in this file.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetMessage(int a) {
            return Resources2.ResourceLookup.GetString(a);
        }
        int itemsCount;
        /// <summary>
        /// Only the first itemsCount slots are live; slots beyond that may be null or hold items
        /// left over from earlier removals.
        /// </summary>
        ChatListItem[] itemsArray;
        ChatListBox m_OwnerListBox;
        /// <summary>
        /// Gets the number of items in the list.
        /// </summary>
        public int Count { [MethodImpl(MethodImplOptions.NoInlining)] get { return this.itemsCount; } }

        /// <summary>
        /// Initializes a new instance of the <see cref="ChatListItemCollection "/> class that is empty.
        /// </summary>
        /// <param name="owner">The chat list containing the collection.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ChatListItemCollection(ChatListBox owner)
        {
            // This owner is stamped onto every item added or inserted and is redrawn after each
            // change, so the collection cannot work without one.
            this.m_OwnerListBox = owner;
        }
        /// <summary>
        /// Growth is at least doubling, so repeated single adds stay cheap. For example, a full
        /// array of length 4 plus one more item grows to 8, while a full array of 4 plus ten more
        /// grows to 14.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void EnsureSpace(int additionalSize) {
            if (itemsArray == null) {
                // The first allocation holds at least 4 slots even when one item is requested.
                itemsArray = new ChatListItem[Math.Max(additionalSize, 4)];
            } else if (itemsCount + additionalSize > itemsArray.Length) {
                ChatListItem[] newItems = new ChatListItem[Math.Max(this.itemsCount
                    + additionalSize, this.itemsArray.Length * 2)];
                // The whole old array is copied, dead slots included; only the first itemsCount
                // entries matter afterwards.
                itemsArray.CopyTo(newItems, 0);
                itemsArray = newItems;
            }
        }
        /// <summary>
        /// Searches for the specified item and returns its index.
        /// </summary>
        /// <param name="item">The item to search for.</param>
        /// <returns>The index of the specified item.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int IndexOf(ChatListItem item)
        {
            if (itemsArray == null)
                return -1;
            // The search is limited to itemsCount so that stale entries in the dead slots are
            // never reported as found.
            return Array.IndexOf(itemsArray, item, 0, itemsCount);
        }
        /// <summary>
        /// Adds an item to the end of the list.
        /// </summary>
        /// <param name="item">The item to add.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Add(ChatListItem item)
        {
            if (item == null)
                throw new ArgumentNullException(((string) (GetMessage(576))));
            // Space is reserved before the duplicate check, so an Add that is ignored may still
            // grow the array.
            this.EnsureSpace(1);
            // An item already in the list is ignored without an error, so the list never holds the
            // same instance twice.
            if (IndexOf(item) != -1)
                return;
            item.OwnerChatListBox = this.m_OwnerListBox;
            itemsArray[itemsCount++] = item;
            this.m_OwnerListBox.Invalidate();
        }
        /// <summary>
        /// Adds the elements of an array to the end of the list.
        /// </summary>
        /// <param name="items">The array whose elements should be added to the end of the list.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddRange(ChatListItem[] items)
        {
            if (items == null)
                throw new ArgumentNullException(((string) (GetMessage(618))));
            // Space for the whole input is reserved once up front, so the loop below can write by
            // index without growing the array again.
            this.EnsureSpace(items.Length);
            try {
                foreach (ChatListItem item in items) {
                    // A null in the middle of the array stops the loop, but items added before it
                    // stay in the list.
                    if (item == null)
                        throw new ArgumentNullException(((string) (GetMessage(576))));
                    // Duplicates are skipped, including repeats inside the input array itself,
                    // because each accepted item is already counted when the next one is checked.
                    if (this.IndexOf(item) == -1) {
                        item.OwnerChatListBox = this.m_OwnerListBox;
                        this.itemsArray[this.itemsCount++] = item;
                    }
                }
            }
            finally {
                // The redraw runs in finally, so the list box also shows any items that were added
                // before an exception.
                this.m_OwnerListBox.Invalidate();
            }
        }
        /// <summary>
        /// Removes the first occurrence of a specific item from the collection.
        /// </summary>
        /// <param name="item">The item to remove.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Remove(ChatListItem item)
        {
            int index = this.IndexOf(item);
            if (-1 != index)
                this.RemoveAt(index);
        }

        /// <summary>
        /// Removes the item at the specified index.
        /// </summary>
        /// <param name="index">The zero-based index of the item to remove</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RemoveAt(int index)
        {
            if (index < 0 || index >= itemsCount)
                throw new IndexOutOfRangeException(((string) (GetMessage(662))));
            // The count is decremented first, so the loop moves every element after index one slot
            // down. For example, removing index 1 from 5 items sets the count to 4 and copies
            // slots 2, 3 and 4 into 1, 2 and 3.
            itemsCount--;
            for (int i = index, total = itemsCount; i < total; i++)
                itemsArray[i] = itemsArray[i + 1];
            this.m_OwnerListBox.Invalidate();
        }
        /// <summary>
        /// Removes all items from the list.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Clear()
        {
            itemsCount = 0;
            // The array is dropped rather than cleared, so the next add allocates a fresh one of
            // at least 4 slots.
            itemsArray = null;
            m_OwnerListBox.Invalidate();
        }
        /// <summary>
        /// Inserts an item at the specified index.
        /// </summary>
        /// <param name="index">The zero-based index at which value should be inserted. </param>
        /// <param name="item">The item to insert.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Insert(int index, ChatListItem item)
        {
            // The index must name an existing item, which means an empty list rejects every
            // insert.
            if (index < 0 || index >= this.itemsCount)
                throw new IndexOutOfRangeException(((string) (GetMessage(662))));
            if (item == null)
                throw new ArgumentNullException(((string) (GetMessage(576))));
            // This guarantees slot itemsCount exists, because the shift below writes into it.
            this.EnsureSpace(1);
            // Elements are shifted from the end backwards so that each one is copied before its
            // slot is overwritten.
            for (int i = this.itemsCount; i > index; i--)
                this.itemsArray[i] = this.itemsArray[i - 1];
            item.OwnerChatListBox = this.m_OwnerListBox;
            this.itemsArray[index] = item;
            this.itemsCount++;
            this.m_OwnerListBox.Invalidate();
        }
        /// <summary>
        /// Gets a value indicating whether the list contains the specified item.
        /// </summary>
        /// <param name="item">The item to locate in the list.</param>
        /// <returns>true if item is found in the list; otherwise, false.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Contains(ChatListItem item)
        {
            return (this.IndexOf(item) != -1);
        }
        /// <summary>
        /// Copies the elements of the list to an Array, starting at a particular Array index.
        /// </summary>
        /// <param name="array">The one-dimensional Array that is the destination of the elements copied from list. The Array must have zero-based indexing.</param>
        /// <param name="index">The zero-based index in array at which copying begins. </param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CopyTo(Array array, int index)
        {
            if (array is null)
                throw new ArgumentNullException(((string) (GetMessage(748))));
            // A list that was never filled, or was cleared, has no array, and then nothing is
            // copied.
            if (itemsArray != null)
                Array.Copy(itemsArray, 0, array, index, itemsCount);
        }
        // IList Members.
        /// <summary>
        /// Gets the item at the specified index.
        /// </summary>
        /// <param name="index">index.</param>
        /// <returns>The item at the specified index.</returns>
        public ChatListItem this[int index]
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                if (index < 0 || index >= this.itemsCount)
                    throw new IndexOutOfRangeException(((string) (GetMessage(662))));
                return this.itemsArray[index];
            }
        [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                if (index < 0 || index >= this.itemsCount)
                    throw new IndexOutOfRangeException(((string) (GetMessage(662))));
                // The item is replaced in place; the count is unchanged and no redraw is
                // requested.
                this.itemsArray[index] = value;
            }
        }
        /// <summary>
        /// Adds an item to the list.
        /// </summary>
        /// <param name="value">The item to add. </param>
        /// <returns>The position into which the new element was inserted.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        int IList.Add(object value)
        {
            // A null value fails this type test, so through IList a null gives ArgumentException
            // rather than ArgumentNullException.
            if (!(value is ChatListItem)) 
                throw new ArgumentException(((string) (GetMessage(792))));
            Add((ChatListItem) value);
            // The index is looked up after the add, so adding an item already present returns its
            // existing position.
            return IndexOf((ChatListItem) value);
        }
        /// <summary>
        /// Removes all items from the ChatListItemCollection.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void IList.Clear()
        {
            Clear();
        }
        /// <summary>
        /// Gets a value indicating whether the ChatListItemCollection contains the specified value.
        /// </summary>
        /// <param name="value">The value to locate in the ChatListItemCollection.</param>
        /// <returns>true if the ChatListItemCollection contains the specified value; otherwise, false.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        bool IList.Contains(object value)
        {
            if (!(value is ChatListItem))
                throw new ArgumentException(((string) (GetMessage(792))));
            return Contains((ChatListItem) value);
        }
        /// <summary>
        /// Searches for the specified item and returns the zero-based index of 
        /// the first occurrence within the entire ChatListItemCollection.
        /// </summary>
        /// <param name="value">The item to search for.</param>
        /// <returns>The zero-based index of the first occurrence of value within the entire ChatListItemCollection, if found; otherwise, -1.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        int IList.IndexOf(object value)
        {
            if (!(value is ChatListItem))
                throw new ArgumentException(((string) (GetMessage(792))));
            return IndexOf((ChatListItem) value);
        }
        /// <summary>
        /// Inserts an item to the ChatListItemCollection at the specified index.
        /// </summary>
        /// <param name="index">The zero-based index at which value should be inserted. </param>
        /// <param name="value">The item to insert.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void IList.Insert(int index, object value)
        {
            if (!(value is ChatListItem))
                throw new ArgumentException(((string) (GetMessage(792))));
            Insert(index, (ChatListItem) value);
        }
        /// <summary>
        /// Gets a value indicating whether the ChatListItemCollection has a fixed size.
        /// </summary>
        bool IList.IsFixedSize { [MethodImpl(MethodImplOptions.NoInlining)] get { return false; } }
        /// <summary>
        /// Gets a value indicating whether the ChatListItemCollection is read-only.
        /// </summary>
        bool IList.IsReadOnly { [MethodImpl(MethodImplOptions.NoInlining)] get { return false; } }
        /// <summary>
        /// Removes the first occurrence of a specific object from the ChatListItemCollection.
        /// </summary>
        /// <param name="value">The value to remove from the ChatListItemCollection.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void IList.Remove(object value)
        {
            if (!(value is ChatListItem))
                throw new ArgumentException(((string) (GetMessage(792))));
            Remove((ChatListItem) value);
        }
        /// <summary>
        /// Removes the ChatListItemCollection item at the specified index.
        /// </summary>
        /// <param name="index">The zero-based index of the item to remove.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void IList.RemoveAt(int index)
        {
            RemoveAt(index);
        }
        /// <summary>
        /// Gets the element at the specified index.
        /// </summary>
        object IList.this[int index]
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return this[index];
            }
        [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                if (!(value is ChatListItem))
                throw new ArgumentException(((string) (GetMessage(792))));
                this[index] =(ChatListItem) value;
            }
        }

        // ICollection Members.
        /// <summary>
        /// Copies the elements of the ChatListItemCollection to an Array, starting at a particular Array index.
        /// </summary>
        /// <param name="array">The one-dimensional Array that is the destination of the elements copied from ChatListItemCollection. The Array must have zero-based indexing. </param>
        /// <param name="index">The zero-based index in array at which copying begins.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void ICollection.CopyTo(Array array, int index)
        {
            CopyTo(array, index);
        }
        /// <summary>
        /// Gets the number of elements contained in the ChatListItemCollection.
        /// </summary>
        int ICollection.Count { [MethodImpl(MethodImplOptions.NoInlining)] get { return this.itemsCount; } }
        /// <summary>
        /// Gets a value indicating whether access to the ChatListItemCollection
        /// is synchronized (thread-safe).
        /// </summary>
        bool ICollection.IsSynchronized { [MethodImpl(MethodImplOptions.NoInlining)] get { return true; } }
        /// <summary>
        /// Gets an object that can be used to synchronize access to the ChatListItemCollection
        /// </summary>
        object ICollection.SyncRoot { [MethodImpl(MethodImplOptions.NoInlining)] get { return this; } }
        
        // IEnumerable Members.
        /// <summary>
        /// Returns an enumerator that can iterate through the ChatListItemCollection.
        /// </summary>
        /// <returns>An IEnumerator for the entire ChatListItemCollection.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        IEnumerator IEnumerable.GetEnumerator()
        {
            // The count is read once when enumeration starts, so the loop runs over the items
            // present at that moment.
            for(int i=0, total=this.itemsCount; i<total; i++) 
                yield return itemsArray[i];
            yield break;
        }
    }
}

/*
 * Keeps an ordered list of CmSysButton objects that all belong to one owner form, stored in a
 * growable array. Add, AddRange and Insert set each button's OwnerForm to that owner. Add,
 * AddRange, Insert, RemoveAt and Clear call owner.Invalidate so the form repaints. EnsureCapacity
 * creates the array on first use, and count marks how many slots at the front are in use. The
 * untyped IList and ICollection members check the argument type and then hand off to the typed
 * methods, and Dispose disposes the stored buttons once.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
namespace CCWin
{
    public class CustomSysButtonCollection : IList, ICollection, IEnumerable, IDisposable
    {
        /// <summary>
        /// Number of used slots at the front of buttons; buttons.Length is the capacity, and slots
        /// from count onward are left null.
        /// </summary>
        private int count;
        /// <summary>
        /// Null until the first EnsureCapacity call, and set back to null by Clear.
        /// </summary>
        private CmSysButton[] buttons;
        /// <summary>
        /// Form given to every added or inserted button as OwnerForm and invalidated after
        /// structural changes.
        /// </summary>
        private TalteNiaMain owner;
        /// <summary>
        /// Set at the end of Dispose(bool) so later calls return at once.
        /// </summary>
        private bool disposed;

        public int Count
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.count;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public CustomSysButtonCollection(TalteNiaMain owner)
        {
            this.owner = owner;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void EnsureCapacity(int extra)
        {
            if (this.buttons == null)
            {
                this.buttons = new CmSysButton[System.Math.Max(extra, 4)];
                return;
            }

            if (this.count + extra > this.buttons.Length)
            {
                CmSysButton[] grown = new CmSysButton[System.Math.Max(this.count + extra, this.buttons.Length * 2)];
                this.buttons.CopyTo(grown, 0);
                this.buttons = grown;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public int IndexOf(CmSysButton item)
        {
            // Returns -1 both before any storage exists and when the button is absent.
            if (this.buttons == null)
            {
                return -1;
            }

            return System.Array.IndexOf<CmSysButton>(this.buttons, item);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Add(CmSysButton item)
        {
            if (item == null)
            {
                throw new ArgumentNullException("The value to add is NULL，添加的值为NULL");
            }

            // Capacity is reserved before the duplicate check, so adding a button already present
            // can still grow the array.
            this.EnsureCapacity(1);
            // A button already in the list is ignored silently, without an Invalidate call.
            if (-1 == this.IndexOf(item))
            {
                item.OwnerForm = this.owner;
                this.buttons[this.count++] = item;
                this.owner.Invalidate();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddRange(CmSysButton[] items)
        {
            if (items == null)
            {
                throw new ArgumentNullException("The value to add is NULL，添加的值为NULL");
            }

            // Room for every item is reserved up front, so the loop can write
            // this.buttons[this.count++] without checking bounds.
            this.EnsureCapacity(items.Length);
            try
            {
                foreach (CmSysButton button in items)
                {
                    // A null in the middle throws after the earlier items are already stored;
                    // those items stay in the list.
                    if (button == null)
                    {
                        throw new ArgumentNullException("The value to add is NULL，添加的值为NULL");
                    }

                    if (-1 == this.IndexOf(button))
                    {
                        button.OwnerForm = this.owner;
                        this.buttons[this.count++] = button;
                    }
                }
            }
            finally
            {
                // Runs even when a null item throws, so any items added before the exception still
                // trigger a repaint.
                this.owner.Invalidate();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Remove(CmSysButton item)
        {
            int index = this.IndexOf(item);
            if (-1 == index)
            {
                return;
            }

            this.RemoveAt(index);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RemoveAt(int index)
        {
            // Valid indexes run from 0 to count - 1, not up to the array's capacity.
            if (index < 0 || index >= this.count)
            {
                throw new System.IndexOutOfRangeException("Index is outside the bounds of this collection，索引超出了此集合的边界");
            }

            this.count--;
            // Shifts later items left by one. With count 3 and index 0, count becomes 2, then
            // buttons[0] = buttons[1] and buttons[1] = buttons[2].
            for (int i = index; i < this.count; i++)
            {
                this.buttons[i] = this.buttons[i + 1];
            }

            // Clears the vacated last slot so slots past count stay null and the removed button is
            // no longer referenced.
            this.buttons[this.count] = null;
            this.owner.Invalidate();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Clear()
        {
            // Drops the whole array instead of nulling slots, without disposing the buttons; the
            // next Add allocates a fresh 4-slot array.
            this.count = 0;
            this.buttons = null;
            this.owner.Invalidate();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Insert(int index, CmSysButton item)
        {
            // The index must name an existing item, so index == count throws, as does any index on
            // an empty list. Only Add and AddRange can append. Unlike Add, no duplicate check is
            // made.
            if (index < 0 || index >= this.count)
            {
                throw new System.IndexOutOfRangeException("Index is outside the bounds of this collection，索引超出了此集合的边界");
            }

            if (item == null)
            {
                throw new ArgumentNullException("The value to add is NULL，添加的值为NULL");
            }

            this.EnsureCapacity(1);
            // Shifts items right from the end, starting at the slot freed by EnsureCapacity. With
            // count 2 and index 0, buttons[2] = buttons[1], then buttons[1] = buttons[0], and the
            // item goes into slot 0.
            for (int i = this.count; i > index; i--)
            {
                this.buttons[i] = this.buttons[i - 1];
            }

            item.OwnerForm = this.owner;
            this.buttons[index] = item;
            this.count++;
            this.owner.Invalidate();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Contains(CmSysButton item)
        {
            return !(this.IndexOf(item) == -1);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CopyTo(System.Array array, int index)
        {
            if (array == null)
            {
                throw new System.ArgumentNullException("CopyTo field is null，复制到字段为Null");
            }

            if (this.buttons != null)
            {
                // Copies only the count used slots; nothing is copied if storage was never
                // allocated, and Array.Copy throws if the target is too small.
                System.Array.Copy(this.buttons, 0, array, index, this.count);
            }
        }

        public CmSysButton this[int index]
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (index >= 0 && index < this.count)
                {
                    return this.buttons[index];
                }

                throw new System.IndexOutOfRangeException("Index is outside the bounds of this collection，索引超出了此集合的边界");
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (index < 0 || index >= this.count)
                {
                    throw new IndexOutOfRangeException("Index is outside the bounds of this collection，索引超出了此集合的边界");
                }

                // Replaces the slot directly: no null check, no OwnerForm assignment and no
                // Invalidate call.
                this.buttons[index] = value;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        int IList.Add(System.Object value)
        {
            // The is test is false for null, so a null value throws ArgumentException rather than
            // ArgumentNullException.
            if (!(value is CmSysButton))
            {
                throw new System.ArgumentException("The value to add must be SysButton，添加的值必须为 CustomFormStyle");
            }

            this.Add((CmSysButton)value);
            // For a duplicate, Add stores nothing, so this returns the position of the existing
            // entry.
            return this.IndexOf((CmSysButton)value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void IList.Clear()
        {
            this.Clear();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        bool IList.Contains(System.Object value)
        {
            // A value of another type throws here instead of returning false.
            if (!(value is CmSysButton))
            {
                throw new System.ArgumentException("The value to add must be SysButton，添加的值必须为 CustomFormStyle");
            }

            return this.Contains((CmSysButton)value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        int IList.IndexOf(System.Object value)
        {
            if (!(value is CmSysButton))
            {
                throw new System.ArgumentException("The value to add must be SysButton，添加的值必须为 CustomFormStyle");
            }

            return this.IndexOf((CmSysButton)value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void IList.Insert(int index, System.Object value)
        {
            if (!(value is CmSysButton))
            {
                throw new System.ArgumentException("The value to add must be SysButton，添加的值必须为 CustomFormStyle");
            }

            this.Insert(index, (CmSysButton)value);
        }

        bool IList.IsFixedSize
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return false;
            }
        }

        bool IList.IsReadOnly
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return false;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void IList.Remove(System.Object value)
        {
            if (!(value is CmSysButton))
            {
                throw new System.ArgumentException("The value to add must be SysButton，添加的值必须为 CustomFormStyle");
            }

            this.Remove((CmSysButton)value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void IList.RemoveAt(int index)
        {
            this.RemoveAt(index);
        }

        System.Object IList.this[int index]
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Uses the typed indexer, so the same range check and exception apply.
                return this[index];
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (!(value is CmSysButton))
                {
                    throw new System.ArgumentException("The value to add must be SysButton，添加的值必须为 CustomFormStyle");
                }

                // Same as the typed setter, so OwnerForm is not assigned and the form is not
                // invalidated.
                this[index] = (CmSysButton)value;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void ICollection.CopyTo(System.Array array, int index)
        {
            this.CopyTo(array, index);
        }

        int ICollection.Count
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.count;
            }
        }

        bool ICollection.IsSynchronized
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return true;
            }
        }

        System.Object ICollection.SyncRoot
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this;
            }
        }

        System.Collections.IEnumerator IEnumerable.GetEnumerator()
        {
            // The iterator body starts on the first MoveNext, so count is read then; items added
            // later in the loop are not yielded.
            int length = this.count;
            for (int position = 0; position < length; position++)
            {
                yield return this.buttons[position];
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Dispose()
        {
            this.Dispose(true);
            // Dispose(true) has already done the cleanup, so the finalizer call is suppressed.
            System.GC.SuppressFinalize(this);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void Dispose(bool disposing)
        {
            if (this.disposed)
            {
                return;
            }

            // Buttons are disposed only on the explicit Dispose path. They remain in the array and
            // count is unchanged.
            if (disposing && this.buttons != null && this.buttons.Length > 0)
            {
                foreach (CmSysButton button in this.buttons)
                {
                    if (button != null)
                    {
                        button.Dispose();
                    }
                }
            }

            this.disposed = true;
        }
    }
}

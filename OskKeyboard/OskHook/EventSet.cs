/*
 * Keeps one combined delegate per EventKey, so that several handlers can be stored under a key and
 * called together. Add merges a handler into that key's multicast delegate. Remove takes a handler
 * out and drops the key once nothing is left. Raise calls whatever is stored, passing a sender and
 * EventArgs. Add, Remove and Raise lock the dictionary; the indexer does not.
 */
using System;
using System.Collections.Generic;

namespace OskHook
{
	public sealed class EventSet
	{
		#region Read-only Fields
		/// <summary>
		/// Also serves as the lock object for Add, Remove and Raise.
		/// </summary>
		private Dictionary<EventKey, Delegate> eventHandlers = new Dictionary<EventKey, Delegate>();
		#endregion

		#region Constructors
		public EventSet()
		{
		}
		#endregion

		#region Public Indexers
		public Delegate this[EventKey eventKey]
		{
			get
			{
				Delegate handler;

				// An unknown key gives null instead of the exception the dictionary's own indexer
				// would throw.
				if (this.eventHandlers.ContainsKey(eventKey))
				{
					handler = this.eventHandlers[eventKey];
				}
				else
				{
					handler = null;
				}

				return handler;
			}
		}
		#endregion

        #region  Fix Public Method

        /// <summary>
        /// ハンドラを追加
        /// </summary>
        /// <param name="eventKey"></param>
        /// <param name="handler"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Add(EventKey eventKey, Delegate handler)
        {
            lock (this.eventHandlers)
            {
                Delegate existingHandler;
                // When the key is absent, existingHandler stays null, so Combine returns just the
                // new handler.
                this.eventHandlers.TryGetValue(eventKey, out existingHandler);

                this.eventHandlers[eventKey] = Delegate.Combine(existingHandler, handler);
            }
        }



        /// <summary>
        /// ハンドラを削除
        /// </summary>
        /// <param name="eventKey"></param>
        /// <param name="handler"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Remove(EventKey eventKey, Delegate handler)
        {
            lock (this.eventHandlers)
            {
                Delegate existingHandler;
                // A key that was never registered has nothing to remove.
                if (!this.eventHandlers.TryGetValue(eventKey, out existingHandler))
                {
                    return;
                }

                // Delegate.Remove takes out the last matching occurrence and returns null once no
                // handler is left.
                existingHandler = Delegate.Remove(existingHandler, handler);

                if (existingHandler == null)
                {
                    this.eventHandlers.Remove(eventKey);
                }
                else
                {
                    this.eventHandlers[eventKey] = existingHandler;
                }
            }
        }


        /// <summary>
        /// イベントを呼び出し
        /// </summary>
        /// <param name="eventKey"></param>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Raise(EventKey eventKey, object sender, EventArgs e)
        {
            Delegate handler;
            lock (this.eventHandlers)
            {
                // Only the lookup is locked, so other threads may change the stored handlers while
                // this thread calls the delegate it fetched.
                this.eventHandlers.TryGetValue(eventKey, out handler);
            }
            if (handler != null)
            {
                // DynamicInvoke calls each handler through late binding, so an exception a handler
                // throws arrives wrapped in a TargetInvocationException.
                handler.DynamicInvoke(new object[] { sender, e });
            }
        }
        #endregion
    }
}

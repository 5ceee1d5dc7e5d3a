/*
 * Adds to a ThreadHelperBase subclass an event whose arguments carry a list of objects, which
 * handlers see through a read-only view. OnThreadHandler calls subscribers synchronously, with the
 * helper as sender.
 */
namespace CommonHelper.SingleClass
{
  #region

  using System;
  using System.Collections.Generic;
  using System.Collections.ObjectModel;

  #endregion

  public abstract class ThreadHandlerHelperBase<T> : ThreadHelperBase<T>
    where T : class
  {
    /// <summary>
    ///   事件触发
    /// </summary>
    public event EventHandler<ThreadEventArgs> ThreadHandler;

    /// <summary>
    ///   事件触发
    /// </summary>
    /// <param name="args"> 自定义事件参数 </param>
    public void OnThreadHandler(ThreadEventArgs args)
    {
      // With no subscribers the event is null, so calling it directly would throw.
      if (ThreadHandler != null)
      {
        ThreadHandler(this, args);
      }
    }
  }

  public class ThreadEventArgs : EventArgs
  {
    #region 属性

    /// <summary>
    ///   消息内容
    /// </summary>
    public ReadOnlyCollection<object> Lst
    {
      get
            {
        if (readOnlyCollection == null)
        {
          // The wrapper is built once and then cached. A null list yields null on every read.
          return lst == null ? null : (readOnlyCollection = lst.AsReadOnly());
        }
        return readOnlyCollection;
      }
    }

    #endregion

    #region 字段

    /// <summary>
    ///   消息内容列表
    /// </summary>
    private readonly List<object> lst;
    private ReadOnlyCollection<object> readOnlyCollection;

    #endregion

    #region 构造函数

    /// <summary>
    ///   构造函数
    /// </summary>
    /// <param name="lst"> 消息内容 </param>
    public ThreadEventArgs(List<object> lst)
    {
      // The caller's list is kept by reference, so later changes show through Lst.
      this.lst = lst;
    }

    #endregion
  }
}

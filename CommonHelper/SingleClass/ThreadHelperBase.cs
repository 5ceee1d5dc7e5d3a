/*
 * Gives derived types a lazily created singleton, plus a start/stop switch for a worker thread
 * that calls Internal_Start over and over. Start sets isStart, increases a run counter, and
 * records the flag in isStartLst. It then launches a thread whose loop checks the list entry at
 * that counter. Stop clears the flag and the entry, then calls Internal_Stop.
 */
using System.Collections.Generic;



using System.Threading;



namespace CommonHelper.SingleClass

{
    /// <summary>

    /// 线程辅助_基类

    /// </summary>

    public abstract class ThreadHelperBase<T> where T : class

    {

        private static T _Instance = null;

        /// <summary>

        /// 通过当前类的泛型特性 实例化 自身

        /// </summary>

        public static T Instance

        {

            get

            {

                if (_Instance != null)

                {

                    return _Instance;

                }

                else

                {

                    // T is created by full type name from its own assembly, which needs a public
                    // parameterless constructor. The result is cached in a static field shared by
                    // each closed ThreadHelperBase<T>.
                    T t = (T)System.Reflection.Assembly.GetAssembly(typeof(T)).CreateInstance(typeof(T).ToString());

                    _Instance = t;

                    return t;

                }

            }

        }



        private int IsStartflagindex = 0;

        /// <summary>
        /// Not created in this class; a derived class must assign it before Start.
        /// </summary>
        protected List<bool> isStartLst;



        #region ThreadHelper 线程辅助类





        protected bool isStart = false;



        protected bool IsBackground = false;



        /// <summary>

        /// 开始

        /// </summary>

        public void Start()

        {



            if (isStart)

            {

                return;

            }



            isStart = true;



            // Each Start gets a new index, which is passed to its thread.
            IsStartflagindex++;



            isStartLst.Add(isStart);



            StartTop(IsStartflagindex);



        }



        protected ThreadPriority Priority = ThreadPriority.Highest;



        protected virtual void StartTop(int index)

        {

            Thread th;



            th = new Thread(new ParameterizedThreadStart(_StartWhile));



            th.IsBackground = IsBackground;



            th.Priority = Priority;

            

            th.Start(index);



        }



        protected virtual void Internal_Start()

        {

        }



        /// <summary>

        /// 停止

        /// </summary>

        public void Stop()

        {



            isStart = false;



            if (IsStartflagindex != -1)

            {

                isStartLst[IsStartflagindex] = false;

            }



            Internal_Stop();

        }



        protected virtual void Internal_Stop()

        {

        }



        private void _StartWhile(object o)

        {

            // The entry is read again on every pass, so Internal_Start should return regularly for
            // Stop to take effect.
            while (isStartLst[(int)o])

            {

                Internal_Start();

            }

        }



        #endregion



    }

}

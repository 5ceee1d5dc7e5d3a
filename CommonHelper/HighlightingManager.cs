/*
 * Keeps a rectangle drawn with GdiHelper.DrawRegion on the window in SelectHandle. In selection
 * mode it is drawn once; otherwise a timer draws it again every 300 ms. Setting Target first draws
 * the old rectangle once more if its draw count is odd, then draws the new one and, outside
 * selection mode, restarts the timer with the count at one. Suspend makes Target ignore changes
 * until Resume.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
namespace CommonHelper
{
    /// <summary>
    /// 选择指定控件时显示高亮边框
    /// </summary>
    public class HighlightingManager : IDisposable
    {
        public IntPtr SelectHandle { set; get; }

        #region 绘制屏幕高亮框法
        private bool _SelectionMode = false;
        /// <summary>
        /// 获取或设置绘制虚线矩形
        /// </summary>
        public bool SelectionMode
        {
            get { return _SelectionMode; }
            set
            {
                // Clearing Target before the mode flips means the old rectangle is handled by the
                // old mode's rule.
                if (_SelectionMode != value)
                {
                    this.Target = Rectangle.Empty;
                    _SelectionMode = value;
                }
            }
        }
        Rectangle _Target = Rectangle.Empty;
        /// <summary>
        /// 目标矩形
        /// </summary>
        public Rectangle Target
        {
            set
            {
                if (_Target == value)
                {
                    return;
                }

                // While suspended the new value is dropped entirely, and the timer keeps drawing
                // the old rectangle.
                if (_IsSuspend)
                {
                    return;
                }
                else
                {
                    timer1.Enabled = false;
                }

                if (SelectionMode)
                {
                    // In selection mode the old target was drawn exactly once, so one more draw
                    // pairs it.
                    if (_Target != Rectangle.Empty)
                    {
                        GdiHelper.DrawRegion(_Target, SelectHandle);
                    }
                }
                else
                {
                    // _Count holds the number of draws of _Target. For example, the draw made when
                    // it was set plus two ticks gives 3, which is odd, so one extra draw makes the
                    // total even.
                    if (_Target != Rectangle.Empty && _Count % 2 != 0)
                    {
                        GdiHelper.DrawRegion(_Target, SelectHandle);
                    }
                }

                _Target = value;

                if (_Target == Rectangle.Empty)
                {
                    return;
                }
                GdiHelper.DrawRegion(_Target, SelectHandle);

                if (SelectionMode)
                {
                    return;
                }
                // The draw just made counts as the first.
                _Count = 1;
                timer1.Enabled = true;
            }
            get { return _Target; }
        }
        #endregion
        Timer timer1;
        bool _IsSuspend;
        int _Count = 0;
        public HighlightingManager()
        {

            //timer
            timer1 = new Timer();
            timer1.Interval = 300;
            timer1.Tick += OnTick;
            this._Target = Rectangle.Empty;
            SelectHandle = IntPtr.Zero;
        }

        /// <summary>
        /// 显示工具栏期间不能闪烁
        /// </summary>
        public void Suspend()
        {
            _IsSuspend = true;
        }
        /// <summary>
        /// 停止高亮框的定时绘制
        /// </summary>
        /// <param name="enbale"></param>
        public void IsContinueHight(bool enbale)
        {
            // Stops the timer whatever enbale holds, leaving the rectangle at its current draw
            // count.
            timer1.Enabled = false;
        }
        /// <summary>
        /// 继续显示灭高亮
        /// </summary>
        public void Resume()
        {
            _IsSuspend = false;
        }
        private void OnTick(object sender, EventArgs e)
        {
            // An empty target stops the timer instead of drawing.
            if (_Target != Rectangle.Empty)
            {
                GdiHelper.DrawRegion(_Target, SelectHandle);
                _Count++;
            }
            else
            {
                timer1.Enabled = false;
            }
        }

        public void Dispose()
        {
           
            if (timer1 != null)
            {
                timer1.Dispose();
            }
            GC.SuppressFinalize(this);
        }
    }
}

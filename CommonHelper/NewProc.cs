using System;

namespace CommonHelper
{
    /// <summary>
    /// 窗口过程
    /// </summary>
    public delegate int NewProc(IntPtr hwnd, int msg, int wParam, int lParam);
}

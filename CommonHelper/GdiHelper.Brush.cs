using System;
using System.Drawing;

namespace CommonHelper
{
    public static partial class GdiHelper
    {
        /// <summary>
        /// 创建高亮画刷（系统高亮色）
        /// </summary>
        public static IntPtr CreateHighlightBrush()
        {
            return WinAPI.CreateSolidBrush(ColorTranslator.ToWin32(SystemColors.Highlight));
        }
    }
}

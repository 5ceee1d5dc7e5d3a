using System;
using System.Collections.Generic;
using System.Drawing;
using CCWin.Win32;

namespace CCWin
{
    /// <summary>
    /// GDI 位图句柄的创建与释放
    /// </summary>
    public static class CommonHelperJia
    {
        /// <summary>
        /// A GDI bitmap of bitmap on background; its handle is kept in handles until DisposeObject.
        /// </summary>
        public static IntPtr GetBitMapInptr(Bitmap bitmap, Color background, List<IntPtr> handles)
        {
            IntPtr hBitmap = bitmap.GetHbitmap(background);
            handles.Add(hBitmap);
            return hBitmap;
        }

        public static void DisposeObject(List<IntPtr> handles)
        {
            foreach (IntPtr handle in handles)
            {
                NativeMethods.DeleteObject(handle);
            }
            handles.Clear();
        }
    }
}

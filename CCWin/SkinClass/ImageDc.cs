/*
 * Wraps a GDI memory device context with a bitmap selected into it, for off-screen drawing. Both
 * constructors run InitDC, which builds the memory DC from a temporary display DC, selects a new
 * compatible bitmap or the caller's bitmap into it, then frees the display DC. Dispose runs
 * DestroyImgDc, which restores the earlier bitmap and deletes the bitmap and memory DC.
 */
using System;
using System.Security.Permissions;
using CCWin.Win32;

namespace CCWin.SkinClass
{
    /// <summary>
    /// 图片dc
    /// </summary>
    [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
    public class ImageDc : IDisposable
    {
        int imgH, imgW;
        /// <summary>
        /// 图片dc
        /// </summary>
        public IntPtr Hdc { get; private set; }

        /// <summary>
        /// 图片
        /// </summary>
        public IntPtr HBmp { get; private set; }

        /// <summary>
        /// 之前的Bitmap
        /// </summary>
        IntPtr OldBmp = IntPtr.Zero;

        /// <summary>
        /// 实例化
        /// </summary>
        public ImageDc(int width, int height, IntPtr hBmp)
        {
            // A bitmap passed in here becomes owned by this object, so disposing deletes it.
            InitDC(width, height, hBmp);
        }

        /// <summary>
        /// 实例化
        /// </summary>
        public ImageDc(int width, int height)
        {
            InitDC(width, height, IntPtr.Zero);
        }

        /// <summary>
        /// 初始化一个按指定大小的缓冲区
        /// </summary>
        void InitDC(int width, int height, IntPtr hBmp)
        {
            IntPtr hdc = IntPtr.Zero;
            imgH = height;
            imgW = width;
            //创建屏幕兼容dc
            hdc = NativeMethods.CreateDCA("DISPLAY", "", "", 0);
            //创建兼容内存dc
            Hdc = NativeMethods.CreateCompatibleDC(hdc);

            if (hBmp == IntPtr.Zero) 
            {
                //创建兼容位图
                HBmp = NativeMethods.CreateCompatibleBitmap(hdc, width, height);
            }
            else
            {
                HBmp = hBmp;
            }

            //将位图选入到内存dc
            OldBmp = NativeMethods.SelectObject(Hdc, HBmp);

            // SelectObject returns zero on failure, so all handles are released at once and Hdc
            // and HBmp then read as zero.
            if (OldBmp == IntPtr.Zero)
            {
                DestroyImgDc();
            }

            //释放屏幕dc
            if (hdc != IntPtr.Zero)
            {
                NativeMethods.DeleteDC(hdc);
            }
        }

        private void DestroyImgDc() 
        {
            // The old bitmap goes back first because GDI will not delete a bitmap still selected
            // into a DC.
            if (OldBmp != IntPtr.Zero) 
            {
                NativeMethods.SelectObject(Hdc, OldBmp);
                OldBmp = IntPtr.Zero;
            }

            if (HBmp != IntPtr.Zero) 
            {
                NativeMethods.DeleteObject(HBmp);
                HBmp = IntPtr.Zero;
            }

            if (Hdc != IntPtr.Zero) 
            {
                NativeMethods.DeleteDC(Hdc);
                Hdc = IntPtr.Zero;
            }
        }

        /// <summary>
        /// Each handle is zeroed once released, so a second Dispose frees nothing again.
        /// </summary>
        public void Dispose()
        {
           this.DestroyImgDc();
        }
    }
}

/*
 * Wraps a GDI memory device context compatible with the display, with a bitmap selected into it,
 * so callers can draw off-screen through Hdc and reach the result through HBmp. The constructor
 * builds everything at once: a temporary display DC, a compatible memory DC, then the caller's
 * bitmap or a new compatible one. That bitmap is selected into the memory DC before the display DC
 * is deleted. Free undoes the steps in reverse and zeroes each handle, and Dispose is the public
 * way to reach it.
 */
using System;
using System.Security.Permissions;
using CCWin.Win32;

namespace CCWin.SkinControl
{
    /// <summary>
    /// Full trust is demanded because the class works through unmanaged GDI handles via
    /// NativeMethods.
    /// </summary>
    [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
    public class ImageDc:IDisposable
    {
        /// <summary>
        /// 高
        /// </summary>
        private int scan0;

        /// <summary>
        /// 宽
        /// </summary>
        private int stride;

        /// <summary>
        /// 在内存中创建一个与该设备兼容的设备 内存设备环境
        /// </summary>
        private IntPtr memoryHdc;

        /// <summary>
        /// CreateCompatibleBitmap函数创建一个与指定设备兼容的位图。
        /// </summary>
        private IntPtr hBmp;

        /// <summary>
        /// 选择一对象到指定的设备上下文环境中，该新对象替换先前的相同类型的对象。
        /// </summary>
        private IntPtr hOldBmp;

        /// <param name="width"></param>
        /// <param name="height"></param>
        /// <param name="hBmp"></param>
        public ImageDc(int width, int height, IntPtr hBmp)
        {
            // The supplied bitmap is taken over: Free deletes it on Dispose or after a failed
            // select, so the caller must not delete it as well.
            InitImageDc(width, height, hBmp);
        }

        /// <param name="width"></param>
        /// <param name="height"></param>
        public ImageDc(int width, int height)
        {
            // IntPtr.Zero tells InitImageDc to create a width by height bitmap compatible with the
            // display.
            InitImageDc(width, height, IntPtr.Zero);
        }

        /// <summary>
        /// 获取跟该显示卡兼容的内存映像DC句柄
        /// </summary>
        public IntPtr Hdc
        {
            // Zero after Dispose or after a failed initialisation.
            get { return memoryHdc; }
        }

        /// <summary>
        /// 获取跟该显示卡兼容的内存映像Bitmap句柄
        /// </summary>
        public IntPtr HBmp
        {
            get { return hBmp; }
        }
        /// <summary>
        /// 初始化内存设备环境
        /// </summary>
        /// <param name="width">图片宽度</param>
        /// <param name="height">图片高度</param>
        /// <param name="hBmp">图片标识</param>
        private void InitImageDc(int width, int height, IntPtr hBmp)
        {
            //目标位置的应用设备环境句柄
            IntPtr screenHdc = IntPtr.Zero;
            // The display DC serves only as the template for the memory DC and the bitmap, and it
            // is deleted at the end of this method.
            screenHdc = NativeMethods.CreateDCA("DISPLAY", "", "", 0);
            //在内存中创建一个与该设备兼容的设备 内存设备环境
            memoryHdc = NativeMethods.CreateCompatibleDC(screenHdc);

            if (hBmp != IntPtr.Zero)
                this.hBmp = hBmp;
            else
                this.hBmp = NativeMethods.CreateCompatibleBitmap(screenHdc, width, height);

            // SelectObject returns the bitmap previously in the DC, which is kept so Free can put
            // it back; a zero result means the select failed.
            this.hOldBmp = NativeMethods.SelectObject(memoryHdc, this.hBmp);
            if (this.hOldBmp == IntPtr.Zero)
            {
                // On failure every handle is released and zeroed, so Hdc and HBmp return zero and
                // stride and scan0 stay at 0.
                Free();
            }
            else
            {
                // stride keeps the width and scan0 the height, exactly as passed in, not read back
                // from the bitmap.
                this.stride = width;
                this.scan0 = height;
            }

            NativeMethods.DeleteDC(screenHdc);
            screenHdc = IntPtr.Zero;
        }


        /// <summary>
        /// 释放资源函数私有版
        /// </summary>
        private void Free()
        {
            if (this.hOldBmp != IntPtr.Zero)
            {
                // The original bitmap is restored first because GDI will not delete a bitmap that
                // is still selected into a DC.
                NativeMethods.SelectObject(this.memoryHdc, this.hOldBmp);
                this.hOldBmp = IntPtr.Zero;
            }

            if (this.hBmp != IntPtr.Zero)
            {
                NativeMethods.DeleteObject(this.hBmp);
                this.hBmp = IntPtr.Zero;
            }

            if (this.memoryHdc != IntPtr.Zero)
            {
                NativeMethods.DeleteDC(this.memoryHdc);
                this.memoryHdc = IntPtr.Zero;
            }
        }

        /// <summary>
        /// 释放资源函数
        /// </summary>
        public void Dispose()
        {
            // Free zeroes each handle it releases, so a second Dispose does nothing.
            Free();
        }
    }
}

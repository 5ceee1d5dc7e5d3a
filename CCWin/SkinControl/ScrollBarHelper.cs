using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using CCWin.Win32;
using CCWin.Win32.Struct;

namespace CCWin.SkinControl
{
    /// <summary>
    /// 竖直滚动条换皮：接管窗口的消息，系统画完滚动条后用图片重画在它上面
    /// </summary>
    public class ScrollBarHelper : NativeWindow
    {
        private const int WM_NCPAINT = 0x0085;
        private const int WM_NCDESTROY = 0x0082;
        private const int WM_VSCROLL = 0x0115;
        private const int WM_MOUSEWHEEL = 0x020A;
        private const int WM_KEYDOWN = 0x0100;
        private const int WM_LBUTTONUP = 0x0202;
        private const int WM_SIZE = 0x0005;
        private const int OBJID_VSCROLL = unchecked((int)0xFFFFFFFB);
        private const int STATE_SYSTEM_INVISIBLE = 0x00008000;

        private Bitmap upArrowImage, fillImage, downArrowImage, thumbTopImage, thumbMiddleImage, thumbBottomImage, buttonBackImage;

        [StructLayout(LayoutKind.Sequential)]
        private struct SCROLLBARINFO
        {
            public int cbSize;
            public RECT rcScrollBar;
            public int dxyLineButton;
            public int xyThumbTop;
            public int xyThumbBottom;
            public int reserved;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public int[] rgstate;
        }

        [DllImport("user32.dll")]
        private static extern bool GetScrollBarInfo(IntPtr hwnd, int idObject, ref SCROLLBARINFO psbi);

        /// <param name="buttonBackImage">drawn under each arrow</param>
        public ScrollBarHelper(IntPtr handle, Bitmap upArrowImage, Bitmap fillImage, Bitmap downArrowImage, Bitmap thumbTopImage, Bitmap thumbMiddleImage, Bitmap thumbBottomImage, Bitmap buttonBackImage)
        {
            this.upArrowImage = upArrowImage;
            this.fillImage = fillImage;
            this.downArrowImage = downArrowImage;
            this.thumbTopImage = thumbTopImage;
            this.thumbMiddleImage = thumbMiddleImage;
            this.thumbBottomImage = thumbBottomImage;
            this.buttonBackImage = buttonBackImage;
            this.AssignHandle(handle);
        }

        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            switch (m.Msg)
            {
                // Each of these can make the system draw its own bar again.
                case WM_NCPAINT:
                case WM_VSCROLL:
                case WM_MOUSEWHEEL:
                case WM_KEYDOWN:
                case WM_LBUTTONUP:
                case WM_SIZE:
                    DrawScrollBar();
                    break;
                case WM_NCDESTROY:
                    this.ReleaseHandle();
                    break;
            }
        }

        private void DrawScrollBar()
        {
            SCROLLBARINFO info = new SCROLLBARINFO();
            info.cbSize = Marshal.SizeOf(info);
            if (!GetScrollBarInfo(this.Handle, OBJID_VSCROLL, ref info) || (info.rgstate[0] & STATE_SYSTEM_INVISIBLE) != 0)
            {
                return;
            }
            RECT window = new RECT();
            NativeMethods.GetWindowRect(this.Handle, ref window);
            // The bar's rectangle is in screen coordinates; the window DC starts at the window's corner.
            Rectangle bar = Rectangle.FromLTRB(info.rcScrollBar.Left - window.Left, info.rcScrollBar.Top - window.Top, info.rcScrollBar.Right - window.Left, info.rcScrollBar.Bottom - window.Top);
            int button = info.dxyLineButton;
            IntPtr dc = NativeMethods.GetWindowDC(this.Handle);
            try
            {
                using (Graphics g = Graphics.FromHdc(dc))
                {
                    g.DrawImage(fillImage, bar);
                    g.DrawImage(buttonBackImage, bar.X, bar.Y, bar.Width, button);
                    g.DrawImage(buttonBackImage, bar.X, bar.Bottom - button, bar.Width, button);
                    g.DrawImage(upArrowImage, bar.X, bar.Y, bar.Width, button);
                    g.DrawImage(downArrowImage, bar.X, bar.Bottom - button, bar.Width, button);
                    // The thumb: its two ends at their own height, the middle stretched between them.
                    int top = bar.Y + info.xyThumbTop, bottom = bar.Y + info.xyThumbBottom;
                    if (bottom > top)
                    {
                        int end = Math.Min(thumbTopImage.Height, (bottom - top) / 2);
                        g.DrawImage(thumbTopImage, bar.X, top, bar.Width, end);
                        g.DrawImage(thumbMiddleImage, bar.X, top + end, bar.Width, bottom - top - 2 * end);
                        g.DrawImage(thumbBottomImage, bar.X, bottom - end, bar.Width, end);
                    }
                }
            }
            finally
            {
                NativeMethods.ReleaseDC(this.Handle, dc);
            }
        }
    }
}

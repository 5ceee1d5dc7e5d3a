/*
 * Finds toolbar windows inside the taskbar by chaining FindWindowEx lookups, then sends each one a
 * grid of synthetic mouse-move messages across its client area. RefreshNotification is the only
 * public entry point. It handles the notification-area toolbar first, then a toolbar directly
 * under Shell_TrayWnd, and skips either one whose handle is zero.
 */
using System;
using System.Windows.Forms;

using System.Runtime.InteropServices;

namespace CommonHelper
{
    public class TaskBarUtil 
    {
        /// <summary>
        /// Sent with wParam 0, so the moves report no buttons or modifier keys held.
        /// </summary>
        private const uint WM_MOUSEMOVE = 0x0200;

        [DllImport("user32.dll", EntryPoint = "FindWindowEx", SetLastError = true)]
        private static extern IntPtr SearchForWindow(IntPtr wndParent, IntPtr wndChildAfter, string lpsClass, string lpsWindow);



        [DllImport("user32.dll", EntryPoint = "GetClientRect")]
        private static extern bool GetClientRect(IntPtr hWnd, out RECT lpRect);



        [DllImport("user32.dll", EntryPoint = "SendMessage", CharSet = CharSet.Auto)]
        private static extern IntPtr SendMessage(IntPtr hWnd, uint nMessage, int wParam, int lParam);

        /// <summary>
        /// 刷新系统托盘
        /// </summary>
        public static void RefreshNotification()
        {
            var n_pHandle = GetNotificationHandle();
            if (n_pHandle != IntPtr.Zero)
              RefreshNotificationArea(n_pHandle);
            var t_pHandle = GetTaskBandWindowHandle();
            if (t_pHandle != IntPtr.Zero)
               RefreshNotificationArea(t_pHandle);
            
        }

        /// <summary>
        /// Steps x and y by 5 pixels up to the client rectangle's right and bottom edges; lParam
        /// packs y into the high word and x into the low word, so point (10, 15) becomes (15
        /// &lt;&lt; 16) + 10 = 983050.
        /// </summary>
        static void RefreshNotificationArea(IntPtr p)
        {
            RECT r;
            GetClientRect(p, out r);
            for (var x = 0; x < r.right; x += 5)
                for (var y = 0; y < r.bottom; y += 5)
                    SendMessage(p, WM_MOUSEMOVE, 0, (y << 16) + x);
        }

        /// <summary>
        /// Each lookup uses the previous handle as its parent; a zero from an earlier step is
        /// passed on rather than ending the chain.
        /// </summary>
        static IntPtr GetNotificationHandle()
        {
            // An empty window name matches only untitled windows, while the null used for
            // ToolbarWindow32 matches any title.
            IntPtr h = SearchForWindow(IntPtr.Zero, IntPtr.Zero, ("Shell_TrayWnd"), String.Empty);
            IntPtr t = SearchForWindow(h, IntPtr.Zero, "TrayNotifyWnd", String.Empty);
            IntPtr i = SearchForWindow(t, IntPtr.Zero, ("SysPager"), String.Empty);
            IntPtr o = SearchForWindow(i, IntPtr.Zero, ("ToolbarWindow32"), null);
            return o;
        }
        /// <summary>
        /// Looks only one level below Shell_TrayWnd, unlike the four-level chain above.
        /// </summary>
        static IntPtr GetTaskBandWindowHandle()
        {
            IntPtr h = SearchForWindow(IntPtr.Zero, IntPtr.Zero, ("Shell_TrayWnd"), String.Empty);
            IntPtr h2 = SearchForWindow(h, IntPtr.Zero, ("ToolbarWindow32"), null);
            return h2;
        }

        //=============================================
        // Private Types
        //=============================================

        private struct RECT
        {
            public int left;
            public int top;
            public int right;
            public int bottom;
        }
    
       
       
    }
}

using System;
using System.Runtime.InteropServices;

namespace CommonHelper
{
    /// <summary>
    /// Class GetSendMessage.
    /// </summary>
    public partial class GetSendMessage
    {
        /// <summary>
        /// Structure COPYDATASTRUCT
        /// </summary>
        public struct COPYDATASTRUCT
        {
            /// <summary>
            /// The dw data
            /// </summary>
            public IntPtr dwData;
            /// <summary>
            /// The cb data
            /// </summary>
            public int cbData;
            /// <summary>
            /// The lp data
            /// </summary>
            [MarshalAs(UnmanagedType.LPStr)]
            public string lpData;
        }
        /// <summary>
        /// The new proc
        /// </summary>
        NewProc newProc;
        /// <summary>
        /// The m1
        /// </summary>
        const int m1 = 74;
        /// <summary>
        /// The m2
        /// </summary>
        const int m2 = 1;
        /// <summary>
        /// The m3
        /// </summary>
        const int m3 = 2;
        /// <summary>
        /// Index of the window procedure for SetWindowLong.
        /// </summary>
        const int GWL_WNDPROC = -4;
        /// <summary>
        /// Message用のハンドル
        /// </summary>
        /// <value>The handle.</value>
        IntPtr Handle { get; set; } = IntPtr.Zero;

        /// <summary>
        /// Initializes a new instance of the <see cref="GetSendMessage"/> class.
        /// </summary>
        /// <param name="handle">The handle.</param>
        public GetSendMessage(IntPtr handle)
        {
            // This lets message m1 through the window message filter. Without it, messages sent
            // from lower-integrity processes are dropped before they reach WindowProc.
            ChangeWindowMessageFilter(m1, allowMessage);
            Handle = handle;
            // The delegate is held in a field so the garbage collector cannot free it while native
            // code still calls it through the window procedure pointer.
            newProc = new NewProc(WindowProc);
            // This replaces the window procedure. The previous one is kept in defaultProc so every
            // message can be passed on to it and Stop can put it back. The pointer is stored as a
            // 32-bit int.
            defaultProc = SetWindowProc(Handle, GWL_WNDPROC, newProc);
        }

        /// <summary>
        /// Stops this instance.
        /// </summary>
        public void Stop()
        {
            // The old procedure is restored only if subclassing returned a previous procedure and
            // a handle was given.
            if (defaultProc != 0 && Handle != IntPtr.Zero)
            {
                RestoreWindowProc(Handle, GWL_WNDPROC, defaultProc);
            }
            // This withdraws the message permission granted in the constructor.
            ChangeWindowMessageFilter(m1, filterMessage);
        }

        /// <summary>
        /// Handles the <see cref="E:GetMessage" /> event.
        /// </summary>
        public event System.EventHandler<System.ResolveEventArgs> GetMessageEvent;
        /// <summary>
        /// The window procedure.
        /// </summary>
        /// <param name="hwnd">The HWND.</param>
        /// <param name="uMsg">The u MSG.</param>
        /// <param name="wParam">The w parameter.</param>
        /// <param name="lParam">The l parameter.</param>
        /// <returns>System.Int32.</returns>
        private int WindowProc(IntPtr hwnd, int uMsg, int wParam, int lParam)
        {
            if (m1 == uMsg)
            {
                // lParam is read as a pointer to a COPYDATASTRUCT, and lpData is marshalled as an
                // ANSI string.
                var s = (COPYDATASTRUCT)System.Runtime.InteropServices.Marshal.PtrToStructure((System.IntPtr)lParam, typeof(COPYDATASTRUCT));
                if (GetMessageEvent != null)
                {
                    // The sender is always null, and the received text is carried in
                    // ResolveEventArgs.Name.
                    GetMessageEvent(null, new ResolveEventArgs(s.lpData));
                }
            }
            // Every message is forwarded to the previous procedure, including m1, so the window's
            // normal handling still runs.
            return CallWindowProc(defaultProc, hwnd, uMsg, wParam, lParam);
        }

        #region Field
        /// <summary>
        /// The allow message flag
        /// </summary>
        int allowMessage = m2;
        /// <summary>
        /// The m filter message
        /// </summary>
        int filterMessage = m3;
        /// <summary>
        /// The default window procedure
        /// </summary>
        int defaultProc;
        #endregion

        #region P/Invoke
        /// <summary>
        /// Changes the window message filter.
        /// </summary>
        /// <param name="p0">System.UInt32.</param>
        /// <param name="p1">System.Int32.</param>
        /// <returns>System.Boolean.</returns>
        [DllImport("user32", EntryPoint = "ChangeWindowMessageFilter")]
        static extern bool ChangeWindowMessageFilter(uint p0, int p1);
        /// <summary>
        /// Sets a new window procedure.
        /// </summary>
        /// <param name="p0">System.IntPtr.</param>
        /// <param name="p1">System.Int32.</param>
        /// <param name="p2">The p2.</param>
        /// <returns>System.Int32.</returns>
        [DllImport("user32.dll", EntryPoint = "SetWindowLongA")]
        static extern int SetWindowProc(System.IntPtr p0, int p1, NewProc p2);
        /// <summary>
        /// Restores a previous window procedure.
        /// </summary>
        /// <param name="p0">System.IntPtr.</param>
        /// <param name="p1">System.Int32.</param>
        /// <param name="p2">System.Int32.</param>
        /// <returns>System.Int32.</returns>
        [DllImport("user32.dll", EntryPoint = "SetWindowLongA")]
        static extern int RestoreWindowProc(System.IntPtr p0, int p1, int p2);
        /// <summary>
        /// Calls the given window procedure.
        /// </summary>
        /// <param name="p0">System.Int32.</param>
        /// <param name="p1">System.IntPtr.</param>
        /// <param name="p2">System.Int32.</param>
        /// <param name="p3">System.Int32.</param>
        /// <param name="p4">System.Int32.</param>
        /// <returns>System.Int32.</returns>
        [DllImport("user32.dll", EntryPoint = "CallWindowProc")]
        static extern int CallWindowProc(int p0, System.IntPtr p1, int p2, int p3, int p4);
        #endregion
    }
}

using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace OskHook
{
	/// <summary>
	/// 低レベルキーボードフック
	/// </summary>
	// Reports each key released on any keyboard, keys sent by SendInput included.
	public class UserActivityHook
	{
		#region Windows
		private delegate IntPtr HookProc(int nCode, IntPtr wParam, IntPtr lParam);

		[StructLayout(LayoutKind.Sequential)]
		private struct KBDLLHOOKSTRUCT
		{
			public uint vkCode;
			public uint scanCode;
			public uint flags;
			public uint time;
			public UIntPtr dwExtraInfo;
		}

		private const int WH_KEYBOARD_LL = 13;
		private const int WM_KEYUP = 0x0101;
		private const int WM_SYSKEYUP = 0x0105;

		[DllImport("user32.dll", SetLastError = true)]
		private static extern IntPtr SetWindowsHookEx(int idHook, HookProc lpfn, IntPtr hMod, uint dwThreadId);

		[DllImport("user32.dll", SetLastError = true)]
		private static extern bool UnhookWindowsHookEx(IntPtr hhk);

		[DllImport("user32.dll")]
		private static extern IntPtr CallNextHookEx(IntPtr hhk, int nCode, IntPtr wParam, IntPtr lParam);
		#endregion

		#region Fields
		private static readonly EventKey KeyUpEvent = new EventKey();
		private readonly EventSet events = new EventSet();
		private IntPtr keyboardHook;
		// Held here so that the collector keeps the delegate while Windows calls it.
		private HookProc keyboardHookProcedure;
		#endregion

		#region Events
		public event KeyEventHandler KeyUp
		{
			add { this.events.Add(KeyUpEvent, value); }
			remove { this.events.Remove(KeyUpEvent, value); }
		}
		#endregion

		#region Public Methods
		/// <summary>
		/// フックを開始
		/// </summary>
		public void Start()
		{
			if (this.keyboardHook != IntPtr.Zero)
			{
				return;
			}
			this.keyboardHookProcedure = KeyboardHookProc;
			this.keyboardHook = SetWindowsHookEx(WH_KEYBOARD_LL, this.keyboardHookProcedure, Marshal.GetHINSTANCE(typeof(UserActivityHook).Module), 0);
			if (this.keyboardHook == IntPtr.Zero)
			{
				throw new Win32Exception(Marshal.GetLastWin32Error());
			}
		}

		/// <summary>
		/// フックを停止
		/// </summary>
		public void Stop()
		{
			if (this.keyboardHook != IntPtr.Zero)
			{
				UnhookWindowsHookEx(this.keyboardHook);
				this.keyboardHook = IntPtr.Zero;
			}
		}
		#endregion

		private IntPtr KeyboardHookProc(int nCode, IntPtr wParam, IntPtr lParam)
		{
			if (nCode >= 0 && ((int)wParam == WM_KEYUP || (int)wParam == WM_SYSKEYUP))
			{
				KBDLLHOOKSTRUCT data = (KBDLLHOOKSTRUCT)Marshal.PtrToStructure(lParam, typeof(KBDLLHOOKSTRUCT));
				this.events.Raise(KeyUpEvent, this, new KeyEventArgs((Keys)data.vkCode));
			}
			return CallNextHookEx(this.keyboardHook, nCode, wParam, lParam);
		}
	}
}

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using App.Controls;

namespace OskKeyboard
{
    partial class OskKeyboardForm
    {
        #region Windows
        [StructLayout(LayoutKind.Sequential)]
        private struct INPUT
        {
            public uint type;
            public INPUTUNION u;
        }

        // MOUSEINPUT is the largest member, so it gives the union, and INPUT, the size that
        // SendInput checks against cbSize.
        [StructLayout(LayoutKind.Explicit)]
        private struct INPUTUNION
        {
            [FieldOffset(0)] public MOUSEINPUT mi;
            [FieldOffset(0)] public KEYBDINPUT ki;
        }

        [StructLayout(LayoutKind.Sequential)]
        private struct MOUSEINPUT
        {
            public int dx;
            public int dy;
            public uint mouseData;
            public uint dwFlags;
            public uint time;
            public IntPtr dwExtraInfo;
        }

        [StructLayout(LayoutKind.Sequential)]
        private struct KEYBDINPUT
        {
            public ushort wVk;
            public ushort wScan;
            public uint dwFlags;
            public uint time;
            public IntPtr dwExtraInfo;
        }

        private const uint INPUT_KEYBOARD = 1;
        private const uint KEYEVENTF_KEYUP = 0x0002;
        private const int WS_EX_NOACTIVATE = 0x08000000;

        [DllImport("user32.dll", SetLastError = true)]
        private static extern uint SendInput(uint nInputs, INPUT[] pInputs, int cbSize);
        #endregion

        private Point dragStart;

        public OskKeyboardForm()
        {
            RunStartup();
            InitializeComponent();
            activityHook.KeyUp += ActivityHook_KeyUp;
        }

        /// <summary>
        /// The keyboard is never activated, so the focus stays in the window that gets its keys.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                cp.ExStyle |= WS_EX_NOACTIVATE;
                return cp;
            }
        }

        private void OskKeyboardForm_Load(object sender, EventArgs e)
        {
            // Bottom centre of the working area.
            Rectangle area = GetWorkingArea(this);
            SetFormLocation(this, new Point(area.Left + (area.Width - GetWidth(this)) / 2, area.Bottom - GetHeight(this)));
            SetOkFlag(capsKey, Control.IsKeyLocked(Keys.CapsLock));
        }

        private void OskKeyboardForm_Shown(object sender, EventArgs e)
        {
            // The keys work without the hook; only Caps Lock pressed elsewhere goes unseen.
            try
            {
                activityHook.Start();
            }
            catch (Exception ex)
            {
                LogMessage(ConcatText(ex.Message, Environment.NewLine));
            }
        }

        /// <summary>
        /// RaiseClosing calls this override again, so the base class is called here directly.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);
            if (!e.Cancel)
            {
                StopActivityHook(activityHook);
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (GetMouseButton(e) == MouseButtons.Left)
            {
                dragStart = GetMouseLocation(e);
            }
            base.OnMouseDown(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            // The form holds the mouse from its button down, so a move with the left button down
            // drags it by the distance from where the button went down.
            if (GetMouseButton(e) == MouseButtons.Left)
            {
                Point form = GetFormLocation(this);
                Point mouse = GetMouseLocation(e);
                SetFormLocation(this, new Point(form.X + mouse.X - dragStart.X, form.Y + mouse.Y - dragStart.Y));
            }
            base.OnMouseMove(e);
        }

        private void Key_Click(object sender, EventArgs e)
        {
            short code = GetStateCode(sender);
            if (code == (short)Keys.Escape)
            {
                Close();
                return;
            }
            if (sender == shiftKey)
            {
                SetOkFlag(shiftKey, !IsOkEnabled(shiftKey));
                return;
            }
            // Shift stays down for the next key only.
            bool shift = IsOkEnabled(shiftKey);
            if (shift)
            {
                SetOkFlag(shiftKey, false);
            }
            SendKey(code, shift);
        }

        /// <summary>
        /// Caps Lock, from any keyboard and from this one through SendInput, turns the caps key over.
        /// </summary>
        private void ActivityHook_KeyUp(object sender, KeyEventArgs e)
        {
            if (GetKeyValue(e) == (int)Keys.CapsLock)
            {
                SetOkFlag(capsKey, !IsOkEnabled(capsKey));
            }
        }

        /// <summary>
        /// The letters show in capitals while exactly one of shift and caps is down.
        /// </summary>
        private void StickyKey_CheckChanged(object sender, CheckChangedEventArgs e)
        {
            bool upper = IsOkEnabled(shiftKey) != IsOkEnabled(capsKey);
            for (int i = 0; i < GetItemCount(charKeys); i++)
            {
                object text = ((char)GetStateCode(charKeys[i])).ToString();
                SetText(charKeys[i], upper ? text : ToLowerText(text));
            }
        }

        private void SendKey(short code, bool shift)
        {
            List<INPUT> inputs = new List<INPUT>();
            if (shift)
            {
                inputs.Add(KeyInput((short)Keys.ShiftKey, 0));
            }
            inputs.Add(KeyInput(code, 0));
            inputs.Add(KeyInput(code, KEYEVENTF_KEYUP));
            if (shift)
            {
                inputs.Add(KeyInput((short)Keys.ShiftKey, KEYEVENTF_KEYUP));
            }
            INPUT[] input = inputs.ToArray();
            if (SendInput((uint)input.Length, input, GetMarshalSize(input[0])) == 0)
            {
                LogMessage(ConcatText(nameof(SendInput), " " + GetLastError() + Environment.NewLine));
            }
        }

        private static INPUT KeyInput(short code, uint flags)
        {
            INPUT input = new INPUT();
            input.type = INPUT_KEYBOARD;
            input.u.ki.wVk = (ushort)code;
            input.u.ki.dwFlags = flags;
            return input;
        }
    }
}

/*
 * Registers a system-wide hotkey from a modifier set and a key, and raises HotKeyTrigger when it
 * is pressed. The Key and KeyModifier setters call RegisterKey every time, and Enabled calls it
 * only when its value changes. RegisterKey lazily creates a message-only window, pins the
 * component with a GCHandle and registers under this instance's Id. The nested window matches
 * incoming hotkey messages against Id and calls back into the component. Disabling, clearing Key
 * or disposing unregisters the hotkey and tears the window down.
 */
using System;

namespace CCWin.SkinControl
{
    [System.ComponentModel.DefaultProperty("Key")]
    [System.ComponentModel.DefaultEvent("HotKeyTrigger")]
    public class SkinHotKey : System.ComponentModel.Component
    {
        /// <summary>
        /// Hotkey id used for both native register and unregister calls, and matched against each
        /// message's wParam.
        /// </summary>
        private int _id;
        private M_Model.KeyModifiers _kmodifier;
        private System.Windows.Forms.Keys _key;
        /// <summary>
        /// Set only when a native call succeeds, so a failed registration leaves it false without
        /// throwing.
        /// </summary>
        private bool _Registered;
        private bool _Enabled;
        /// <summary>
        /// Captured once, when the GCHandle is first allocated, and reused for every later register
        /// and unregister call.
        /// </summary>
        private IntPtr _hwn;
        private object _Tag;
        private HotKeyWindow hkWindow;
        /// <summary>
        /// Its IsAllocated state tells RegisterKey and Dispose whether the window has already been
        /// set up.
        /// </summary>
        private System.Runtime.InteropServices.GCHandle gCHandle;
        [System.ComponentModel.Category("Skin")]
        [System.ComponentModel.Browsable(false)]
        public int Id
        {
            get
            {
                return _id;
            }
        }
        [System.ComponentModel.Category("Skin")]
        [System.ComponentModel.Description("辅助按键，多辅助键写法  Alt, Ctrl")]
        public M_Model.KeyModifiers KeyModifier
        {
            get
            {
                return _kmodifier;
            }
            set
            {
                _kmodifier = value;
                RegisterKey();
            }
        }
        [System.ComponentModel.Category("Skin")]
        [System.ComponentModel.Description("按键，必须填写按键，请勿添加修饰键，修饰键在辅助键 KeyModifier 属性那边设置")]
        public System.Windows.Forms.Keys Key
        {
            get
            {
                return _key;
            }
            set
            {
                _key = value;
                RegisterKey();
            }
        }
        [System.ComponentModel.Category("Skin")]
        [System.ComponentModel.Browsable(false)]
        public bool IsRegistered
        {
            get
            {
                return _Registered;
            }
        }
        [System.ComponentModel.Category("Skin")]
        [System.ComponentModel.Description("是否启用")]
        public bool Enabled
        {
            get
            {
                return _Enabled;
            }
            set
            {
                // Returning early on an unchanged value skips a needless unregister and
                // re-register cycle.
                if (_Enabled == value)
                {
                    return;
                }
                _Enabled = value;
                RegisterKey();
            }
        }

        [System.ComponentModel.Browsable(false)]
        public IntPtr Handle
        {
            get
            {
                return _hwn;
            }
        }

        [System.ComponentModel.Category("Skin")]
        public object Tag
        {
            get
            {
                return _Tag;
            }
            set
            {
                _Tag = value;
            }
        }

        public SkinHotKey()
        {
            Random ra = new Random();
            // Next(1, 1000) yields 1 to 999, so Id is never zero, which the check in WndProc
            // relies on.
            _id = ra.Next(1, 1000);
        }

        ///
        /// 注册快捷键 修饰键+按键
        ///
        private void regKeys()
        {
            if (CCWin.Win32.NativeMethods.RegisterHotKey(_hwn, this._id, _kmodifier, _key))
            {
                _Registered = true;
            }
        }
        ///
        /// 注销快捷键
        ///
        private void unRegKey()
        {
            if (CCWin.Win32.NativeMethods.UnregisterHotKey(_hwn, this._id))
            {
                _Registered = false;
            }
        }

        private void RegisterKey()
        {
            // With no key set there is nothing to register, so changing KeyModifier first and Key
            // afterwards only registers on the Key assignment.
            // A key cleared while its window exists is torn down like a disable.
            if (_key ==0 && !gCHandle.IsAllocated)
            {
                return;
            }
            if (base.DesignMode)
            {
                return;
            }
            // Registration needs both flags, and Enabled defaults to false, so nothing registers
            // until Enabled is set.
            if (_Enabled && _key != 0)
            {
                if (hkWindow == null)
                {
                    hkWindow = new HotKeyWindow(this);
                }
                // The same Id is reused, so the old combination is removed first; changing Key
                // from F5 to F6 unregisters F5 before F6 is registered.
                if (_Registered)
                {
                    unRegKey();
                }
                if (!gCHandle.IsAllocated)
                {
                    // A normal GCHandle keeps the component reachable while the window can still
                    // call back into it.
                    gCHandle = System.Runtime.InteropServices.GCHandle.Alloc(this);
                    hkWindow.EnsureHandleCreated();
                    _hwn = hkWindow.Handle;
                }
                regKeys();
            }
            else
            {
                // Unregistering happens before DestroyHandle, while _hwn still names a live
                // window.
                unRegKey();
                if (!gCHandle.IsAllocated)
                {
                    return;
                }
                if (hkWindow != null)
                {
                    hkWindow.DestroyHandle();
                }
                // Freeing the handle resets IsAllocated, so the next enable recreates the window
                // and refreshes _hwn.
                gCHandle.Free();
            }
        }

        #region 窗体对象
        private class HotKeyWindow : System.Windows.Forms.NativeWindow
        {
            private object owner;
            private static System.Runtime.InteropServices.HandleRef HWND_MESSAGE = new System.Runtime.InteropServices.HandleRef(null, new System.IntPtr(-3));

            ///
            /// 初始化窗体并绑定快捷键对象
            ///
            /// 快捷键对象
            public HotKeyWindow(SkinHotKey obj)
            {
                owner = obj;
            }
            /// 
            /// 创建窗体
            /// 
            public bool EnsureHandleCreated()
            {
                System.Windows.Forms.CreateParams cp;
                if (this.Handle == System.IntPtr.Zero)
                {
                    cp = new System.Windows.Forms.CreateParams();
                    cp.Style = 0;
                    cp.ExStyle = 0;
                    cp.ClassStyle = 0;
                    cp.Caption = this.GetType().Name;
                    // Only on NT platforms does the window get the message-only parent; elsewhere
                    // it is created with zero styles and no parent.
                    if (System.Environment.OSVersion.Platform == System.PlatformID.Win32NT)
                    {
                        cp.Parent = (IntPtr)HWND_MESSAGE;
                    }
                    this.CreateHandle(cp);
                }
                // RegisterKey ignores this result and reads Handle directly.
                return (this.Handle != System.IntPtr.Zero);
            }
            /// 
            /// Override WndProc to process messages
            /// 
            protected override void WndProc(ref System.Windows.Forms.Message m)
            {
                if (m.Msg == 0x312 && ((SkinHotKey)owner).Id != 0)
                {
                    // wParam carries the id given at registration; comparing the string forms is
                    // equivalent to comparing the numbers.
                    if (m.WParam.ToString().Equals(((SkinHotKey)owner).Id.ToString()))
                    {
                        ((SkinHotKey)owner).OnTriggerHotKey(new HotKeyEventArgs(((SkinHotKey)owner).KeyModifier, ((SkinHotKey)owner).Key));
                    }
                }
                // Every message, including a handled hotkey, still passes on to default
                // processing.
                base.WndProc(ref m);
            }
        }

        #endregion
        protected override void Dispose(bool disposing)
        {
            // Dispose unregisters first, while the window may still exist, and destroys the handle
            // only when disposing is true.
            unRegKey();
            if (disposing && hkWindow != null)
            {
                if (hkWindow.Handle != IntPtr.Zero)
                {
                    hkWindow.DestroyHandle();
                }
            }
            if (gCHandle.IsAllocated)
            {
                gCHandle.Free();
            }
            // Clearing these leaves the component in its disabled state.
            _Enabled = false;
            hkWindow = null;
            base.Dispose(disposing);
        }
        protected void OnTriggerHotKey(HotKeyEventArgs e)
        {
            // With no subscribers the press is dropped; otherwise handlers run on the thread that
            // pumps the window's messages.
            if (this.HotKeyTrigger != null)
            {
                HotKeyTrigger(this, e);
            }
        }

        [System.ComponentModel.Category("Skin")]
        [System.ComponentModel.Description("热键被按下时发生")]
        public event EventHandler<HotKeyEventArgs> HotKeyTrigger;
      
    }
}

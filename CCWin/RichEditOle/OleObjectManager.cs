using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using CCWin.SkinControl.Internals;

namespace RichEditOle
{
    /// <summary>
    /// 富文本框的 OLE 对象管理：通过 richedit 的 IRichEditOle 列出嵌入的控件，把控件嵌入光标处或指定位置
    /// </summary>
    internal class OleObjectManager
    {
        private const int EM_GETOLEINTERFACE = 0x0400 + 60;
        private const int REO_CP_SELECTION = -1;
        private const uint REO_GETOBJ_POLEOBJ = 0x00000001;
        private const uint REO_BELOWBASELINE = 0x00000002;
        private const uint DVASPECT_CONTENT = 1;
        private const uint STGM_READWRITE_SHARE_EXCLUSIVE_CREATE = 0x00000002 | 0x00000010 | 0x00001000;
        private static Guid IID_IOleObject = new Guid("00000112-0000-0000-C000-000000000046");

        private readonly IRichEditOle richEditOle;

        [DllImport("user32.dll")]
        private static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, out IntPtr lParam);

        [DllImport("ole32.dll")]
        private static extern int CreateILockBytesOnHGlobal(IntPtr hGlobal, bool fDeleteOnRelease, out IntPtr ppLkbyt);

        [DllImport("ole32.dll")]
        private static extern int StgCreateDocfileOnILockBytes(IntPtr plkbyt, uint grfMode, uint reserved, out IntPtr ppstgOpen);

        [DllImport("ole32.dll")]
        private static extern int OleSetContainedObject([MarshalAs(UnmanagedType.IUnknown)] object pUnk, bool fContained);

        public OleObjectManager(RichTextBox richTextBox)
        {
            IntPtr pointer;
            // The message answers 0 and no interface from a window that is no OLE rich edit: it then holds no objects.
            if (SendMessage(richTextBox.Handle, EM_GETOLEINTERFACE, IntPtr.Zero, out pointer) != IntPtr.Zero)
            {
                richEditOle = (IRichEditOle)Marshal.GetTypedObjectForIUnknown(pointer, typeof(IRichEditOle));
                Marshal.Release(pointer);
            }
        }

        /// <summary>
        /// 列出所有嵌入对象，各带其 IOleObject 指针
        /// </summary>
        public List<REOBJECT> GetObjects()
        {
            List<REOBJECT> list = new List<REOBJECT>();
            for (int i = 0, count = richEditOle == null ? 0 : richEditOle.GetObjectCount(); i < count; i++)
            {
                REOBJECT reObject = new REOBJECT();
                reObject.cbStruct = Marshal.SizeOf(reObject);
                richEditOle.GetObject(i, ref reObject, REO_GETOBJ_POLEOBJ);
                list.Add(reObject);
            }
            return list;
        }

        /// <summary>
        /// 在光标处嵌入控件
        /// </summary>
        public void InsertControl(Control control)
        {
            InsertControl(control, REO_CP_SELECTION, 0);
        }

        /// <summary>
        /// 在指定位置嵌入控件，dwUser 随对象保存（图片 10000，表情为其编号）
        /// </summary>
        public void InsertControl(Control control, int position, uint dwUser)
        {
            IntPtr lockBytes, storage, clientSite, oleObject;
            CreateILockBytesOnHGlobal(IntPtr.Zero, true, out lockBytes);
            StgCreateDocfileOnILockBytes(lockBytes, STGM_READWRITE_SHARE_EXCLUSIVE_CREATE, 0, out storage);
            richEditOle.GetClientSite(out clientSite);
            // A Windows Forms control is an OLE object: its COM wrapper answers IOleObject.
            IntPtr unknown = Marshal.GetIUnknownForObject(control);
            Marshal.QueryInterface(unknown, ref IID_IOleObject, out oleObject);
            Marshal.Release(unknown);
            OleSetContainedObject(control, true);
            REOBJECT reObject = new REOBJECT();
            reObject.cbStruct = Marshal.SizeOf(reObject);
            reObject.posistion = position;
            reObject.clsid = Marshal.GenerateGuidForType(control.GetType());
            reObject.poleobj = oleObject;
            reObject.pstg = storage;
            reObject.polesite = clientSite;
            reObject.dvaspect = DVASPECT_CONTENT;
            reObject.dwFlags = REO_BELOWBASELINE;
            reObject.dwUser = dwUser;
            richEditOle.InsertObject(ref reObject);
            // The rich edit holds its own references now.
            Marshal.Release(oleObject);
            Marshal.Release(clientSite);
            Marshal.Release(storage);
            Marshal.Release(lockBytes);
        }
    }
}

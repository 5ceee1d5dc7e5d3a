using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace CCWin.SkinControl.Internals
{
    /// <summary>
    /// richedit 的 REOBJECT：富文本中一个嵌入对象的描述
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct REOBJECT
    {
        public int cbStruct;
        /// <summary>
        /// The object's character position (cp).
        /// </summary>
        public int posistion;
        public Guid clsid;
        public IntPtr poleobj;
        public IntPtr pstg;
        public IntPtr polesite;
        public Size sizel;
        public uint dvaspect;
        public uint dwFlags;
        public uint dwUser;
    }

    /// <summary>
    /// richedit 的 CHARRANGE
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct CHARRANGE
    {
        public int cpMin;
        public int cpMax;
    }
}

using System;

namespace M_Model
{
    /// <summary>
    /// 热键修饰键（RegisterHotKey 的标志位）
    /// </summary>
    [Flags]
    public enum KeyModifiers
    {
        None = 0,
        Alt = 1,
        Control = 2,
        Shift = 4,
        Windows = 8
    }
}

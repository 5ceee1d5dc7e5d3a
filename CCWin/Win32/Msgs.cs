namespace CCWin.Win32.Const
{
    /// <summary>
    /// Windows 消息
    /// </summary>
    public static class Msgs
    {
        public const int WM_PAINT = 0x000F;
        public const int WM_NCCALCSIZE = 0x0083;
        public const int WM_NCPAINT = 0x0085;
    }
}

namespace CCWin.SkinControl
{
    /// <summary>
    /// 颜色选择模式：色调横向、亮度纵向
    /// </summary>
    public enum ColorSelectMode
    {
        HueLuminance = 0
    }
}

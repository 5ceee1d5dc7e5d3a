namespace CCWin.SkinControl
{
    /// <summary>
    /// 按钮的绘制方式：不绘制(系统样式)、按状态绘图片、按底色绘制
    /// </summary>
    public enum DrawStyle
    {
        None = 0,
        Img = 1,
        Draw = 2
    }
}

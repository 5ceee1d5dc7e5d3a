namespace CCWin.SkinControl
{
    /// <summary>
    /// 滑块条的绘画模式
    /// </summary>
    public enum HSLTrackBarStyle
    {
        Img = 0,
        Opacity = 1,
        Saturation = 2
    }
}

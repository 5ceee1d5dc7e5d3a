namespace CCWin.SkinControl
{
    /// <summary>
    /// Lists three choices, None, Image and Draw, numbered 0 to 2.
    /// </summary>
    public enum CaptionImageStyle
    {
        None = 0,
        Image = 1,
        Draw = 2
    }
}

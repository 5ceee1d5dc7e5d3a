namespace CCWin.SkinControl
{
    /// <summary>
    /// Lists four sides, with Top as 0, so an unset value reads as Top.
    /// </summary>
    public enum CaptionStyle
    {
        Top = 0,
        Left = 1,
        Bottom = 2,
        Right = 3
    }
}

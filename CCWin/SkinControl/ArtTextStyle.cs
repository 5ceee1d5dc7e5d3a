namespace CCWin.SkinControl
{
    /// <summary>
    /// Lists five text styles, with None as 0 and Anamorphosis as 4.
    /// </summary>
    public enum ArtTextStyle
    {
        None = 0,
        Border = 1,
        Relievo = 2,
        Forme = 3,
        Anamorphosis = 4
    }
}

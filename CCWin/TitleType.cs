namespace CCWin
{
    /// <summary>
    /// Lists three title kinds, None, EffectTitle and Title, numbered 0 to 2.
    /// </summary>
    public enum TitleType
    {
        None = 0,
        EffectTitle = 1,
        Title = 2
    }
}

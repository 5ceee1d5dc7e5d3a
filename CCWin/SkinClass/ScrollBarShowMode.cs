namespace CCWin.SkinClass
{
    /// <summary>
    /// Lists three display choices, Never, Always and Auto, numbered 0 to 2.
    /// </summary>
    public enum ScrollBarShowMode
    {
        Never = 0,
        Always = 1,
        Auto = 2
    }
}

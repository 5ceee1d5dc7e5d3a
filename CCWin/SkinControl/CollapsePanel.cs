namespace CCWin.SkinControl
{
    /// <summary>
    /// Lists three choices, None, Panel1 and Panel2, numbered 0 to 2.
    /// </summary>
    public enum CollapsePanel
    {
        None = 0,
        Panel1 = 1,
        Panel2 = 2
    }
}

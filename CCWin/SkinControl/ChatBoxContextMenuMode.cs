namespace CCWin.SkinControl
{
    /// <summary>
    /// Lists three menu modes, None, ForInput and ForOutput, numbered 0 to 2.
    /// </summary>
    public enum ChatBoxContextMenuMode
    {
        None = 0,
        ForInput = 1,
        ForOutput = 2
    }
}

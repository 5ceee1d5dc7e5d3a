namespace CCWin.SkinControl
{
    /// <summary>
    /// Gives two background choices, Tile as 0 and Stretch as 1.
    /// </summary>
    public enum BackStyle
    {
        Tile = 0,
        Stretch = 1
    }
}

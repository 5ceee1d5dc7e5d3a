namespace CCWin.SkinClass
{
    /// <summary>
    /// Lists seven values; Left plus Right gives 3, which is Up, so the values do not combine.
    /// </summary>
    public enum ThumbArrowDirection
    {
        None = 0,
        Left = 1,
        Right = 2,
        Up = 3,
        Down = 4,
        LeftRight = 5,
        UpDown = 6
    }
}

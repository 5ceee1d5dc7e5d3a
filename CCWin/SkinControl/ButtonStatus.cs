namespace CCWin.SkinControl
{
    /// <summary>
    /// Lists eight statuses numbered 0 to 7, with None as 4, placed between the button values and
    /// the MouseUp, MouseDown and MouseMove values.
    /// </summary>
    public enum ButtonStatus
    {
        LeftDown = 0,
        LeftUp = 1,
        RightDown = 2,
        RightUp = 3,
        None = 4,
        MouseUp = 5,
        MouseDown = 6,
        MouseMove = 7
    }
}

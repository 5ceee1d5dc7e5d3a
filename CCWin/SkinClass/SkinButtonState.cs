namespace CCWin.SkinClass
{
    /// <summary>
    /// Lists four button states numbered 0 to 3, so an unset value reads as Normal.
    /// </summary>
    public enum SkinButtonState
    {
        Normal = 0,
        Hover = 1,
        Pressed = 2,
        PressLeave = 3
    }
}

namespace CCWin.SkinClass
{
    /// <summary>
    /// Normal, Hover and Pressed share ControlState's values, so a stop state casts to the state it
    /// forces; NoStop forces none.
    /// </summary>
    public enum StopStates
    {
        Normal = 0,
        Hover = 1,
        Pressed = 2,
        NoStop = 3
    }
}

/*
 * Lists four control states, from Normal as 0 to Focused as 3.
 */
namespace CCWin.SkinClass
{
    public enum ControlState
    {
        Normal = 0,
        Hover = 1,
        Pressed = 2,
        Focused = 3
    }
}

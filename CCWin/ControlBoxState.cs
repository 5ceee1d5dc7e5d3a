/*
 * Lists four control-box states numbered 0 to 3, so an unset value reads as Normal.
 */
namespace CCWin
{
    public enum ControlBoxState
    {
        Normal = 0,
        Hover = 1,
        Pressed = 2,
        PressedLeave = 3
    }
}

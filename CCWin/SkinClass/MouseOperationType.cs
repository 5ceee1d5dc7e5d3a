/*
 * Lists six mouse operations, from Move as 0 to Wheel as 5.
 */
namespace CCWin.SkinClass
{
    public enum MouseOperationType
    {
        Move = 0,
        Down = 1,
        Up = 2,
        Hover = 3,
        Leave = 4,
        Wheel = 5
    }
}

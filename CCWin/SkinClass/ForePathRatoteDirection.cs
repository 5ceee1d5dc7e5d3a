/*
 * Lists four directions in the order Down, Left, Up, Right, numbered 0 to 3.
 */
namespace CCWin.SkinClass
{
    public enum ForePathRatoteDirection
    {
        Down = 0,
        Left = 1,
        Up = 2,
        Right = 3
    }
}

/*
 * Lists four sides in the order Left, Top, Right, Bottom, numbered 0 to 3.
 */
namespace CCWin.SkinClass
{
    public enum ButtonImageAlignment
    {
        Left = 0,
        Top = 1,
        Right = 2,
        Bottom = 3
    }
}

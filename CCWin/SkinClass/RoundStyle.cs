/*
 * Corners are single bits, and the sides and All are their sums, for example Left 5 = TopLeft 1 +
 * BottomLeft 4.
 */
namespace CCWin.SkinClass
{
    public enum RoundStyle
    {
        None = 0,
        TopLeft = 1,
        TopRight = 2,
        BottomLeft = 4,
        BottomRight = 8,
        Left = 5,
        Right = 10,
        Top = 3,
        Bottom = 12,
        All = 15
    }
}

/*
 * Lists the four corners, from TopLeft as 0 to BottomRight as 3.
 */
namespace CCWin.SkinClass
{
    public enum ResizeGridLocation
    {
        TopLeft = 0,
        TopRight = 1,
        BottomLeft = 2,
        BottomRight = 3
    }
}

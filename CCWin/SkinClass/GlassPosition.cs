/*
 * Lists five positions, with Fill as 0, so an unset value reads as Fill.
 */
namespace CCWin.SkinClass
{
    public enum GlassPosition
    {
        Fill = 0,
        Top = 1,
        Right = 2,
        Left = 3,
        Bottom = 4
    }
}

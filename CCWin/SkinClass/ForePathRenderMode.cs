/*
 * Gives two render choices, Draw as 0 and Fill as 1.
 */
namespace CCWin.SkinClass
{
    public enum ForePathRenderMode
    {
        Draw = 0,
        Fill = 1
    }
}

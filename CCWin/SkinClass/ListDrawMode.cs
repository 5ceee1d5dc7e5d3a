/*
 * Gives two drawing choices, and an unset value reads as AutoDraw.
 */
namespace CCWin.SkinClass
{
    public enum ListDrawMode
    {
        AutoDraw = 0,
        UserDraw = 1
    }
}

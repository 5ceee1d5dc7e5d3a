/*
 * Gives two background choices, and an unset value reads as Flat.
 */
namespace CCWin.SkinClass
{
    public enum BackgroundStyle
    {
        Flat = 0,
        LinearGradient = 1
    }
}

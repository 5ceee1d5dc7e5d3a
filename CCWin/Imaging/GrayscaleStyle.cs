/*
 * Lists three grayscale choices, BT907, RMY and Y, numbered 0 to 2.
 */
namespace CCWin.Imaging
{
    public enum GrayscaleStyle
    {
        BT907 = 0,
        RMY = 1,
        Y = 2
    }
}

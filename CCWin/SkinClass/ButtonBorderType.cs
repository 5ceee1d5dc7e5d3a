/*
 * Gives two border shapes, Rectangle as 0 and Ellipse as 1.
 */
namespace CCWin.SkinClass
{
    public enum ButtonBorderType
    {
        Rectangle = 0,
        Ellipse = 1
    }
}

/*
 * Gives two key operations, KeyDown as 0 and KeyUp as 1.
 */
namespace CCWin.SkinClass
{
    public enum KeyOperationType
    {
        KeyDown = 0,
        KeyUp = 1
    }
}

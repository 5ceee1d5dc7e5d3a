/*
 * Lists three selection choices, None, One and Multiple, numbered 0 to 2.
 */
namespace CCWin.SkinClass
{
    public enum ListSelectionMode
    {
        None = 0,
        One = 1,
        Multiple = 2
    }
}

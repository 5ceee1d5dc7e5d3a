/*
 * Lists three choices, None, TitleMobile and Mobile, with None as 0.
 */
namespace CCWin
{
    public enum MobileStyle
    {
        None = 0,
        TitleMobile = 1,
        Mobile = 2
    }
}

/*
 * Lists four modes, Show, Hide, Update and BeginUpdate, numbered 0 to 3.
 */
namespace CCWin.SkinControl
{
    public enum AnimateMode
    {
        Show = 0,
        Hide = 1,
        Update = 2,
        BeginUpdate = 3
    }
}

/*
 * Lists five control-box kinds, with None as 0 and CmSysBottom as 4.
 */
namespace CCWin
{
    public enum ControlBoxStyle
    {
        None = 0,
        Minimize = 1,
        Maximize = 2,
        Close = 3,
        CmSysBottom = 4
    }
}

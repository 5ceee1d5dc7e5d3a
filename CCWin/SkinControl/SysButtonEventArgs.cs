/*
 * Carries one CmSysButton as event data; the constructor stores it through the property setter.
 */
namespace CCWin.SkinControl
{
    public class SysButtonEventArgs
    {
        private CmSysButton _sysButton;

        public SysButtonEventArgs(CmSysButton sysButton)
        {
            this.SysButton = sysButton;
        }

        /// <summary>
        /// Also settable after construction, so the held button can be replaced later.
        /// </summary>
        public CmSysButton SysButton
        {
            get
            {
                return this._sysButton;
            }
            set
            {
                this._sysButton = value;
            }
        }
    }
}

/*
 * Event data carrying one boolean checked state, which handlers may also overwrite.
 */
using System;

namespace OskKeyboard
{
    public class CheckChangedEventArgs : EventArgs
    {
        public CheckChangedEventArgs(bool isChecked)
        {
            Checked = isChecked;
        }

        public bool Checked { get; set; }
    }
}

using System;
using System.Windows.Forms;

namespace OskKeyboard
{
    static class Program
    {
        /// <summary>
        /// The keyboard runs by itself: one window, kept until it is closed.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new OskKeyboardForm());
        }
    }
}

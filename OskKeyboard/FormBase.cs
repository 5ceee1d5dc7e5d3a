/*
 * Paints the form's whole client area with a vertical gradient from black to a very dark gray,
 * then runs normal painting so subclasses and Paint handlers draw over it.
 */
using System.Windows.Forms;
using System.Drawing;

//
//    FormBase.cs
//
//    base class form for all main window forms
//

namespace OskKeyboard
{
    public class FormBase : Form
    {
        private GradientColors _colors;
        public FormBase()
            : base()
        {
            _colors = new GradientColors();
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            Rectangle r = this.ClientRectangle;
            // A gradient brush cannot be built over a zero-size rectangle, such as a minimized
            // window's, so painting is skipped then.
            if (!r.IsEmpty)
            {
                Brush b = new System.Drawing.Drawing2D.LinearGradientBrush(this.ClientRectangle, _colors.StartColor, _colors.EndColor, System.Drawing.Drawing2D.LinearGradientMode.Vertical);
                try
                {
                    // The brush is disposed in the finally block even if this fill throws.
                    e.Graphics.FillRectangle(b, this.ClientRectangle);
                }
                finally
                {
                    if (b != null)
                        b.Dispose();
                }
                // This runs after the fill, so any Paint event handlers draw on top of the
                // gradient.
                base.OnPaint(e);
            }
        }

        private class GradientColors
        {
            internal Color StartColor;
            internal Color EndColor;

            public GradientColors()
            {
                StartColor = Color.FromArgb(0, 0, 0);
                EndColor = Color.FromArgb(17, 17, 17);
            }
        }
    }

}

/*
 * Temporarily replaces a Graphics object's clip with a given region, then puts the saved clip back
 * on Dispose, so a using block limits drawing to that region.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;

namespace CCWin.SkinClass
{
    public class NewClipGraphics : IDisposable
    {
        private Region oldClip;
        private Region newClip;
        private Graphics g;
        private bool disposeNewClip;

        public NewClipGraphics(Graphics g, Region newClip, bool disposeNewClip)
        {
            oldClip = g.Clip;
            this.g = g;
            g.Clip = newClip;
            this.newClip = newClip;
            this.disposeNewClip = disposeNewClip;
        }

        public void Dispose()
        {
            g.Clip = oldClip;
            // The new region is disposed here only when the caller passed true; otherwise the
            // caller still owns it.
            if (disposeNewClip)
            {
                newClip.Dispose();
            }
        }
    }
}

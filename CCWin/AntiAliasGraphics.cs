/*
 * Switches a Graphics object to anti-aliased drawing for a scope and puts back its earlier
 * smoothing mode afterwards. The constructor saves the current mode and sets AntiAlias, and
 * Dispose restores the saved mode, so it suits a using block around drawing.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System;
using System.Runtime.CompilerServices;

namespace CCWin
{
    public class SmoothingModeGraphics : IDisposable
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SmoothingModeGraphics(System.Drawing.Graphics graphics)
        {
            this.graphics = graphics;
            // The mode is read before it is changed; otherwise Dispose would restore AntiAlias.
            previousSmoothingMode = GetSmoothingMode(graphics);
            SetSmoothingMode(graphics, System.Drawing.Drawing2D.SmoothingMode.AntiAlias);
        }
        System.Drawing.Drawing2D.SmoothingMode previousSmoothingMode;
        System.Drawing.Graphics graphics;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Dispose()
        {
            // A second Dispose call just reapplies the same saved mode.
            SetSmoothingMode(graphics, previousSmoothingMode);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static System.Drawing.Drawing2D.SmoothingMode GetSmoothingMode(object a) => ((System.Drawing.Graphics)a).SmoothingMode;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSmoothingMode(object a, System.Drawing.Drawing2D.SmoothingMode b)
        {
            ((System.Drawing.Graphics)a).SmoothingMode = b;
        }
    }
}

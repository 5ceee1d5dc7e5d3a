/*
 * Static helpers that cast an untyped object to the expected control, initialization, hook or
 * event-args type and forward one call or property read; passing the wrong type throws
 * InvalidCastException.
 */
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace CCWin.SkinControl
{
    public partial class FrmCapture : Form
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void EndInitialize(object target)
        {
            ((ISupportInitialize)target).EndInit();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ResumeControlLayout2(object control, bool performLayout)
        {
            ((Control)control).ResumeLayout(performLayout);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void PerformControlLayout2(object control)
        {
            ((Control)control).PerformLayout();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool UnloadMouseHook(object hook)
        {
            // Passes on whatever MouseHook.UnLoadHook returns.
            return ((MouseHook)hook).UnLoadHook();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSteelBluePen()
        {
            // Pens.SteelBlue is a shared system pen, so callers must not dispose it.
            return Pens.SteelBlue;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Color GetChangedColor(object args)
        {
            // Reads the Color carried by the ColorChangedEventArgs.
            return ((ColorChangedEventArgs)args).Color;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RunSharedCleanup()
        {
            // Simply forwards to Bootstrap.StaticInitializer.Initialize.
            Bootstrap.StaticInitializer.Initialize();
        }
    }
}

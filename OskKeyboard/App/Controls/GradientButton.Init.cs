// Stands in for the obfuscator's per-control initialiser hook: it has nothing to set up, so it does nothing.
namespace App.Controls
{
    internal partial class GradientButton
    {
        private static void InitializeControl(object control)
        {
        }
    }
}

// Stands in for the obfuscator's start-up hook: it has nothing to set up, so it does nothing.
namespace OskKeyboard
{
    internal static class DiagnosticsHelper
    {
        internal static void Initialize()
        {
        }
    }
}

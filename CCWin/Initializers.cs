// Obfuscator initialiser hooks: empty, as nothing is left for them to set up.
namespace Bootstrap
{
    internal static class StaticInitializer
    {
        internal static void Initialize() { }
    }
}

namespace Bootstrap2
{
    internal static class StartupHelper
    {
        internal static void EnsureLoaded() { }
    }
}

namespace Bootstrap3
{
    internal static class StaticInitializer
    {
        internal static void EnsureInitialized() { }
    }
}

namespace Startup
{
    internal static class StartupHelper
    {
        internal static void Run() { }
    }
}

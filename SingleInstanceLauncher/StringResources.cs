// Stands in for the program's hidden string table: returns "s" and the id, and decodes nothing.
namespace SingleInstanceLauncher
{
    internal static class StringResources
    {
        internal static string GetString(int id)
        {
            return "s" + id;
        }
    }
}

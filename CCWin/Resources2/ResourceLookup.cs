// Stands in for the program's hidden string table: returns "s" and the id, and decodes nothing.
namespace Resources2
{
    internal static class ResourceLookup
    {
        internal static string GetString(int id)
        {
            return "s" + id;
        }
    }
}

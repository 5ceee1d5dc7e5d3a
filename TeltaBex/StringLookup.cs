// Stands in for the program's hidden string table: returns "s" and the id, and decodes nothing.
namespace ResourceProvider
{
    internal static class StringLookup
    {
        internal static string GetString(int id)
        {
            return "s" + id;
        }
    }
}

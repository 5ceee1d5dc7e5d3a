// Stand-in for the program's hidden string table: returns "s" and the id, decodes nothing.
namespace RenteRa
{
    internal static class StringTable
    {
        public static string Get(int id)
        {
            return "s" + id;
        }
    }
}

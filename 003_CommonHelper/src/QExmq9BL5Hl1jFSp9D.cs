// Stands in for the program's hidden string table: returns "s" and the id, and decodes nothing.
namespace B2hPRXsOJCy338OVMp
{
    internal static class QExmq9BL5Hl1jFSp9D
    {
        internal static string GGaSPjHeTm(int id)
        {
            return "s" + id;
        }
    }
}

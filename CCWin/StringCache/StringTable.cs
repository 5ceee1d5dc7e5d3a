// Stands in for the program's hidden string table (its cached lookups): each returns "s" and its id, and decodes nothing.
namespace StringCache
{
    internal static class StringTable
    {
        internal static object CachedText3558 => "s3558";
        internal static object CachedText3566 => "s3566";
        internal static object CachedText3580 => "s3580";
        internal static object CachedText3588 => "s3588";
        internal static object CachedText3596 => "s3596";
        internal static object CachedText3602 => "s3602";
        internal static object CachedTextNo => "sNo";
    }
}

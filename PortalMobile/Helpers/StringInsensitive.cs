/*
 * Returns the text upper-cased and then lower-cased with the invariant culture.
 */
namespace PortalMobile.Helpers
{
    public static class StringInsensitive
    {
        public static string RemoveAccent(this string text)
        {
            return text.ToUpperInvariant().ToLowerInvariant();
        }
    }
}

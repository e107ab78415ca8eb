/*
 * Builds a code from the prefix plus the 32 uppercase hex digits of a new Guid, with no hyphens.
 */
namespace Utilities
{
    public static class CodeGeneratorUtility
    {
        public static string GetTripCode(string prefix) => prefix + Guid.NewGuid().ToString("N").ToUpperInvariant();
    }
}

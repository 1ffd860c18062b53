/*
 * Holds the assembly's version numbers as string constants and joins them into one dotted version
 * string.
 */
namespace PBBI.CatalogBrowser
{
    // ReSharper disable InconsistentNaming
    internal class AssemblyVersionInfo
    {
        public const string MajorVersion = "5";
        public const string MinorVersion = "0";
        public const string BuildNumber = "0";
        public const string Revision = "4";
        public const string Version = MajorVersion + "." + MinorVersion + "." + BuildNumber + "." + Revision;
    }
    // ReSharper restore InconsistentNaming

}

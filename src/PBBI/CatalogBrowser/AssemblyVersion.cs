using System.Reflection;
using PBBI.CatalogBrowser;

[assembly: AssemblyVersion(AssemblyVersionInfo.Version)]
[assembly: AssemblyFileVersion(AssemblyVersionInfo.Version)]

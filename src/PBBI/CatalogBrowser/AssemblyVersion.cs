using System.Reflection;
using PBBI.CatalogBrowser;

[assembly: AssemblyVersion(AssemblyVersionInfo.MajorVersion + "." + AssemblyVersionInfo.MinorVersion + "." + AssemblyVersionInfo.BuildNumber + "." + AssemblyVersionInfo.Revision)]
[assembly: AssemblyFileVersion(AssemblyVersionInfo.MajorVersion + "." + AssemblyVersionInfo.MinorVersion + "." + AssemblyVersionInfo.BuildNumber + "." + AssemblyVersionInfo.Revision)]

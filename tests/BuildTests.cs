/*
 * Checks the built assemblies: the MimdSchemaProvider resource bundle must hold the resource
 * dictionary as compiled BAML, and both that assembly and the EvnoDex one must carry the same
 * assembly and file version.
 */
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Resources;
using Xunit;

namespace Tests
{
    public class BuildTests
    {
        // Read without touching WPF types, which Mono lacks.
        static readonly Assembly Mimd = Assembly.Load("MimdSchemaProvider");

        [Fact]
        public void MimdDictionaryIsCompiledInAndProductsCarryTheVersion()
        {
            using (var stream = Mimd.GetManifestResourceStream("MimdSchemaProvider.g.resources"))
            using (var reader = new ResourceReader(stream))
            {
                // WPF builds store each XAML file as a lower-cased .baml key inside the assembly's
                // .g.resources bundle.
                Assert.Contains("mimdschemaresourcedictionary.baml",
                    reader.Cast<System.Collections.DictionaryEntry>().Select(e => (string)e.Key));
            }

            foreach (var assembly in new[] { typeof(EvnoDex.Register).Assembly, Mimd })
            {
                Assert.Equal("5.0.0.4", assembly.GetName().Version.ToString());
                // The file version is read from the file itself, so a missing AssemblyFileVersion
                // attribute fails here even when AssemblyVersion matches.
                Assert.Equal("5.0.0.4", FileVersionInfo.GetVersionInfo(assembly.Location).FileVersion);
            }
        }
    }
}

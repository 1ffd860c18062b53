using System;
using System.Collections.Generic;
using SchemaProviderCommon;
using SchemaProviderDefinitions;

namespace EvnoDexHost
{
    // Does the host program's part: loads the providers, hands each one record and prints what
    // comes back. Arguments: CSW URL, edit URL, record id, output schema.
    static class Program
    {
        static void Main(string[] args)
        {
            var providers = new List<ISchemaViewerProvider>();
            EvnoDex.Register.AddProviders(providers);

            var record = new SchemaViewerBase
            {
                CatalogServer = new CatalogServer { Url = args[0], EditUrl = args[1], CanEdit = true },
                ID = args[2],
                OutputSchema = args[3]
            };

            foreach (var provider in providers)
            {
                Console.WriteLine("CanEditMetadataRecord: " + provider.CanEditMetadataRecord(record, null));
                var editor = provider.GetEditorForRecord(record, null);
                var browser = editor?.UserControl as BrowserUserControl;
                Console.WriteLine(editor == null ? "no editor" : editor.ViewName + ": " + browser.Uri + "?" + browser.UrlQuery);
            }
        }
    }
}

/*
 * Drives EvnoDex the way the host does: registration fills a list, and each test calls the single
 * provider it added. Editor tests answer the provider's capabilities request from a one-shot
 * HttpListener on a free loopback port. The record's id and schema hold characters that must be
 * escaped in the editor's query.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using SchemaProviderCommon;
using SchemaProviderDefinitions;
using Xunit;

namespace Tests
{
    // Through EvnoDex as the host joins it: Register.AddProviders, then the provider that it added.
    public class EvnoDexTests
    {
        const string Schema = "http://www.isotc211.org/2005/gmd";

        static ISchemaViewerProvider Provider()
        {
            var providers = new List<ISchemaViewerProvider>();
            EvnoDex.Register.AddProviders(providers);
            // Single throws when registration added no provider or more than one.
            return providers.Single();
        }

        /// <summary>
        /// Each call takes a fresh free port, so nothing answers the CSW URL unless a listener is
        /// started on it; the id "a&amp;b" checks escaping.
        /// </summary>
        static SchemaViewerBase Record(string editUrl = "http://127.0.0.1/edit", bool canEdit = true) => new SchemaViewerBase
        {
            CatalogServer = new CatalogServer { Url = "http://127.0.0.1:" + FreePort() + "/csw/", EditUrl = editUrl, CanEdit = canEdit },
            ID = "a&b", OutputSchema = Schema, RawValue = "<record/>", BoundingBox = new object()
        };

        static int FreePort()
        {
            // Port 0 makes the system pick a free port, read back after Start and released by Stop
            // for the HttpListener.
            var tcp = new TcpListener(IPAddress.Loopback, 0);
            tcp.Start();
            int port = ((IPEndPoint)tcp.LocalEndpoint).Port;
            tcp.Stop();
            return port;
        }

        // Answers the record's capabilities request with an ows:OperationsMetadata holding extended.
        static IRecordViewer EditorServedWith(string extended, SchemaViewerBase record)
        {
            using (var listener = new HttpListener())
            {
                listener.Prefixes.Add(record.CatalogServer.Url);
                listener.Start();
                Task.Run(() =>
                {
                    // GetContext blocks until the provider's capabilities request arrives; this
                    // task answers only that one request.
                    var response = listener.GetContext().Response;
                    var body = Encoding.UTF8.GetBytes("<Capabilities xmlns:ows=\"http://www.opengis.net/ows\">" +
                        "<ows:OperationsMetadata>" + extended + "</ows:OperationsMetadata></Capabilities>");
                    response.OutputStream.Write(body, 0, body.Length);
                    response.Close();
                });
                // The editor is built while the listener still runs; leaving the using block stops
                // it.
                return Provider().GetEditorForRecord(record, null);
            }
        }

        [Fact]
        public void RegistersOneSchemaViewerProviderAndNoSearchSemantics()
        {
            Provider();
            var semantics = new List<ISearchSemanticsProvider>();
            // Registering into a search-semantics list must add nothing.
            EvnoDex.Register.AddProviders(semantics);
            Assert.Empty(semantics);
        }

        [Fact]
        public void CanEditMetadataRecordOnlyWithAnEditableServerAndEditUrl()
        {
            var provider = Provider();
            Assert.True(provider.CanEditMetadataRecord(Record(), null));
            // Each false case lacks one requirement in turn: no record, no server, a server that
            // can't edit, an empty edit URL.
            Assert.False(provider.CanEditMetadataRecord(null, null));
            Assert.False(provider.CanEditMetadataRecord(new SchemaViewerBase(), null));
            Assert.False(provider.CanEditMetadataRecord(Record(canEdit: false), null));
            Assert.False(provider.CanEditMetadataRecord(Record(editUrl: ""), null));
        }

        [Fact]
        public void GetEditorForRecordOpensTheServersEditorOnTheEscapedRecord()
        {
            var record = Record();
            var editor = EditorServedWith("<PbbiExtendedCapabilities/>", record);

            Assert.Equal("edit", editor.ViewName);
            Assert.True(editor.IsEditable);
            Assert.Equal(new object[] { "<record/>", Schema, record.BoundingBox, record.CatalogServer, "a&b" },
                new object[] { editor.RawValue, editor.OutputSchema, editor.BoundingBox, editor.CatalogServer, editor.ID });
            var browser = Assert.IsType<BrowserUserControl>(editor.UserControl);
            Assert.Equal("http://127.0.0.1/edit", browser.Uri);
            // Escaping turns "a&b" into "a%26b", and each ':' and '/' of the schema into %3A and
            // %2F; "mipro=true" comes last.
            Assert.Equal("id=a%26b&outputSchema=http%3A%2F%2Fwww.isotc211.org%2F2005%2Fgmd&mipro=true", browser.UrlQuery);
        }

        [Fact]
        public void GetEditorForRecordKeepsTheDefaultEditorWithoutExtendedCapabilitiesOrServer()
        {
            // The first server sends operations metadata without the extended element; the second
            // record has no server listening, so the request fails, and both give null.
            Assert.Null(EditorServedWith("<ows:Operation name=\"GetCapabilities\"/>", Record()));
            Assert.Null(Provider().GetEditorForRecord(Record(), null));
        }
    }
}

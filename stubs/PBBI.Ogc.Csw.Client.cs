// Small working replacement for the maker's CSW client library (PBBI.Ogc.Csw.Client), which no
// registry serves: it fetches a server's capabilities and finds its PBBI extended capabilities.
using System.Linq;
using System.Net;
using System.Xml.Linq;

namespace PBBI.Ogc.Csw.Client
{
    public class OperationTimeouts
    {
    }

    public class OGC_Service
    {
        static readonly XNamespace Ows = "http://www.opengis.net/ows";

        // Throws when the server can't be reached, answers with an error status or sends no XML.
        public OGC_Service(string url, OperationTimeouts timeouts)
        {
            string query = (url.Contains("?") ? "&" : "?") + "service=CSW&request=GetCapabilities";
            using (var web = new WebClient())
            {
                var document = XDocument.Parse(web.DownloadString(url + query));
                var operations = document.Root.Element(Ows + "OperationsMetadata");
                // The extension element is matched by its local name, whatever its namespace.
                var extended = operations?.Elements().FirstOrDefault(e => e.Name.LocalName == "PbbiExtendedCapabilities");
                Capabilities = new Capabilities
                {
                    OperationsMetadata = new OperationsMetadata { PbbiExtendedCapabilities = extended }
                };
            }
        }

        public Capabilities Capabilities { get; }
    }

    public class Capabilities
    {
        public OperationsMetadata OperationsMetadata { get; set; }
    }

    public class OperationsMetadata
    {
        public XElement PbbiExtendedCapabilities { get; set; }
    }
}

// Stand-in for the host program's SDK helpers (namespace SchemaProviderCommon), which can't be had
// here: a plain record viewer, and a browser control that only keeps the address it is sent to.
using SchemaProviderDefinitions;

namespace SchemaProviderCommon
{
    public class SchemaViewerBase : IRecordViewer
    {
        public virtual string RawValue { get; set; }
        public string ViewName { get; set; }
        public string OutputSchema { get; set; }
        public object BoundingBox { get; set; }
        public CatalogServer CatalogServer { get; set; }
        public string ID { get; set; }
        public object UserControl { get; set; }
        public bool IsEditable { get; protected set; }
    }

    public class BrowserUserControl
    {
        public string Uri { get; private set; }
        public string UrlQuery { get; set; }

        public void SetUri(string uri)
        {
            Uri = uri;
        }
    }
}

// Stand-in for the host program's plug-in SDK (namespace SchemaProviderDefinitions), which can't be
// had here: only the members that the project's code calls.
namespace SchemaProviderDefinitions
{
    public interface ISchemaViewerProvider
    {
        IRecordViewer GetViewerForRecord(string viewName, string xmlRecord, ISchemaInfo schemaInfo);
        IRecordViewer GetEditorForRecord(IRecordViewer inputRecord, ISchemaInfo schemaInfo);
        bool CanEditMetadataRecord(IRecordViewer inputRecord, ISchemaInfo schemaInfo);
    }

    public interface ISearchSemanticsProvider
    {
    }

    public interface ISchemaInfo
    {
    }

    public interface IRecordViewer
    {
        string RawValue { get; }
        string ViewName { get; }
        string OutputSchema { get; }
        object BoundingBox { get; }
        CatalogServer CatalogServer { get; }
        string ID { get; }
        object UserControl { get; }
        bool IsEditable { get; }
    }

    public class CatalogServer
    {
        public string Url { get; set; }
        public string EditUrl { get; set; }
        public bool CanEdit { get; set; }
    }
}

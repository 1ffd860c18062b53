using SchemaProviderCommon;
using SchemaProviderDefinitions;
using System;
using System.Collections.Generic;

namespace EvnoDex
{
    internal class SchemaViewer : SchemaViewerBase
    {
        public SchemaViewer()
        {
            // Viewers built by this provider are always editable.
            IsEditable = true;
        }

        public override string RawValue => base.RawValue;
    }

    // Required class:  C# assemblies will register this class as a GetViewerForRecord function provider
    public static class Register
    {
        public static void AddProviders(ICollection<ISchemaViewerProvider> list)
        {
            list.Add(new EvnoDexImpl());
        }

        /// <summary>
        /// Used by CGSW Registry Edit, as a SearchSemantic provider 
        /// </summary>
        /// <param name="list"></param>
        public static void AddProviders(ICollection<ISearchSemanticsProvider> list)
        {
            // Not a search semantic
        }
    }

    /// <summary>
    /// The main provider.
    /// </summary>
    internal class EvnoDexImpl : ISchemaViewerProvider
    {
        // Required method

        /// <summary>
        /// gets the viewer for the output schema view
        /// </summary>
        /// <param name="viewName"></param>
        /// <param name="xmlRecord"></param>
        /// <returns></returns>
        public IRecordViewer GetViewerForRecord(string viewName, string xmlRecord, ISchemaInfo schemaInfo)
        {
            // This provider supplies no read-only viewer, only an editor.
            return null;
        }

        /// <summary>
        /// Provide a viewer that can be used for editing.
        /// </summary>
        /// <param name="inputRecord"></param>
        /// <param name="schemaInfo"></param>
        /// <returns></returns>
        public IRecordViewer GetEditorForRecord(IRecordViewer inputRecord, ISchemaInfo schemaInfo)
        {
            //scrutinize the input to make sure we need the custom editor
            //return null if we don't
            //return an IRecordViewer if we do.

            if (inputRecord.CatalogServer == null)
            {
                return null;
            }

            // CanEdit is a plain bool, so only an explicit false blocks editing here.
            if (inputRecord.CatalogServer.CanEdit == false)
            {
                return null;
            }

            if (String.IsNullOrEmpty(inputRecord.CatalogServer.EditUrl))
            {
                return null;
            }



            // Declared outside the try so the client outlives the capability check; only the fact
            // that the check passed is used after it.
            PBBI.Ogc.Csw.Client.OGC_Service cswClient = null;

            try
            {
                // A null timeouts object is passed as is, so the client applies whatever defaults
                // it has.
                PBBI.Ogc.Csw.Client.OperationTimeouts timeouts = null;

                cswClient = new PBBI.Ogc.Csw.Client.OGC_Service(inputRecord.CatalogServer.Url, timeouts);

                if (cswClient == null)
                {
                    return null;
                }

                // Servers without the extended capabilities block are treated as unable to host
                // this editor, so the default editor is kept.
                if (cswClient.Capabilities.OperationsMetadata.PbbiExtendedCapabilities == null)
                {
                    return null;
                }
            }
            catch
            {
                return null;
            }

            // The edit viewer copies the record's identity and schema so the query below can
            // address the same record on the server.
            var sv = new SchemaViewer
            {
                RawValue = inputRecord.RawValue,
                ViewName = "edit",
                OutputSchema = inputRecord.OutputSchema,
                BoundingBox = inputRecord.BoundingBox,
                CatalogServer = inputRecord.CatalogServer,
                ID = inputRecord.ID
            };

            // invoke the URL

            var bc = new SchemaProviderCommon.BrowserUserControl();

            // EditUrl was already checked above; this guards the copy taken from sv.CatalogServer
            // before it is handed to the browser.
            if (sv.CatalogServer.EditUrl == null)
            {
                return null;
            }

            bc.SetUri(sv.CatalogServer.EditUrl);

            string query = string.Format("id={0}&outputSchema={1}&mipro=true",
                Uri.EscapeDataString(sv.ID ?? ""), Uri.EscapeDataString(sv.OutputSchema ?? ""));

            bc.UrlQuery = query;

            sv.UserControl = bc;

            return sv;
        }

        /// <summary>
        /// Add logic to determine whether some record should be editable in this tool. The default implementation is:
        /// 1. Don't edit if inputRecord.CatalogServer is null.
        /// 2. Don't edit if inputRecord.CatalogServer.CanEdit is not true.
        /// 3. Don't edit if inputRecord.CatalogServer.EditUrl is null or empty.
        /// </summary>
        /// <param name="inputRecord"></param>
        /// <param name="schemaInfo"></param>
        /// <returns>false to disable this particular schema provider for editing the given metadata record.</returns>
        public bool CanEditMetadataRecord(IRecordViewer inputRecord, ISchemaInfo schemaInfo)
        {
            // Same conditions as the early returns in GetEditorForRecord, plus a null record
            // check, without contacting the server.
            if (inputRecord == null || inputRecord.CatalogServer == null ||
                !inputRecord.CatalogServer.CanEdit || string.IsNullOrEmpty(inputRecord.CatalogServer.EditUrl))
            {
                return false;
            }

            return true;
        }


    }
}

/*
 * Checks out a document in a background worker and opens the checked-out copy in the document
 * watch manager. The progress handler stays attached to the document store only while the run
 * lasts, so the store's transfer progress is reported as the worker's own.
 */
using log4net;
using PELDEBEX.Client.Access.Proxy;
using PELDEBEX.Client.Document.Depot;
using PELDEBEX.Library.BaseWorker;
using PELDEBEX.Library.FormLibrary;
using PELDEBEX.ServerCluster.Common;
using PELDEBEX.ServerCluster.Document;

namespace DocumentCheckout
{
    class DocumentCheckoutWorker : AsyncWorker<Document, Document>
    {
        static readonly ILog Log = LogManager.GetLogger(System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Fetched once when the worker is built, so every run uses the same store instance.
        /// </summary>
        private readonly IDocumentDB m_documentDB;

        public DocumentCheckoutWorker()
        {
            m_documentDB = ServerProvider.Server.DocumentDB;
        }

        protected override Document _Run(Document document)
        {
            try
            {
                // Attached before CheckOut so its transfer progress is reported; the finally block
                // detaches it so handlers do not pile up across runs.
                m_documentDB.OnProgress += BytesTransferred;
                Document checkedOut = m_documentDB.CheckOut(document);
                DocumentWatchManager.Instance.OpenDocument(checkedOut.Id, true, m_documentDB);
            }
            catch (System.Exception e)
            {
                Log.Error("When sync unsynced file becasue local file already deleted(manual) loading from remote", e);
                // Any exception from checkout or opening ends the run with null.
                return null;
            }
            finally
            {
                m_documentDB.OnProgress -= BytesTransferred;
            }
            // On success the input document is returned, not the checked-out object.
            return document;
        }

        private void BytesTransferred(object c, FileTransferEventArgs o)
        {
            OnWorkerProgress(o.BytesTransferred, o.BytesTotal, o.Message);
        }
    }
}

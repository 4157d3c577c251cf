/*
 * Checks a document back in from a background worker. It first syncs the local copy to the server,
 * then records a new version, stops watching the document and reloads it from the server. The
 * store's transfer progress is reported as the worker's own only while the run lasts.
 */
using log4net;
using PELDEBEX.Client.Access.Proxy;
using PELDEBEX.Client.Document.Depot;
using PELDEBEX.Client.Global;
using PELDEBEX.Library.BaseWorker;
using PELDEBEX.Library.FormLibrary;
using PELDEBEX.ServerCluster.Common;
using PELDEBEX.ServerCluster.Document;

namespace PELDEBEX.Client.Opportunity.Editor
{
    public class RemoteCheckinWorker : AsyncWorker<ServerCluster.Document.Document, ServerCluster.Document.Document>
    {
        static readonly ILog Log = LogManager.GetLogger(System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Fetched once when the worker is built and shared by every run.
        /// </summary>
        private readonly IDocumentDB m_documentDB;

        public RemoteCheckinWorker()
        {
            m_documentDB = ServerProvider.Server.DocumentDB;
        }

        protected override ServerCluster.Document.Document _Run(ServerCluster.Document.Document document)
        {
            try
            {
                // Attached before the sync so upload progress reaches the worker.
                m_documentDB.OnProgress += BytesTransferred;
                // sync local version first to remote
                DocumentWatchManager.Instance.SyncDocument(document, m_documentDB);
                // Runs after the sync so the new version holds the local edits; OldVersionId is
                // the version the caller held, and the label is a fixed literal.
                m_documentDB.CheckIn(Global.Global.LoginUserId, new VersionRequest
                {
                    DocumentId = document.Id,
                    DocumentName = document.Name,
                    OldVersionId = document.VersionId,
                    VersionLabel = "Release A"
                });
                // Reached only if the check-in did not throw, so a failed check-in leaves the
                // document watched.
                DocumentWatchManager.Instance.RemoveDocument(document.Id);
                // Replaces the parameter so the caller receives the server's state after check-in
                // rather than the stale input.
                document = m_documentDB.Load(document.Id);
            }
            catch (System.Exception e)
            {
                Log.Error("When sync unsynced file becasue checkin success and failed when remote sync", e);
                // Null signals failure to the caller.
                return null;
            }
            finally
            {
                // Runs on both success and failure, so the handler never outlives the run.
                m_documentDB.OnProgress -= BytesTransferred;
            }
            return document;
        }

        private void BytesTransferred(object c, FileTransferEventArgs o)
        {
            OnWorkerProgress(o.BytesTransferred, o.BytesTotal, o.Message);
        }
    }
}

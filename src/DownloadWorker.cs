/*
 * Downloads document binaries for a list of depot items in a background worker and skips items
 * whose binary file is already valid on disk. For each remaining item it reads the document from
 * the server store, which gives a temporary file location. It then moves that file into the item's
 * folder and records the new path on the item. A single item reports byte-level progress, while a
 * batch reports item counts instead; cancellation discards the whole result.
 */
using System.Collections.Generic;
using PELDEBEX.Client.Access.Proxy;
using PELDEBEX.Client.Document.Depot;
using PELDEBEX.Client.Framework.Documents.DocumentDepot.EventArgs;
using PELDEBEX.Client.Framework.Mediator;
using PELDEBEX.Client.Global;
using PELDEBEX.Library.BaseWorker;
using PELDEBEX.Library.CommonLibrary;
using PELDEBEX.ServerCluster.Common;

namespace PELDEBEX.Client.Opportunity.Editor
{
    public class DownloadWorker : DownloadWorker<DepotItem>
    {
        /// <summary>
        /// Download reassigns this field each time, so CancelDownload acts on the store used by the
        /// latest download.
        /// </summary>
        private IDocumentDB m_documentDB;

        public DownloadWorker()
        {
            m_documentDB = ServerProvider.Server.DocumentDB;
            m_itemType = ItemType.Document;
        }

        protected override string Download(DepotItem args, bool ifRaiseProgress)
        {
            //Create a new connection
            m_documentDB = ServerProvider.Server.DocumentDB;
            // Byte progress is attached only on request, which happens only for single-item runs,
            // so it never mixes with batch item counts.
            if (ifRaiseProgress)
                m_documentDB.OnProgress += BytesTransferred;
            try
            {
                ServerCluster.Document.DocumentLong _document = m_documentDB.Read(Global.Global.LoginUserId, args.ItemId);
                // Only the temporary location is returned; _DownloadOne moves the file afterwards.
                return _document.TempLoc;
            }
            finally
            {
                // Uses the same flag as the attach, so a handler is removed only if one was added.
                if (ifRaiseProgress)
                    m_documentDB.OnProgress -= BytesTransferred;
            }
        }

        private void BytesTransferred(object c, FileTransferEventArgs o)
        {
            OnWorkerProgress(o.BytesTransferred, o.BytesTotal, o.Message);
        }

        protected override void CancelDownload()
        {
            m_documentDB.CancelFileTransfer();
        }

        protected override IList<DepotItem> _Run(IList<DepotItem> downloadArgs)
        {
            // A null or empty input gives a new empty list.
            if (downloadArgs == null || downloadArgs.Count == 0)
                return new List<DepotItem>();
            List<DepotItem> result = new List<DepotItem>();
            // With 3 items, batch is true: progress reads "Downloading item 1 of 3" and so on, and
            // each download gets false, so no byte progress is raised.
            bool batch = downloadArgs.Count > 1;
            for (int i = 0; i < downloadArgs.Count; i++)
            {
                DepotItem item = downloadArgs[i];
                if (batch)
                    OnWorkerProgress(i + 1, downloadArgs.Count,
                        string.Format("Downloading item {0} of {1}", i + 1, downloadArgs.Count));
                // An item that already has a valid file is passed through untouched.
                if (!string.IsNullOrEmpty(item.BinaryFilePath) && Disk.IsValidFile(item.BinaryFilePath))
                {
                    result.Add(item);
                }
                else
                {
                    try
                    {
                        // Any exception is swallowed and the item is still added with its old
                        // path, so the result has as many items as the input unless cancelled.
                        _DownloadOne(item, !batch);
                    }
                    catch (System.Exception)
                    {
                    }
                    result.Add(item);
                }

                // Checked only after an item finishes, so the current item completes before the
                // empty list is returned.
                if (IfCancel)
                    return new List<DepotItem>();
            }
            return result;
        }

        private void _DownloadOne(DepotItem item, bool raiseProgress)
        {
            string tempFile = Download(item, raiseProgress);
            // The path is set only when the temporary file is valid; otherwise the item keeps its
            // previous path.
            if (Disk.IsValidFile(tempFile))
                item.BinaryFilePath = global::PELDEBEX.Library.ClientLibrary.Disk.MovePath(m_itemType, tempFile);
        }
    }
}

using NLog;
using System;
using System.Threading;

namespace paperCMD
{
    /// <summary>The events a worker thread waits on: a new image in its queue, an image taken out of it, the end.</summary>
    public class SyncEvents
    {
        /// <summary>
        /// Auto-reset, so each Set releases a single wait.
        /// </summary>
        internal readonly EventWaitHandle NewImageEvent = new AutoResetEvent(false);
        internal readonly EventWaitHandle RemovedImageEvent = new AutoResetEvent(false);
        /// <summary>
        /// Manual-reset, so the signal stays set until it is reset, even across several waits.
        /// </summary>
        internal readonly EventWaitHandle ExitThreadEvent = new ManualResetEvent(false);
        internal readonly WaitHandle[] EventArray;
        internal readonly WaitHandle[] RemovedAndExitEventArray;

        public SyncEvents()
        {
            // Order matters: ImageStorer takes index 1 as the exit signal.
            EventArray = new WaitHandle[] { NewImageEvent, ExitThreadEvent };
            RemovedAndExitEventArray = new WaitHandle[] { RemovedImageEvent, ExitThreadEvent };
        }
    }

    public partial class FileHandling
    {
        protected static readonly Logger FileLogger = LogManager.GetLogger("paperCMD");

        internal abstract int CloseDocument(bool closeChildren = true);
        internal abstract void DeleteDocument();
        internal abstract void AddImage(int imageId, int pageIndex = -1, bool insertAsNewPage = false);

        private void InitThumbnailRefresher()
        {
            ThumbnailRefresher = new Thread(ThumbnailPainter) { IsBackground = true };
        }

        private void InitDeferredLoader()
        {
            DeferredLoader = new Thread(PageLoader) { IsBackground = true };
        }

        private void InitStorageWorker()
        {
            StorageWorker = new Thread(ImageStorer) { IsBackground = true };
        }

        /// <summary>Stores the pages that passed the thumbnail painter into the document, releases the others, and
        /// saves the document when the queue has run empty; the document is then ready to commit. Ends when told to
        /// and the queue is empty.</summary>
        private void ImageStorer()
        {
            BufferedImage image;
            bool handled = false;
            bool stored = false;

            while (true)
            {
                while (StorageQueue.TryDequeue(out image))
                {
                    if (image.MustBeStored)
                    {
                        AddImage(image.ImageID, image.Index, image.Insert);
                        stored = true;
                    }
                    // The document's own multipage image is never released here.
                    if (image.ImageID != m_MultiPageImageID)
                    {
                        m_GdPI.ReleaseGdPictureImage(image.ImageID);
                    }
                    handled = true;
                    // Wakes a producer waiting on RemovedAndExitEventArray.
                    StorageSyncEvents.RemovedImageEvent.Set();
                }

                // The document is saved once per drained batch, not once per image.
                if (stored)
                {
                    SaveChanges();
                }
                if (handled)
                {
                    // Set after any handled batch, even one where nothing was stored.
                    CommitReady = true;
                }
                handled = stored = false;

                // WaitAny returns the lowest signalled index, so the worker ends only when exit is
                // signalled and the queue is empty. Otherwise it drains again.
                if (WaitHandle.WaitAny(StorageSyncEvents.EventArray) == 1 && StorageQueue.IsEmpty)
                {
                    break;
                }
            }

            // Reset so that a later run of the worker does not end at once.
            StorageSyncEvents.ExitThreadEvent.Reset();
        }

        /// <summary>Lets the worker threads store what they hold and end; closes the document if asked, and its views.</summary>
        public void Stop(bool closeDocument)
        {
            CommitCurrentDocSessionSilent(closeDocument);
            if (closeDocument)
            {
                OnFileHandlingClosing();
            }
        }

        /// <summary>Stores the pages still queued without asking; closes the document if asked.</summary>
        internal void CommitCurrentDocSessionSilent(bool closeDocument)
        {
            // The thumbnail thread is stopped and joined first, because it feeds the storage
            // queue. Storage then drains what it passed on.
            m_ThumbnailSyncEvents.ExitThreadEvent.Set();
            if (ThumbnailRefresher.IsAlive) ThumbnailRefresher.Join();
            StorageSyncEvents.ExitThreadEvent.Set();
            if (StorageWorker.IsAlive) StorageWorker.Join();

            if (closeDocument)
            {
                CloseDocument(true);
            }
        }

        /// <summary>Shows every page anew in the document's views.</summary>
        internal void CreateThumbnails()
        {
            for (int page = 1; page <= PageCount; page++)
            {
                int imageId = GetPageImageID(page);
                if (imageId == 0) continue;

                // The two sizes are swapped for landscape pages.
                int thumbnailId = m_GdPI.GetWidth(imageId) <= m_GdPI.GetHeight(imageId)
                    ? m_GdPI.CreateThumbnail(imageId, StaticDataAccess.IntAt(35), StaticDataAccess.IntAt(24))
                    : m_GdPI.CreateThumbnail(imageId, StaticDataAccess.IntAt(24), StaticDataAccess.IntAt(35));
                m_GdPI.ReleaseGdPictureImage(imageId);
                // Pages are 1-based here, but the event takes a 0-based index.
                OnThumbnailChanged(new RefreshThumbnailEventArgs(thumbnailId, page - 1, false));
            }
        }

        protected virtual void Dispose(bool disposing)
        {
            // A second Dispose does nothing. The document is closed only when disposing.
            if (disposedValue)
            {
                return;
            }

            if (disposing)
            {
                CloseDocument(true);
            }

            disposedValue = true;
        }
    }
}

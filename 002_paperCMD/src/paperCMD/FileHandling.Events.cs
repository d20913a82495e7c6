/*
 * Events through which views and the filing progress display follow a document; each protected On
 * method copies the delegate to a local before the null check, so a handler removed in between is
 * not invoked on null. All raise synchronously on the caller's thread except FileHandlingChanged,
 * which is queued to the thread pool.
 */
using System;
using System.Threading;

namespace paperCMD
{
    public partial class FileHandling
    {
        public event EventHandler<PageCountEventArgs> PageCountChanged;
        protected void OnPageCountChanged(PageCountEventArgs e)
        {
            EventHandler<PageCountEventArgs> handler = PageCountChanged;
            if (handler != null) handler(this, e);
        }

        public event EventHandler DocumentClosed;

        public event EventHandler FileHandlingClosing;
        protected void OnFileHandlingClosing()
        {
            EventHandler handler = FileHandlingClosing;
            // Handlers of the plain EventHandler events receive null instead of EventArgs.Empty,
            // so they must not dereference the arguments.
            if (handler != null) handler(this, null);
        }

        public event EventHandler<PageDeletedEventArgs> PageDeleted;
        protected void OnPageDeleted(PageDeletedEventArgs e)
        {
            EventHandler<PageDeletedEventArgs> handler = PageDeleted;
            if (handler != null) handler(this, e);
        }

        public event EventHandler DocumentDeleting;
        protected void OnDocumentDeleting()
        {
            EventHandler handler = DocumentDeleting;
            if (handler != null) handler(this, null);
        }

        public event EventHandler<RefreshThumbnailEventArgs> ThumbnailChanged;
        protected void OnThumbnailChanged(RefreshThumbnailEventArgs e)
        {
            EventHandler<RefreshThumbnailEventArgs> handler = ThumbnailChanged;
            if (handler != null) handler(this, e);
        }

        public event EventHandler<UpdateSignatureEventArgs> SignatureChanged;
        protected void OnSignatureChanged(UpdateSignatureEventArgs e)
        {
            EventHandler<UpdateSignatureEventArgs> handler = SignatureChanged;
            if (handler != null) handler(this, e);
        }

        public event EventHandler<FileHandlingChangedEventArgs> FileHandlingChanged;
        protected void OnFileHandlingChanged(FileHandlingChangedEventArgs e)
        {
            EventHandler<FileHandlingChangedEventArgs> handler = FileHandlingChanged;
            // The handler runs later on a pool thread, possibly at the same time as other
            // handlers, so subscribers that touch UI must marshal themselves.
            if (handler != null) ThreadPool.QueueUserWorkItem(state => handler(this, e));
        }

        public event EventHandler<FileHandlingProcessingChangedEventArgs> FileHandlingProcessingChanged;

        protected void OnFileHandlingProcessingChanged(FileHandlingProcessingChangedEventArgs e)
        {
            EventHandler<FileHandlingProcessingChangedEventArgs> handler = FileHandlingProcessingChanged;
            if (handler != null) handler(this, e);
        }

        public event EventHandler FileHandlingProcessingFinished;
        protected void OnFileHandlingProcessingFinished()
        {
            EventHandler handler = FileHandlingProcessingFinished;
            if (handler != null) handler(this, null);
        }
    }
}

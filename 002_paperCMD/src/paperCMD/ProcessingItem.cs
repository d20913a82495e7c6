/*
 * Wraps one document to be filed as a bindable row that shows its name and two progress values,
 * starts the filing and reports when it ends. The constructor subscribes to the FileHandling's
 * progress and finished events. Progress events are copied into the Progress and Filing values,
 * and their own change notifications are re-raised on this item with a prefixed property name, so
 * a bound view refreshes. Process starts filing only when the document is committable, and the
 * finished handler unsubscribes itself before raising ProcessingFinished. Dispose detaches the
 * handlers; for items built from a DocumentView it also disposes that view and its FileHandling.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using de.solleNix.paperCMD;

namespace paperCMD
{
    public partial class ProcessingItem : INotifyPropertyChanged, IDisposable
    {
        private bool mIsReadyForProcessing;
        public bool IsReadyForProcessing
        {
            get
            {
                return mIsReadyForProcessing;
            }
            set
            {
                    // Setting this raises no PropertyChanged, unlike DocName, Filing and Progress,
                    // so a bound view is not told of the change.
                    mIsReadyForProcessing = value;
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        //******************************
        private string mDocName;
        public string DocName
        {
            get { return mDocName; }
            set 
            {
                // Assigning the same name again raises no notification.
                if (value != mDocName)
                {
                mDocName = value;
                OnPropertyChanged("DocName");
                }
            }
        }

        private ProgressBarValue mFiling;
        public ProgressBarValue Filing
        {
            get { return mFiling; }
            set 
            {
                // Equality is by reference, so assigning the same object again neither
                // re-subscribes nor notifies. The old object is unhooked before the new one is
                // hooked, so a replaced value stops raising events on this item. Removal works
                // with a new delegate instance because delegates compare equal by target and
                // method.
                if (value == mFiling) return;

                if (mFiling != null)
                {
                    mFiling.PropertyChanged -= new PropertyChangedEventHandler(Filing_PropertyChanged);
                }
                if (value != null)
                {
                    value.PropertyChanged += new PropertyChangedEventHandler(Filing_PropertyChanged);
                }

                mFiling = value;
                OnPropertyChanged("Filing");

            }
        }

        void Filing_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // A change the filing value reports as property X is raised here as "Filing.X", so
            // listeners can tell which of the two progress values changed.
            OnPropertyChanged("Filing." + e.PropertyName);
        }

        private ProgressBarValue mProgress;
        public ProgressBarValue Progress
        {
            get { return mProgress; }
            set 
            {
                if (value == mProgress) return;

                if (mProgress != null)
                {
                    mProgress.PropertyChanged -= new PropertyChangedEventHandler(Progress_PropertyChanged);
                }
                if (value != null)
                {
                    value.PropertyChanged += new PropertyChangedEventHandler(Progress_PropertyChanged);
                }

                mProgress = value;
                OnPropertyChanged("Progress");

            }
        }

        void Progress_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            OnPropertyChanged("Progress." + e.PropertyName);
        }

        private FileHandling mFileHandling;
        [System.ComponentModel.Bindable(System.ComponentModel.BindableSupport.No)]
        public FileHandling FileHandling
        {
            get { return mFileHandling; }
            private set { mFileHandling = value; }
        }

        /// <summary>
        /// Gets a flag indicating whether / if processing works.
        /// </summary>
        [System.ComponentModel.Bindable(System.ComponentModel.BindableSupport.No)]
        public bool IsProcessing
        {
            get { return mIsProcessing; }
            private set { mIsProcessing = value; }
        }
        private bool mIsProcessing;

        /// <summary>
        /// Creates a new instance of <see cref="ProcessingItem"/>.
        /// </summary>
        /// <param name="documentView">The document view.</param>
        public ProcessingItem(DocumentView documentView)
            :this(documentView.FileHandling)
        {
            // The chained constructor runs first, so the FileHandling is already set up and
            // subscribed when the view is stored. Storing the view makes Dispose also dispose the
            // view and the FileHandling.
            mDocumentView = documentView;
        }

        /// <summary>
        /// Creates a new instance of <see cref="ProcessingItem"/> for a document to be filed.
        /// </summary>
        /// <param name="fileHandling">The document.</param>
        public ProcessingItem(FileHandling fileHandling)
        {
            FileHandling = fileHandling;
            // Only an empty string falls back to Name; a null preview name is used as is.
            DocName = fileHandling.PreviewName != "" ? fileHandling.PreviewName : fileHandling.Name;
            Progress = new ProgressBarValue("", 0);
            Filing = new ProgressBarValue("", 0);
            IsReadyForProcessing = true;

            fileHandling.FileHandlingProcessingChanged += new EventHandler<FileHandlingProcessingChangedEventArgs>(FileHandling_FileHandlingProcessingChanged);
            fileHandling.FileHandlingProcessingFinished += new EventHandler(FileHandling_FileHandlingProcessingFinished);
        }

        /// <summary>
        /// Files the document into its filings (in the background); a document that is not ready yet is left for later.
        /// </summary>
        public void Process()
        {
            // The flag is recomputed on every call, so a document that was not committable earlier
            // can be filed on a later call. When it returns early, IsProcessing is left unchanged.
            IsNotCommitable = !FileHandling.IsCommitable();
            if (IsNotCommitable)
            {
                return;
            }

            IsProcessing = true;
            FileHandling.commitParent();
        }
        
        /// <summary>
        /// Gets a flag indicating whether / if this document cannot be committed (anymore).
        /// </summary>
        public bool IsNotCommitable
        {
            get { return mIsNotCommitable; }
            private set { mIsNotCommitable = value; }
        }
        private bool mIsNotCommitable;


        DocumentView mDocumentView;



        #region Events

        void FileHandling_FileHandlingProcessingChanged(object sender, FileHandlingProcessingChangedEventArgs e)
        {
            // Progress gets the current action and its progress within the current filing; Filing
            // gets the current filing's name and the overall progress across filings.
            Progress.Label = e.CurrentActionText;
            Progress.Progress = e.CurrentFilingprogress;
            Filing.Label = e.CurrentFilingName;
            Filing.Progress = e.OverallFilingProgress;
        }

        void FileHandling_FileHandlingProcessingFinished(object sender, EventArgs e)
        {
            // Unsubscribing first lets this handler run at most once per item, even if the
            // finished event is raised again.
            this.FileHandling.FileHandlingProcessingFinished -= new EventHandler(FileHandling_FileHandlingProcessingFinished);

            OnFileHandlingProcessingFinished();
        }

        public event EventHandler ProcessingFinished;
        protected void OnFileHandlingProcessingFinished()
        {
            // The handler is copied to a local so that an unsubscribe between the null check and
            // the call cannot cause a null invocation. The event args are null, so handlers must
            // not read them.
            EventHandler evt = ProcessingFinished;
            if (evt == null) return;

            evt(this, null);
        }

        #endregion Events



        bool mDisposed = false;
        private void Dispose(bool disposing)
        {
            // Calls after the first do nothing.
            if (mDisposed) return;

            if (disposing)
            {
                if (this.FileHandling != null)
                {
                    this.FileHandling.FileHandlingProcessingChanged -= new EventHandler<FileHandlingProcessingChangedEventArgs>(FileHandling_FileHandlingProcessingChanged);
                    this.FileHandling.FileHandlingProcessingFinished -= new EventHandler(FileHandling_FileHandlingProcessingFinished);
                }
                mProgress.PropertyChanged -= new PropertyChangedEventHandler(Progress_PropertyChanged);
                mFiling.PropertyChanged -= new PropertyChangedEventHandler(Filing_PropertyChanged);


                // Only an item built from a DocumentView disposes the view and the FileHandling.
                // An item built from a bare FileHandling only detaches its handlers and leaves the
                // FileHandling undisposed.
                if (mDocumentView != null)
                {
                    mDocumentView.UnhookFileHandling(true);

                    mDocumentView.Dispose();
                    mDocumentView = null;

                    this.FileHandling.Dispose();
                    this.FileHandling = null;
                }
            }

            mDisposed = true;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }




    }
}

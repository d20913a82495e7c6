/*
 * Shared base of scanned documents, with TIFF and PDF subclasses chosen by Create. Pages enter
 * through AddImages as BufferedImage entries on a thumbnail queue; ThumbnailPainter drains it,
 * converts bit depth and resolution, makes the view thumbnail, raises ThumbnailChanged and passes
 * each entry on to StorageQueue, signalling StorageSyncEvents for the storage side. Commit stops
 * both workers when needed, records the current file as m_TempFile and fixes the preview name
 * before marking the document ready; SendDocument then files it. Parent documents hold child
 * filings that commitParent commits on the thread pool, and progress from each child is rolled up
 * into one overall percentage.
 */
using GdPicture14;
using paperCMD.Properties;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Threading;

namespace paperCMD
{
    public abstract partial class FileHandling : IDisposable
    {
        protected string m_Name;
        protected string m_Extension;
        protected string m_Directory;
        protected ELOSetting m_ELOSetting;
        protected ProFileSetting m_ProFileSetting;

        protected GdPictureImaging m_GdPI;
        protected string m_TempFile;
        protected int m_MultiPageImageID;
        protected FileType m_Type;
        protected FileSubType m_SubType;

        protected int m_BitsPerPixel;
        protected int m_Threshold;
        protected bool m_NeedsSignature;
        internal bool NeedsFulltextOcr;
        internal string OcrText;

        protected float m_Resolution;
        protected BufferedImage[] m_BufferImages;
        protected int m_PageCount;
        /// <summary>
        /// Running page counter raised once per added image even when an explicit position is
        /// given; m_PageCount never drops below it in AddImages.
        /// </summary>
        private int m_NextPageIndex;
        protected static string m_TempFilePath = string.Empty;
        protected Thread ThumbnailRefresher;
        protected Thread StorageWorker;
        protected Thread DeferredLoader;
        protected SyncEvents m_ThumbnailSyncEvents;
        internal SyncEvents StorageSyncEvents;
        private ConcurrentQueue<BufferedImage> m_ThumbnailQueue;
        internal ConcurrentQueue<BufferedImage> StorageQueue;
        private bool m_FileDoesNotExist;
        protected bool m_Opened;
        /// <summary>
        /// Image IDs of thumbnails created by ThumbnailPainter, each stored with value 1.
        /// </summary>
        internal ConcurrentDictionary<int, int> ImageIdMap;

        protected X509Certificate2 m_Cert;
        internal string ExtraText;
        internal string PrimaryText;
        internal string SecondaryText;
        internal string TertiaryText;
        internal string Caption;
        internal bool IsEnabled;
        internal bool IsLocked;
        internal string LastActionText;
        internal string LastActionNote;
        internal DateTime CreatedAt;
        internal DateTime ModifiedAt;
        internal string ArchiveName;
        internal int ArchiveIndex;
        internal DateTime ProcessedAt;
        internal bool NeedsStorage;
        internal int OcrResultCode;
        /// <summary>
        /// One ManualResetEvent, signalled by OnTaskFinished when OCR finishes.
        /// </summary>
        protected WaitHandle[] m_OCRCompletedEvent;
        private string m_EmailAddress;

        protected List<FileHandling> m_ChildDocuments;
        private FileHandling m_ParentDocument;
        internal bool CommitReady;
        internal string DocumentTitle;
        internal List<ELOSetting> EloSettings;
        internal List<ProFileSetting> ProFileSettings;

        protected string m_PreviewName;
        protected string m_FilingName;
        /// <summary>
        /// GdPicture image whose thumbnail is shown for page 0 instead of that page's own image; 0
        /// means no substitute.
        /// </summary>
        protected int m_FirstPageOriginalCopy = 0;
        protected int m_CurrentFilingActionCount;
        /// <summary>
        /// Children committed so far by CommitChildren, used as the numerator of the overall
        /// progress.
        /// </summary>
        protected int m_ProcessedFilings;

        public static string TempFilePath
        {
            get { return m_TempFilePath; }
            set
            {
                // The setter rejects null, empty and values longer than 166 characters, since 64
                // characters are reserved for the generated file name and the whole path must stay
                // within 230; the value is static and shared by every document.
                if (value == null) throw new ArgumentNullException(Resources.TempFilePathInvalid);
                if (string.IsNullOrEmpty(value)) throw new ArgumentException(Resources.TempFilePathInvalid);
                if (value.Length + 64 > 230) throw new ArgumentException(Resources.TempFilePathInvalid);
                m_TempFilePath = value;
            }
        }

        protected bool disposedValue;

        public abstract void Process();

        internal abstract void FinishPendingWork(bool Visible = false);
        protected abstract void DeferredLoaderFunction();
        internal abstract void OpenFile(string FileName);
        internal abstract int DeletePages(int First, int Amount = 1);
        public abstract bool LoadPageViewer(GdViewer viewer, int pageNumber);
        public abstract int GetPageImageID(int pageNumber);
        protected abstract void SaveToTempFile();
        public abstract int RotatePage(int PageNum, int DegreesClockwise);
        internal abstract void SaveChanges();
        public abstract void VerifySignature();
        internal abstract void FlushBuffers();

        public FileHandling(GdPictureImaging GdPI, string FullFileName, FileType Type = FileType.None, FileSubType SubType = FileSubType.None,
            int Resolution = 300, int BitsPerPixel = 24, bool needsSignature = false, bool needsFulltextOCR = false, string filingName = "", int threshold = 170)
        {
            // The name is split into directory, base name and extension so renames and copies can
            // swap one part and keep the others.
            m_Name = Path.GetFileNameWithoutExtension(FullFileName);
            m_Extension = Path.GetExtension(FullFileName);
            m_Directory = Path.GetDirectoryName(FullFileName);
            m_GdPI = GdPI;

            m_Resolution = Resolution;
            m_Type = Type;
            m_SubType = SubType;
            m_BitsPerPixel = BitsPerPixel;
            m_Threshold = threshold;
            m_NeedsSignature = needsSignature;
            NeedsFulltextOcr = needsFulltextOCR;

            m_PageCount = 0;
            m_NextPageIndex = 0;
            m_BufferImages = null;
            m_MultiPageImageID = 0;

            InitThumbnailRefresher();
            InitDeferredLoader();
            // The OCR event starts unsignalled, so a wait on it blocks until OnTaskFinished sets
            // it.
            m_OCRCompletedEvent = new WaitHandle[1];
            m_OCRCompletedEvent[0] = new ManualResetEvent(false);

            ExtraText = "";
            PrimaryText = "";
            SecondaryText = "";
            TertiaryText = "";
            Caption = "";
            IsEnabled = false;
            IsLocked = false;
            LastActionText = "";
            LastActionNote = "";
            // All timestamps are taken in UTC at construction.
            CreatedAt = DateTime.UtcNow;
            ModifiedAt = DateTime.UtcNow;
            ArchiveName = "";
            ArchiveIndex = 0;
            ProcessedAt = DateTime.UtcNow;
            NeedsStorage = true;
            OcrResultCode = 0;

            m_PreviewName = "";
            OcrText = "";
            CommitReady = false;
            m_EmailAddress = "";

            m_FileDoesNotExist = false;
            m_Opened = false;

            m_ThumbnailSyncEvents = new SyncEvents();
            StorageSyncEvents = new SyncEvents();
            m_ThumbnailQueue = new ConcurrentQueue<BufferedImage>();
            StorageQueue = new ConcurrentQueue<BufferedImage>();
            ImageIdMap = new ConcurrentDictionary<int, int>();
            // The storage worker is set up only after its queue and sync events exist; the
            // deferred loader is prepared above but not started here.
            InitStorageWorker();

            m_ChildDocuments = new List<FileHandling>();

            // Both workers start at the end of the constructor, after every queue, event and field
            // they read has been set.
            ThumbnailRefresher.Start();
            StorageWorker.Start();

            m_FilingName = filingName;
        }

        public static FileHandling Create(GdPictureImaging GdPI, string FullFileName, FileType Type = FileType.None, FileSubType SubType = FileSubType.None,
            int Resolution = 300, int BitsPerPixel = 24, bool needsSignature = false, bool needsFulltextOCR = false, string filingName = "", int threshold = 170)
        {
            if (FileType.None == Type)
            {
                // The guess only happens for FileType.None and always yields TIFF or PDF, with
                // unknown extensions treated as TIFF.
                Type = GuessFileType(FullFileName, Type, out SubType);
            }

            if (FileType.Tiff == Type)
            {
                return new FileHandlingTif(GdPI, FullFileName, SubType, Resolution, BitsPerPixel, needsSignature, needsFulltextOCR, filingName, threshold);
            }

            if (FileType.PDF == Type)
            {
                return new FileHandlingPdf(GdPI, FullFileName, SubType, Resolution, BitsPerPixel, needsSignature, needsFulltextOCR, filingName, threshold);
            }

            // Reached only when the caller passes an explicit type other than TIFF or PDF; in that
            // case SubType is used as passed.
            throw new ArgumentException("Unsupported file type.", "Type");
        }

        private void ThumbnailPainter()
        {
            BufferedImage BufferedImage = new BufferedImage();
            bool ExitLoop = false;
            int WaitResult = 0;

            try
            {
                while (!ExitLoop)
                {
                    // The thread waits only when the queue is empty; WaitResult keeps the index of
                    // the last signalled event, and index 1 of EventArray together with an empty
                    // queue ends the loop.
                    if (m_ThumbnailQueue.Count == 0)
                    {
                        WaitResult = WaitHandle.WaitAny(m_ThumbnailSyncEvents.EventArray);
                    }

                    while (m_ThumbnailQueue.TryDequeue(out BufferedImage))
                    {
                        // Images are converted only to 1 bpp, using m_Threshold as the cut-off, or
                        // to 8-bit grayscale; other target depths such as 24, or 0, leave the
                        // image as it is.
                        if (m_GdPI.GetBitsPerPixel(BufferedImage.ImageID) != m_BitsPerPixel)
                        {
                            if (m_BitsPerPixel != 0)
                            {
                                if (1 == m_BitsPerPixel) m_GdPI.ConvertTo1Bpp(BufferedImage.ImageID, (byte)m_Threshold);
                                if (8 == m_BitsPerPixel) m_GdPI.ConvertTo8BppGrayScale(BufferedImage.ImageID);
                            }
                        }

                        float dpi = m_GdPI.GetHorizontalResolution(BufferedImage.ImageID);
                        int width = m_GdPI.GetWidth(BufferedImage.ImageID);
                        int height = m_GdPI.GetHeight(BufferedImage.ImageID);

                        if (dpi != m_Resolution && 0 != m_Resolution)
                        {
                            // The scale factor is a percentage: a 600 dpi page with m_Resolution
                            // 300 is scaled to 300 * 100 / 600 = 50 percent, then tagged 300 dpi;
                            // a resolution of 0 turns rescaling off.
                            m_GdPI.Scale(BufferedImage.ImageID, m_Resolution * 100 / m_GdPI.GetHorizontalResolution(BufferedImage.ImageID), System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic);
                            m_GdPI.SetHorizontalResolution(BufferedImage.ImageID, m_Resolution);
                            m_GdPI.SetVerticalResolution(BufferedImage.ImageID, m_Resolution);
                        }

                        int ThumbnailID = 0;

                        if (BufferedImage.NeedsThumbnail)
                        {
                            // Landscape and square pages get (169, 136), portrait pages (136,
                            // 169), so the thumbnail follows the page orientation.
                            int smallDimension = 136;
                            int largeDimension = 169;

                            if (height > width)
                            {
                                smallDimension = 169;
                                largeDimension = 136;
                            }

                            if (BufferedImage.Index == 0 && m_FirstPageOriginalCopy != 0)
                            {
                                ThumbnailID = m_GdPI.CreateThumbnail(m_FirstPageOriginalCopy, largeDimension, smallDimension);
                            }
                            else
                            {
                                ThumbnailID = m_GdPI.CreateThumbnail(BufferedImage.ImageID, largeDimension, smallDimension);
                            }

                            ImageIdMap.TryAdd(ThumbnailID, 1);

                            // A failed thumbnail is logged with the GdPicture status, yet the
                            // event still fires with ID 0 so the view can react.
                            if (0 == ThumbnailID)
                            {
                                string ErrorMessage = Resources.GetString96();
                                GdPictureStatus Status = m_GdPI.GetStat();
                                AppStartup.LogMessage(string.Format(ErrorMessage, Status.ToString()));
                            }

                            OnThumbnailChanged(new RefreshThumbnailEventArgs(ThumbnailID, BufferedImage.Index, BufferedImage.Insert));
                        }

                        // Every image goes on to storage, including those without a thumbnail, and
                        // the storage side is woken for each one.
                        StorageQueue.Enqueue(BufferedImage);

                        StorageSyncEvents.NewImageEvent.Set();
                    }

                    ExitLoop = (0 == m_ThumbnailQueue.Count) && (WaitResult == 1);
                }
            }
            catch (Exception) { }

            // The exit request is cleared so a painter started again later by AddImages does not
            // stop at once.
            m_ThumbnailSyncEvents.ExitThreadEvent.Reset();
        }

        internal virtual void OnLoaded()
        {
        }

        private void PageLoader()
        {
            DeferredLoaderFunction();
        }

        protected FileType GuessFileType()
        {
            // The loop body runs at most once because of the break; a type that is already set is
            // returned unchanged.
            while (FileType.None == m_Type)
            {
                switch (m_Extension.ToLowerInvariant())
                {
                    case ".tif":
                    case ".tiff":
                        m_Type = FileType.Tiff;
                        m_SubType = FileSubType.TiffAutoCompression;
                        break;
                    case ".pdf":
                        m_Type = FileType.PDF;
                        m_SubType = FileSubType.None;
                        break;
                }

                // Any extension other than TIFF or PDF falls back to TIFF with automatic
                // compression.
                if (FileType.PDF != m_Type && FileType.Tiff != m_Type)
                {
                    m_Type = FileType.Tiff;
                    m_SubType = FileSubType.TiffAutoCompression;
                }
                break;
            }
            return m_Type;
        }

        private static FileType GuessFileType(string FullFileName, FileType Type, out FileSubType SubType)
        {
            SubType = FileSubType.None;

            // An explicit type is returned as given, with SubType reset to None.
            if (Type != FileType.None)
                return Type;

            string FileExtension = Path.GetExtension(FullFileName).ToLowerInvariant();

            if (".tif" == FileExtension || ".tiff" == FileExtension)
            {
                Type = FileType.Tiff;
                SubType = FileSubType.TiffAutoCompression;
            }

            if (".pdf".Equals(FileExtension))
            {
                Type = FileType.PDF;
                SubType = FileSubType.None;
            }

            if (FileType.None != Type)
                return Type;

            Type = FileType.Tiff;
            SubType = FileSubType.TiffAutoCompression;

            return Type;
        }

        public void AddImages(int[] ImageIDs, bool MustBeStored = false, int AddAt = -1, bool visible = true, bool insert = false)
        {
            BufferedImage BufferedImage = new BufferedImage();

            // AddAt of -1 appends after the last counted page; for an empty document,
            // AddImages([a, b]) gives indices 0 and 1 and a page count of 2, and a following
            // AddImages([c], AddAt: 0) gives index 0 and a count of 3.
            int index = AddAt;
            if (-1 == index)
            {
                index = m_NextPageIndex;
            }

            // New pages make the document uncommitted again, so Commit must run before it can be
            // filed.
            CommitReady = false;

            // Commit stops both workers, so adding pages afterwards starts fresh threads before
            // anything is queued.
            if (!StorageWorker.IsAlive)
            {
                InitStorageWorker();
                StorageWorker.Start();
            }
            if (!ThumbnailRefresher.IsAlive)
            {
                InitThumbnailRefresher();
                ThumbnailRefresher.Start();
            }

            foreach (int ImageID in ImageIDs)
            {
                BufferedImage = new BufferedImage();
                BufferedImage.ImageID = ImageID;
                BufferedImage.MustBeStored = MustBeStored;
                BufferedImage.NeedsThumbnail = visible;
                m_NextPageIndex++;

                BufferedImage.Index = index++;
                BufferedImage.Insert = insert;

                if (m_PageCount < m_NextPageIndex)
                {
                    m_PageCount = m_NextPageIndex;
                }

                m_ThumbnailQueue.Enqueue(BufferedImage);
            }

            // Hidden additions change the count without telling views.
            if (visible)
            {
                OnPageCountChanged(new PageCountEventArgs(m_PageCount));
            }

            // The painter is woken once after all images are queued, not once per image.
            m_ThumbnailSyncEvents.NewImageEvent.Set();
        }

        public int RemoveImages(int Number, int NumberOfImages = 1)
        {
            return 0;
        }

        public int TotalActionCount()
        {
            // Filing counts as one action, plus one when a signature is needed; CommitChildren
            // uses this for each child.
            int ActionCount = 1;
            if (m_NeedsSignature) ActionCount++;
            return ActionCount;
        }

        public virtual int Commit(string DocFileName, List<ELOSetting> DocELOSettings, List<ProFileSetting> DocProFileSettings)
        {
            // Parents and documents already ready to commit first ask both workers to exit and
            // wait for them, so every queued page has been painted and handed on before the file
            // is used.
            if (IsParentDocument() || CommitReady)
            {
                m_ThumbnailSyncEvents.ExitThreadEvent.Set();
                ThumbnailRefresher.Join();
                StorageSyncEvents.ExitThreadEvent.Set();
                StorageWorker.Join();
            }

            // The current on-disk location becomes the source that SendDocument later copies.
            m_TempFile = Path.Combine(m_Directory, m_Name + m_Extension);

            if (!IsParentDocument())
            {
                // A file name is used only when no ProFile setting is given; it is then rooted
                // under Documents\paperCMD if relative and changed to a free name, which fills an
                // empty preview name.
                if (null != DocFileName
                    && (null == DocProFileSettings || 0 >= DocProFileSettings.Count || null == DocProFileSettings[0]))
                {
                    if (!Path.IsPathRooted(DocFileName))
                    {
                        DocFileName = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments),
                          "paperCMD", DocFileName);
                    }

                    DocFileName = AppStartup.FindFreeFileName(DocFileName);

                    if ("" == m_PreviewName) m_PreviewName = Path.GetFileNameWithoutExtension(DocFileName);
                }
                else
                {
                    // When both apply, the ProFile path replaces the ELO path as preview name
                    // because it is set second.
                    if (null != DocELOSettings && 0 < DocELOSettings.Count && null != DocELOSettings[0])
                    {
                        m_ELOSetting = DocELOSettings[0];
                        m_PreviewName = ELOPath;
                    }

                    if (null != DocProFileSettings && 0 < DocProFileSettings.Count &&
                        null != DocProFileSettings[0])
                    {
                        m_ProFileSetting = DocProFileSettings[0];
                        m_PreviewName = ProFilePath;
                    }
                }

                // Parents stop their workers and set m_TempFile but never become commit-ready
                // here; their children are committed through commitParent.
                CommitReady = true;
                OnPageCountChanged(new PageCountEventArgs(m_PageCount));
            }

            return 0;
        }

        public void commitParent()
        {
            if (!IsParentDocument())
            {
                return;
            }

            // The parent is marked not ready while its children are committed on a pool thread;
            // the base CommitParentToChildren does nothing, so subclasses supply that work.
            CommitReady = false;
            ThreadPool.QueueUserWorkItem(new WaitCallback(CommitParentToChildren));
        }

        public virtual void CommitParentToChildren(object state)
        {
        }

        /// <summary>Commits each child filing in turn, then removes the parent's file.</summary>
        protected void CommitChildren()
        {
            foreach (FileHandling childDocument in m_ChildDocuments)
            {
                // Each child is marked commit-ready first so its Commit waits for its own workers,
                // is committed with its own title and settings, and is closed before the next one
                // starts.
                m_CurrentFilingActionCount = childDocument.TotalActionCount();
                childDocument.FileHandlingProcessingChanged += child_FileHandlingProcessingChanged;
                childDocument.CommitReady = true;
                childDocument.Commit(childDocument.DocumentTitle, childDocument.EloSettings, childDocument.ProFileSettings);
                m_ProcessedFilings++;
                childDocument.CloseDocumentAndView();
                childDocument.FileHandlingProcessingChanged -= child_FileHandlingProcessingChanged;
            }
            OnFileHandlingProcessingFinished();
            // The parent's file is deleted only after every child has been committed and closed.
            IOSupport.DeleteFile(Path.Combine(m_Directory, m_Name) + m_Extension);
        }

        protected void child_FileHandlingProcessingChanged(object sender, FileHandlingProcessingChangedEventArgs e)
        {
            int overallProgress = 0;
            if (m_ProcessedFilings != 0)
            {
                // During the commit of child k (counting from 0) the counter is k, so the second
                // of four children reports 25 percent overall and "1/4".
                overallProgress = 100 * m_ProcessedFilings / m_ChildDocuments.Count;
            }

            OnFileHandlingProcessingChanged(new FileHandlingProcessingChangedEventArgs(e.CurrentActionText, e.CurrentFilingprogress,
                string.Format("{0}/{1}", m_ProcessedFilings, m_ChildDocuments.Count), overallProgress));
        }

        public void Dispose()
        {
            Dispose(true);
            // Finalization is suppressed because Dispose(true) has already done the cleanup.
            GC.SuppressFinalize(this);
        }
    }
}

/*
 * Watches a folder on a background thread and feeds each TIFF or PDF file it finds, one at a time
 * and page by page, into a DocumentProcessor. A file is deleted once its pages are in, and it is
 * remembered as refused when they are not. Documents that the processor splits off are either
 * handed to a caller's method and shown, and then the scan waits until the shown views are done,
 * or they are queued here as ProcessingItems. A queued item becomes ready when its document
 * finishes, and Take then commits ready items while at most _maxProcessingItems run at once. The
 * queue, the FileHandling list and the running count are shared between threads and guarded by
 * _locker.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using de.solleNix.paperCMD;
using de.solleNix.paperCMD.License;
using GdPicture14;

namespace paperCMD
{
    public class AutomaticFolderAnalyzer
    {

        /// <summary>
        /// Queue of documents that are waiting to be committed or are being committed; Take moves
        /// an item that can't be committed yet to its end.
        /// </summary>
        private List<ProcessingItem> _processingItems = new List<ProcessingItem>();
        private readonly PaperCMDLicense _license;

        /// <summary>
        /// The most items Take lets run at once; it stays 1 unless the quotient worked out in the
        /// constructor is positive.
        /// </summary>
        private int _maxProcessingItems = 1;
        /// <summary>
        /// Items running now; Take raises it, and it drops when a document's processing finishes or
        /// the document turns out not to be committable.
        /// </summary>
        private int _processing = 0;

        private readonly SearchOption _searchOption;

        private readonly bool _silentProcessing = false;
        private readonly Func<string,string,FileHandling,DocumentView> _newFile = null;
        private readonly EventHandler<SplitterChangedEventArgs> _splitterChanged = null;
        private readonly EventHandler _splitterFinished = null;
        public EventHandler<AutomaticProcessorChangedEventArgs> Changed;
        private volatile bool _stopAfterEachFile;
        private readonly object _locker = new object();
        private ProcessingItem _currentProcessingItem;
        private List<FileHandling> _fileHandlings = new List<FileHandling>();
        private volatile bool _running;
        private string _folder;
        private string _backupFolder;
        /// <summary>
        /// Files that failed once; Run skips them in later scans, and nothing here clears the set.
        /// </summary>
        private readonly HashSet<string> _refusedFiles = new HashSet<string>();
        /// <summary>
        /// Views returned by the caller's method for the current file; Run waits while any of them
        /// still holds a FileHandling.
        /// </summary>
        private readonly List<DocumentView> _shownViews = new List<DocumentView>();
        /// <summary>
        /// Indexed by the result of ProcessFile; index 0 means success and is never reported, and
        /// any exception is reported through index 1.
        /// </summary>
        private static readonly string[] _errors = { "", "could not be read", "is no TIFF or PDF file", "could not be read", "has blank pages only" };

        public AutomaticFolderAnalyzer(PaperCMDLicense license, SearchOption searchOption = SearchOption.TopDirectoryOnly, bool silentProcessing = true, Func<string, string, FileHandling, DocumentView> newFileMethod = null, EventHandler<SplitterChangedEventArgs> splitterChanged = null, EventHandler splitterFinished = null)
        {

            _license = license;
            _searchOption = searchOption;
            _silentProcessing = silentProcessing;
            int processors;
            // Integer division: with fewer processors than the divisor the quotient is 0, and the
            // default limit of 1 stays.
            processors = Environment.ProcessorCount / StaticDataAccess.IntAt(2);
            if (processors > 0)
            {
                _maxProcessingItems = processors;
            }

            // When processing is silent or there is no caller's method, split documents are queued
            // here and the scan never waits for a view. Otherwise each document goes to the
            // caller, and the scan waits after each file.
            if (silentProcessing || newFileMethod == null)
            {
                _newFile = NewFile;
                _stopAfterEachFile = false;
            }
            else
            {
                _newFile = newFileMethod;
                _stopAfterEachFile = true;
            }

            _splitterChanged = splitterChanged;
            _splitterFinished = splitterFinished;
        }

        private DocumentView NewFile(string file, string folder, FileHandling fileHandling)
        {
            // With this subscription the item can leave the queue and free its slot when its
            // processing ends.
            fileHandling.FileHandlingProcessingFinished += FileHandling_FileHandlingProcessingFinished;
		    
            lock (_locker)
            {
                _fileHandlings.Add(fileHandling);
                // an item to take once its document is finished (SplitterDocumentFinished), not while its pages still come
                _processingItems.Add(new ProcessingItem(fileHandling) { IsReadyForProcessing = false });
            }

            // No view is shown for a queued document, so Run's wait after the file ends at once.
            return null;
        }

        private DocumentProcessor CreateDocumentProcessor(Func<string, string, FileHandling, DocumentView> newFileMethod)
        {
            DocumentProcessor processor;
            processor = new DocumentProcessor(newFileMethod, _license, _silentProcessing);
            if (_splitterChanged != null)
            {
                processor.SplitterChanged(_splitterChanged);
            }

            if (_splitterFinished != null)
            {
                processor.SplitterHasFinished(_splitterFinished);
            }
            // This handler is always attached, unlike the caller's handlers, because it marks a
            // queued document ready and starts its commit.
            processor.SplitterHasFinished((sender, e) => SplitterDocumentFinished(sender, (SplitterDocumentFinishedEventArgs)e));


            return processor;
        }

        public void Close()
        {
            lock(_locker)
            {
			    foreach(ProcessingItem processingItem in _processingItems)
			    {
				    // Stops the handling of every queued document, whether it is running or
				    // waiting; the queue itself is not emptied.
				    processingItem.FileHandling.Stop(true);
			    }
            }
        }

        private void OnChanged(AutomaticProcessorChangedEventArgs e)
        {
            // The handler is copied to a local first, so a handler removed by another thread
            // between the null check and the call can't cause a call through null.
            EventHandler<AutomaticProcessorChangedEventArgs> handler = Changed;

            if (handler == null)
            {
                return;
            }

            handler(this, e);
        }

        private void SplitterDocumentFinished(object sender, SplitterDocumentFinishedEventArgs e)
        {
            // A finished document without a FileHandling, or with one that is not queued here
            // (such as a document given to a caller's method), is ignored.
            if (e.FileHandling == null)
            {
                return;
            }

            ProcessingItem processingItem;
            lock (_locker)
            {
                processingItem =
                    _processingItems.FirstOrDefault(
                                                             pi => pi.FileHandling == e.FileHandling);
            }

            if (processingItem == null)
            {
                return;
            }

            // the document's workers store the pages they still hold: then it is complete and ready to commit
            e.FileHandling.Stop(false);
            // Take returns false only when the item it just tried could not be committed. The loop
            // then pauses and tries again, so this thread stays here until an item commits or no
            // slot or ready item is left.
            processingItem.IsReadyForProcessing = true;
            while (Take() == false)
            {
                Thread.Sleep(StaticDataAccess.IntAt(4));
            }
        }

        private void FileHandling_FileHandlingProcessingFinished(object sender, EventArgs e)
        {
            FileHandling fileHandling = sender as FileHandling;
            if (fileHandling == null)
            {
                return;
            }

            ProcessingItem processingItem;
            lock (_locker)
            {
                processingItem = _processingItems.FirstOrDefault(pi => pi.FileHandling == fileHandling);
            }

            if (processingItem != null)
            {
                lock (_locker)
                {
                    // Under the lock the finished item leaves the queue, and the subscription is
                    // dropped so a later event from this handling doesn't come back here. Its
                    // handling is then stopped.
                    Console.WriteLine(StringResolver.LookupString(37548));
                    _processingItems.Remove(processingItem);
                    fileHandling.FileHandlingProcessingFinished -= FileHandling_FileHandlingProcessingFinished;
                    fileHandling.Stop(true);
                    _fileHandlings.Remove(fileHandling);
                }
            }

            lock (_locker)
            {
                // Frees the slot that the finished item held.
                _processing -= 1;
            }

            // Now that a slot is free, the next ready item, if there is one, is started.
            while (Take() == false)
            {
                Thread.Sleep(StaticDataAccess.IntAt(4));
            }
        }

        public bool IsRunning
        {
            get
            {
                // Counts queued items and does not show whether the folder scan runs: it stays
                // true while any document waits or is being committed, even after Stop.
                return _processingItems.Count > 0;
            }
        }

        public int ProcessingItemsCount
        {
            get
            {
                return _processingItems.Count;
            }
        }

        private bool Take()
        {
            ProcessingItem processingItem = null;

            lock (_locker)
            {
                // Progress is reported while the lock is held, so Changed handlers run under
                // _locker.
                OnChanged(new AutomaticProcessorChangedEventArgs(string.Format(StringResolver.LookupString(37694), _processingItems.Count)));
                if (_processingItems.Count <= 0)
                {
                    OnChanged(new AutomaticProcessorChangedEventArgs(StringResolver.LookupString(37637)));
                }
                Console.WriteLine(StringResolver.LookupString(37735), _processingItems.Count, _processing);

                // Here true means there is nothing more to do now, not success: every slot is
                // busy.
                if (_processing >= _maxProcessingItems)
                {
                    return true;
                }

                // Picks the first item in queue order that is not running and whose document is
                // complete.
                processingItem = _processingItems.FirstOrDefault(pi => pi.IsProcessing == false && pi.IsReadyForProcessing);
                if (processingItem == null)
                {
                    return true;
                }

                _processing += 1;
                Console.WriteLine(StringResolver.LookupString(37567));
                // Process runs under the lock, so no other thread can take or remove items while
                // it runs.
                processingItem.Process();

                // An item that can't be committed goes to the end of the queue and gives its slot
                // back, so other ready items get their turn first. For example, with A and B ready
                // and A not committable, the queue becomes B, A.
                if (processingItem.IsNotCommitable)
                {
                    _processingItems.Remove(processingItem);
                    _processingItems.Add(processingItem);
                    _processing -= 1;
                }
            }
            

            // Returns false only after an item failed to commit, which makes the callers' loops
            // try again.
            return processingItem.IsNotCommitable == false;
        }

        public bool ShouldStopAfterFile
        {
            get
            {
                return _stopAfterEachFile;
            }
        }

		/// <summary>
		/// Adds every page of one file to the processor and returns the _errors index for the
		/// outcome. It returns 0 when pages were added and 1 when the file could not be loaded.
		/// Other codes from StaticDataAccess cover an unknown format, one particular load status,
		/// and the case where no page is kept.
		/// </summary>
		private int AddFilePages(string file, DocumentProcessor processor, bool deleteBlankPages, bool deskewImages)
        {
            GdPictureStatus status;
            int removePages = 0;
            int imagesCount = 0;

            DocumentFormat documentFormat = GdPictureDocumentUtilities.GetDocumentFormat(file);
            if (documentFormat == DocumentFormat.DocumentFormatUNKNOWN)
            {
                return StaticDataAccess.IntAt(2);
            }

            // Only the two formats matched against StaticDataAccess values are read; any other
            // known format adds no page and falls through to the final check.
            if ((int)documentFormat == StaticDataAccess.IntAt(5))
            {
                int sourceImage;
                sourceImage = AppStartup.Imaging.CreateGdPictureImageFromFile(file, false);
                status = AppStartup.Imaging.GetStat();
                // A handle of 0 means the load failed; the status then chooses the result code.
                if (sourceImage == 0)
                {
                    if ((int)status == StaticDataAccess.IntAt(6))
                    {
                        return StaticDataAccess.IntAt(7);
                    }
                    return 1;
                }

                imagesCount = AppStartup.Imaging.GetPageCount(sourceImage);
                // A single-page image reports no pages and is not multi-page, so it is cloned once
                // and counted as one page.
                if (imagesCount == 0 && AppStartup.Imaging.TiffIsMultiPage(sourceImage) == false)
                {
                    imagesCount = 1;
                    int addImage;
                    addImage = AppStartup.Imaging.CreateClonedGdPictureImage(sourceImage);
                    if (deleteBlankPages && AppStartup.Imaging.IsBlank(addImage))
                    {
                        AppStartup.Imaging.ReleaseGdPictureImage(addImage);
                        removePages = removePages + 1;
                    }
                    else
                    {
                        if (deskewImages)
                        {
                            AppStartup.Imaging.AutoDeskew(addImage);
                        }
                        processor.AddImage(addImage);
                    }
                }
                else
                {
                    int i = 1;
                    // Page numbers start at 1. i++ moves to the next page after each select, and
                    // the loop ends at the first page that can't be selected.
                    while (AppStartup.Imaging.SelectPage(sourceImage, i++) == GdPictureStatus.OK)
                    {
                        int addImage;
                        addImage = AppStartup.Imaging.CreateClonedGdPictureImage(sourceImage);
                        // A failed clone ends the loop early, and the pages after it are not
                        // added.
                        if (addImage <= 0)
                        {
                            break;
                        }

                        // A blank page is released and counted. It still counts in imagesCount, so
                        // the page count passed to the license below leaves it out.
                        if (deleteBlankPages && AppStartup.Imaging.IsBlank(addImage))
                        {
                            AppStartup.Imaging.ReleaseGdPictureImage(addImage);
                            removePages = removePages + 1;
                            continue;
                        }
                        if (deskewImages)
                        {
                            AppStartup.Imaging.AutoDeskew(addImage);
                        }
                        processor.AddImage(addImage);
                    }
                }
                // The source image is released once every page has been cloned; the processor gets
                // only the clones.
                AppStartup.Imaging.ReleaseGdPictureImage(sourceImage);
            }

            if ((int)documentFormat == StaticDataAccess.IntAt(8))
            {
                GdPicturePDF pdfImaging;
                pdfImaging = new GdPicturePDF();
                status = pdfImaging.LoadFromFile(file, false);
                if ((int)status == StaticDataAccess.IntAt(9))
                {
                    pdfImaging.Dispose();
                    return 1;
                }

                imagesCount = pdfImaging.GetPageCount();

                int i;
                // Stops at the page count or at the first page that can't be selected, whichever
                // comes first.
                for (i = 1; pdfImaging.SelectPage(i) == GdPictureStatus.OK && i <= imagesCount; i++)
                {
                    float dpiX;
                    float dpiY;
                    dpiX = StaticDataAccess.FloatAt(0);
                    dpiY = StaticDataAccess.FloatAt(0);
                    // When the page's image resolution can't be read, the fallback from
                    // StaticDataAccess is used; only dpiX is passed on to the render.
                    if (pdfImaging.GetPageImageResolution(0, ref dpiX, ref dpiY) != GdPictureStatus.OK)
                    {
                        dpiX = StaticDataAccess.FloatAt(1);
                    }
                    int addImage;
                    addImage = pdfImaging.RenderPageToGdPictureImage(dpiX, false, StaticDataAccess.DoubleAt(0));
					if (AppStartup.Config.DeleteBlankPages)
					{
						if (AppStartup.Imaging.IsBlank(addImage))
						{
							AppStartup.Imaging.ReleaseGdPictureImage(addImage);
							removePages = removePages + 1;
							continue;
						}
					}
					if (AppStartup.Config.DeskewImages)
					{
						AppStartup.Imaging.AutoDeskew(addImage);
					}
					processor.AddImage(addImage);
                }
                pdfImaging.CloseDocument();
                pdfImaging.Dispose();
            }

            // Covers both no page kept and no page found. For example, a 3-page file with all 3
            // pages blank gives 3 >= 3, and a known format that is neither TIFF nor PDF gives 0 >=
            // 0; both return the same code.
            if (removePages >= imagesCount)
            {
                return StaticDataAccess.IntAt(3);
            }

            // Passes only the pages kept: a file of 5 pages with 2 blank passes 3.
            _license.PageLeft(imagesCount - removePages);

            return 0;
        }

        private bool CheckForPaperFile(string file)
        {
            // The extension is lowercased before it is compared, so a file ending in .PDF also
            // counts.
            return CheckForTif(file) || Path.GetExtension(file).ToLower() == ".pdf";
        }

        /// <summary>
        /// Starts watching the folder: its TIFF and PDF files are processed one at a time, each copied to the backup folder
        /// first (when one is given) and removed from the folder when its pages are taken; a file that fails stays and is skipped.
        /// </summary>
        public void Start(string folder, string backupFolder)
        {
            // The fields are set before the thread starts, so Run sees them on its first pass.
            _folder = folder;
            _backupFolder = backupFolder;
            _running = true;
            Thread thread = new Thread(Run);
            // A background thread doesn't keep the process alive when it exits.
            thread.IsBackground = true;
            thread.Start();
            OnChanged(new AutomaticProcessorChangedEventArgs(string.Format("Watching {0}", folder)));
        }

        public void Stop()
        {
            // Only clears the flag: Run stops after its current pause or file, and queued
            // documents are left alone.
            _running = false;
            OnChanged(new AutomaticProcessorChangedEventArgs("Automatic processing stopped."));
        }

        private void Run()
        {
            while (_running)
            {
                string file = null;
                try
                {
                    if (Directory.Exists(_folder))
                    {
                        // Files are sorted by full path so they are taken in a stable order, and
                        // each pass takes the first candidate that has not been refused before.
                        file = Directory.GetFiles(_folder, "*", _searchOption).OrderBy(f => f).FirstOrDefault(f => CheckForPaperFile(f) && !_refusedFiles.Contains(f));
                    }
                }
                catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
                {
                    // a folder that can't be read now (gone, or no right to read it): look again later
                    OnChanged(new AutomaticProcessorChangedEventArgs(ex.Message));
                }
                if (file == null)
                {
                    // No candidate was found, so the loop waits and scans again.
                    Thread.Sleep(StaticDataAccess.IntAt(4));
                    continue;
                }

                ProcessFile(file);
                // shown documents: wait until the main window has filed or closed them
                while (_running && _shownViews.Any(view => view != null && view.FileHandling != null))
                {
                    Thread.Sleep(StaticDataAccess.IntAt(4));
                }
            }
        }

        private void ProcessFile(string file)
        {
            OnChanged(new AutomaticProcessorChangedEventArgs(string.Format("Processing {0}", file)));
            // Views from the previous file are forgotten, so only this file's views hold up Run.
            _shownViews.Clear();
            int result;
            try
            {
                if (!string.IsNullOrEmpty(_backupFolder))
                {
                    // The backup is made before any page is read, and it overwrites a backup with
                    // the same name.
                    File.Copy(file, Path.Combine(_backupFolder, Path.GetFileName(file)), true);
                }
                // With a caller's method, views go through ShowFile so that Run can wait on them.
                DocumentProcessor processor = CreateDocumentProcessor(_stopAfterEachFile ? ShowFile : _newFile);
                result = AddFilePages(file, processor, AppStartup.Config.DeleteBlankPages, AppStartup.Config.DeskewImages);
                // Finish runs whatever AddFilePages returned.
                processor.Finish();
                if (result == 0)
                {
                    // The source file is deleted only on success; a failed file stays in the
                    // folder.
                    File.Delete(file);
                }
            }
            catch (Exception ex)
            {
                AppStartup.LogException(ex);
                // Any exception, including a failed backup copy, counts as unreadable.
                result = 1;
            }

            if (result != 0)
            {
                // Recording the file keeps Run from picking it again. Without this, the first
                // failed file would be retried on every pass and would block all files sorted
                // after it.
                _refusedFiles.Add(file);
                string error = string.Format("{0} {1}.", file, _errors[result]);
                AppStartup.LogError(error);
                OnChanged(new AutomaticProcessorChangedEventArgs(error));
            }
        }

        private DocumentView ShowFile(string file, string folder, FileHandling fileHandling)
        {
            DocumentView view = _newFile(file, folder, fileHandling);
            // Remembers the view so that Run waits until it no longer holds a FileHandling; Run's
            // wait ignores a null view.
            _shownViews.Add(view);
            return view;
        }

        bool CheckForTif(string file)
        {
            string extension;
            extension = Path.GetExtension(file).ToLower();
            return extension == StringResolver.LookupString(37535) || extension == StringResolver.LookupString(37528);
        }

    }
}

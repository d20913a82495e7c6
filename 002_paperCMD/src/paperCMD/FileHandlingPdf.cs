/*
 * Loads, edits, renders, OCRs, signs and files PDF documents through one GdPicturePDF instance
 * held in m_Pdf, with m_Opened telling whether that instance currently holds a loaded document.
 * Most operations check m_Opened first and, if it is false, call FinishPendingWork, which reloads
 * the file at m_Directory/m_Name+m_Extension into a new GdPicturePDF. Edits go back to that path
 * through SaveChanges, or to a fresh temporary copy through SaveToTempFile. Pages leave the class
 * as GdPicture image ids rendered at each page's image resolution, either one page on request or
 * through a background pass that throttles on a storage queue. A parent document hands its pages
 * to child documents, optionally after OCR over the whole PDF, and Commit saves, optionally signs,
 * verifies and then sends or uploads the result.
 */
using GdPicture14;
using paperCMD.Properties;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace paperCMD
{
    public partial class FileHandlingPdf : FileHandling
    {
        /// <summary>
        /// The working PDF. It is null until OpenFile, AddImage or FinishPendingWork creates an
        /// instance, and CloseDocument disposes it and sets it back to null.
        /// </summary>
        private GdPicturePDF m_Pdf;

        /// <summary>
        /// Fixes the base type to FileType.PDF and forwards every other setting unchanged; nothing
        /// is loaded until OpenFile, AddImage or FinishPendingWork runs.
        /// </summary>
        public FileHandlingPdf(GdPictureImaging GdPI, string FullFileName, FileSubType SubType = FileSubType.None, int Resolution = 300, int BitsPerPixel = 24, bool needsSignature = false, bool needsFulltextOCR = false, string filingName = "", int threshold = 170) : base(GdPI, FullFileName, FileType.PDF, SubType, Resolution, BitsPerPixel, needsSignature, needsFulltextOCR, filingName, threshold)
        {
        }

        #region Methods

        /// <summary>
        /// Tears the document down in a fixed order: it signals the worker exit events, closes the
        /// PDF if open, logs the image id map, optionally closes the children recursively, and
        /// finally unhooks the OCR handlers and disposes m_Pdf. It returns 0 in every case; any
        /// later access must reload through FinishPendingWork.
        /// </summary>
        internal override int CloseDocument(bool closeChildren = true)
        {
            // Both exit events are set before the PDF is closed and disposed below, so threads
            // waiting on them are released before the document goes away.
            StorageSyncEvents.ExitThreadEvent.Set();
            m_ThumbnailSyncEvents.ExitThreadEvent.Set();
            if (m_Opened)
            {
                m_Pdf.CloseDocument();
                m_Opened = false;
            }
            FileLogger.Debug(StringResolver.LookupString(33948), m_Name, ImageIdMap.Keys.Count);
            foreach (int imageKey in ImageIdMap.Keys)
                FileLogger.Debug(StringResolver.LookupString(34040), m_Name, imageKey, ImageIdMap[imageKey]);
            // CommitParentToChildren passes false here so the children it has just filled survive
            // and can be committed right after.
            if (closeChildren)
            {
                foreach (FileHandling childDocument in m_ChildDocuments)
                    childDocument.CloseDocument(true);
                m_ChildDocuments.Clear();
            }
            if (m_Pdf != null)
            {
                // The handlers are only subscribed when CommitParentToChildren runs OCR; removing
                // a delegate that was never added is a no-op in C#, so this is fine on every path.
                m_Pdf.OcrPagesProgress -= OnOcrPagesProgress;
                m_Pdf.OcrPagesDone -= OnOcrPagesDone;
                m_Pdf.Dispose();
                m_Pdf = null;
            }
            return 0;
        }
        /// <summary>
        /// After the base commit, a parent document only clears m_Opened and returns 0, because its
        /// pages are filed through its children. A document that is not CommitReady stores the
        /// title and settings for a later attempt and returns -1. Otherwise it saves to m_TempFile,
        /// optionally signs, re-verifies from disk, and then either sends the file or uploads it
        /// once per ELO setting, returning 0.
        /// </summary>
        public override int Commit(string DocFileName, List<ELOSetting> DocELOSettings, List<ProFileSetting> DocProFileSettings)
        {
            base.Commit(DocFileName, DocELOSettings, DocProFileSettings);
            TotalActionCount();
            if (IsParentDocument())
            {
                m_Opened = false;
                return 0;
            }
            // The stored values let a later commit use the same title and settings; the -1 tells
            // the caller that nothing was filed yet.
            if (!CommitReady)
            {
                DocumentTitle = DocFileName;
                EloSettings = DocELOSettings;
                ProFileSettings = DocProFileSettings;
                return -1;
            }

            int progress = 5;
            string filingName = m_FilingName;
            OnFileHandlingProcessingChanged(new FileHandlingProcessingChangedEventArgs(StringResolver.LookupString(33986), progress, filingName, 0));
            // retries-- tests the value before the decrement, so there are at most 10 save
            // attempts (10 down to 1). The loop stops at the first OK or when the counter reaches
            // 0, with a configured pause between attempts.
            int retries = 10;
            while (retries-- > 0 && m_Pdf.SaveToFile(m_TempFile) != GdPictureStatus.OK)
            {
                Thread.Sleep(StaticDataAccess.IntAt(19));
            }
            // GetStat reports the last call, so after the loop it is OK only if the final attempt
            // succeeded. On failure the user sees a message box, but the commit still goes on.
            if (m_Pdf.GetStat() != GdPictureStatus.OK)
            {
                MessageBox.Show(string.Format(Resources.GetString95(), m_TempFile, m_Pdf.GetStat().ToString()), StringResolver.LookupString(33847));
            }
            // FlushBuffers signs into the file at m_Directory/m_Name+m_Extension, not into
            // m_TempFile, and it closes the PDF.
            if (m_NeedsSignature)
            {
                progress += StaticDataAccess.IntAt(53);
                OnFileHandlingProcessingChanged(new FileHandlingProcessingChangedEventArgs(StringResolver.LookupString(33854), progress, filingName, 1));
                FlushBuffers();
                progress = StaticDataAccess.IntAt(71);
                OnFileHandlingProcessingChanged(new FileHandlingProcessingChangedEventArgs(StringResolver.LookupString(33851), progress, filingName, 1));
            }
            // Closing here makes VerifySignature reload from disk through
            // FinishPendingWork(false), so the check reads what was written and not the in-memory
            // copy. The second close releases that reload again.
            m_Pdf.CloseDocument();
            m_Opened = false;
            VerifySignature();
            m_Pdf.CloseDocument();
            m_Opened = false;
            progress = 75;
            OnFileHandlingProcessingChanged(new FileHandlingProcessingChangedEventArgs(StringResolver.LookupString(33826), progress, filingName, 1));
            // The send path is taken when the list is null, empty, or has a null first entry.
            // Otherwise every setting, including any null entry after the first, is visited.
            if (DocELOSettings == null || DocELOSettings.Count == 0 || DocELOSettings[0] == null)
            {
                SendDocument(DocFileName, filingName);
            }
            else
            {
                foreach (ELOSetting item in DocELOSettings)
                {
                    string text = item.additionalText;
                    // The OCR text is appended directly after the additional text, with no
                    // separator.
                    if (NeedsFulltextOcr)
                    {
                        text = text + OcrText;
                    }
                    int result = AppStartup.EloBridge.DocumentToELO(m_TempFile, item.folder, StaticDataAccess.IntAt(73), item.mask, item.user, item.shortDesc, text, item.values, item.xDate);
                    // A negative result only logs a warning; the loop moves on and the method
                    // still returns 0.
                    if (result < 0)
                    {
                        FileLogger.Warn(string.Format(Resources.GetString67(), m_TempFile, result));
                    }
                    // After the loop m_ELOSetting holds the last setting processed, and
                    // CommitParentToChildren later hands exactly that one setting to each child.
                    m_ELOSetting = item;
                    m_Extension = Path.GetExtension(m_TempFile);
                }
            }
            m_Opened = false;
            return 0;
        }
        /// <summary>
        /// The state argument is not read. The method reloads the parent into memory, OCRs it once
        /// if any child asks for full text, and writes a temp copy that each child opens. It then
        /// renders every page and gives each child its own clone. Finally it deletes the temp copy,
        /// closes itself without the children and commits the children.
        /// </summary>
        public override void CommitParentToChildren(object state)
        {
            FinishPendingWork(true);
            // m_Pdf stays null when no file exists at the document path and nothing was loaded
            // before; then only the finished event is raised and no child receives pages.
            if (m_Pdf == null)
            {
                OnFileHandlingProcessingFinished();
                return;
            }
            // OCR runs on the parent once if any child needs it, and every child then gets the
            // same combined text.
            NeedsFulltextOcr = m_ChildDocuments.Any((FileHandling c) => c.NeedsFulltextOcr);
            if (NeedsFulltextOcr)
            {
                // Thread count is half the processors with a minimum of 1, halved again in a
                // 32-bit process with the same minimum. For example, 8 processors give 4, or 2
                // when 32-bit; 1 processor gives 0 for the half, so the count stays 1.
                int threadCount = 1;
                int halfProcessorCount = Environment.ProcessorCount / 2;
                if (halfProcessorCount > 0)
                {
                    threadCount = halfProcessorCount;
                }
                if (!Environment.Is64BitProcess)
                {
                    threadCount /= 2;
                    if (threadCount == 0)
                    {
                        threadCount = 1;
                    }
                }
                ((EventWaitHandle)m_OCRCompletedEvent[0]).Reset();
                // The completion event is reset just before subscribing, so the WaitAny below does
                // not return on a signal left over from an earlier run. OnOcrPagesDone sets it
                // when OCR finishes.
                m_Pdf.OcrPagesProgress += OnOcrPagesProgress;
                m_Pdf.OcrPagesDone += OnOcrPagesDone;
                OcrResultCode = 1;
                OnPageCountChanged(new PageCountEventArgs(m_PageCount));
                OnFileHandlingProcessingChanged(new FileHandlingProcessingChangedEventArgs(StringResolver.LookupString(33832), StaticDataAccess.IntAt(60), "", 0));
                // OCR uses the configured language, a resource folder under the application's
                // startup path, and m_Resolution.
                m_Pdf.OcrPages(StringResolver.LookupString(33812), threadCount, OCRLanguageToStringConverter.ConvertBack(AppStartup.Config.OCRSetting.GetOcrLanguage()), Path.Combine(Application.StartupPath, StringResolver.LookupString(33810)), "", m_Resolution);
                // Blocks this thread until an event in m_OCRCompletedEvent is set.
                WaitHandle.WaitAny(m_OCRCompletedEvent);
                // Page texts are joined in page order with no separator between pages; a page that
                // cannot be selected is left out without a log entry.
                StringBuilder stringBuilder = new StringBuilder(StaticDataAccess.IntAt(74));
                for (int i = 1; i <= m_Pdf.GetPageCount(); i++)
                {
                    if (m_Pdf.SelectPage(i) == GdPictureStatus.OK)
                    {
                        stringBuilder.Append(m_Pdf.GetPageText());
                    }
                }
                string fullText = stringBuilder.ToString();
                foreach (FileHandling childDocument in m_ChildDocuments)
                {
                    childDocument.OcrText = fullText;
                }
            }
            // The copy is written after the OCR step, so every child opens the document as OCR
            // left it.
            SaveToTempFile();
            foreach (FileHandling childDocument in m_ChildDocuments)
            {
                childDocument.OpenFile(m_TempFile);
                // Only the single last-used ELO and ProFile settings are passed on, each wrapped
                // in a new one-item list that replaces the child's list.
                if (m_ELOSetting != null)
                {
                    childDocument.EloSettings = new List<ELOSetting>();
                    childDocument.EloSettings.Add(m_ELOSetting);
                }
                if (m_ProFileSetting != null)
                {
                    childDocument.ProFileSettings = new List<ProFileSetting>();
                    childDocument.ProFileSettings.Add(m_ProFileSetting);
                }
            }
            // This reloads the parent from the document path without loading it into memory,
            // replacing m_Pdf before the pages are rendered.
            FinishPendingWork(false);
            for (int pos = 1; pos <= m_Pdf.GetPageCount(); pos++)
            {
                // This throttles on the first child only. While its storage queue holds more than
                // 3 items the loop waits for a removal, and a WaitAny result of 1 stops the
                // waiting so rendering continues anyway.
                while (m_ChildDocuments[0].StorageQueue.Count > 3)
                {
                    if (WaitHandle.WaitAny(m_ChildDocuments[0].StorageSyncEvents.RemovedAndExitEventArray) == 1)
                    {
                        break;
                    }
                }
                if (m_Pdf.SelectPage(pos) == GdPictureStatus.OK)
                {
                    float hResolution = 0f;
                    float vResolution = 0f;
                    // The first image on the page sets the render resolution; if it cannot be
                    // read, a configured fallback is used. The vertical value is not used.
                    if (m_Pdf.GetPageImageResolution(0, ref hResolution, ref vResolution) != GdPictureStatus.OK)
                    {
                        hResolution = StaticDataAccess.FloatAt(1);
                    }
                    int pageImageId;
                    // Page 1 reuses m_FirstPageOriginalCopy when one exists instead of rendering,
                    // which is why that image is released after the loop and not inside it.
                    if (1 == pos && m_FirstPageOriginalCopy != 0)
                    {
                        pageImageId = m_FirstPageOriginalCopy;
                    }
                    else
                    {
                        pageImageId = m_Pdf.RenderPageToGdPictureImageEx(hResolution, false, StaticDataAccess.DoubleAt(0));
                    }
                    if (pageImageId == 0)
                    {
                        FileLogger.Warn(Resources.GetString87() + m_Pdf.GetStat().ToString());
                    }
                    else
                    {
                        foreach (FileHandling childDocument in m_ChildDocuments)
                        {
                            // Each child gets its own clone, so releasing the source image below
                            // does not affect any child. A failed clone (id 0 or less) skips only
                            // that child for this page.
                            int clonedImage = m_GdPI.CreateClonedGdPictureImage(pageImageId);
                            if (clonedImage <= 0)
                            {
                                continue;
                            }
                            // pos - 1 turns the 1-based PDF page number into the 0-based index
                            // AddImages takes.
                            childDocument.AddImages(new int[1]
                                {
                                    clonedImage
                                }, true, pos - 1, false, false);
                        }
                        if (pageImageId != m_FirstPageOriginalCopy)
                        {
                            m_GdPI.ReleaseGdPictureImage(pageImageId);
                        }
                    }
                }
                else
                {
                    FileLogger.Warn(Resources.GetString89() + m_Pdf.GetStat().ToString());
                }
            }
            if (m_FirstPageOriginalCopy != 0)
            {
                m_GdPI.ReleaseGdPictureImage(m_FirstPageOriginalCopy);
            }
            // The temp copy the children opened is deleted once they have their pages.
            // CloseDocument(false) keeps the child list intact for CommitChildren.
            m_Pdf.CloseDocument();
            IOSupport.DeleteFile(m_TempFile);
            CloseDocument(false);
            CommitChildren();
        }
        /// <summary>
        /// Loads a copy of sourceFile placed at this document's temp path, so saves and edits go to
        /// the copy and not to sourceFile. A failed copy or load returns silently with m_Opened
        /// left false. On success, compression is set from m_SubType.
        /// </summary>
        internal override void OpenFile(string sourceFile)
        {
            // PreparePdf only names a temp file when none exists yet, so a second open overwrites
            // the same temp file.
            PreparePdf();
            m_Pdf = new GdPicturePDF();
            try
            {
                File.Copy(sourceFile, m_TempFile, true);
            }
            catch (Exception)
            {
                return;
            }
            // The second argument asks GdPicture to load the file into memory, the same flag
            // FinishPendingWork exposes as loadInMemory.
            if (m_Pdf.LoadFromFile(m_TempFile, true) != GdPictureStatus.OK)
            {
                return;
            }
            m_PageCount = m_Pdf.GetPageCount();
            // JPEG is the colour default for any subtype not listed below, for example
            // FileSubType.None.
            PdfCompression pdfCompression = PdfCompression.PdfCompressionJPEG;
            switch (m_SubType)
            {
                case FileSubType.PDFJPEGCompression:
                    pdfCompression = PdfCompression.PdfCompressionJPEG;
                    break;
                case FileSubType.PDFJBIGCompression:
                    // The JBIG subtype uses a PdfCompression value looked up by number from static
                    // data instead of a named member.
                    pdfCompression = (PdfCompression)StaticDataAccess.IntAt(3);
                    break;
                case FileSubType.PDFUnCompressed:
                    pdfCompression = PdfCompression.PdfCompressionNone;
                    break;
                case FileSubType.PDFCompressionFlate:
                    pdfCompression = PdfCompression.PdfCompressionFlate;
                    break;
                case FileSubType.PDFCompressionCCITT4:
                    pdfCompression = PdfCompression.PdfCompressionCCITT4;
                    break;
                case FileSubType.PDFCompressionJPEG2000:
                    pdfCompression = PdfCompression.PdfCompressionJPEG2000;
                    break;
            }
            m_Pdf.EnableCompression(true);
            m_Pdf.SetCompressionForColorImage(pdfCompression);
            // Bitonal images use CCITT4 whatever the subtype.
            m_Pdf.SetCompressionForBitonalImage(PdfCompression.PdfCompressionCCITT4);
            m_Opened = true;
        }
        /// <summary>
        /// Background page loader started by Process. After a configured initial delay, it renders
        /// each page and adds it to this document, pausing while the storage queue holds more than
        /// 3 items. It closes the PDF at the end, or early when signalled to exit.
        /// </summary>
        protected override void DeferredLoaderFunction()
        {
            Thread.Sleep(StaticDataAccess.IntAt(75));
            for (int i = 1; i <= m_Pdf.GetPageCount(); i++)
            {
                while (StorageQueue.Count > 3)
                {
                    // A WaitAny result of 1 ends the pass at once: the PDF is closed and the
                    // method returns without verifying the signature or resetting the exit event.
                    if (WaitHandle.WaitAny(StorageSyncEvents.RemovedAndExitEventArray) == 1)
                    {
                        m_Pdf.CloseDocument();
                        m_Opened = false;
                        return;
                    }
                }
                if (m_Pdf.SelectPage(i) == GdPictureStatus.OK)
                {
                    float hResolution = 0f;
                    float vResolution = 0f;
                    if (m_Pdf.GetPageImageResolution(0, ref hResolution, ref vResolution) != GdPictureStatus.OK)
                    {
                        hResolution = StaticDataAccess.FloatAt(4);
                    }
                    // The page is rendered at the resolution of its first image, or at a
                    // configured fallback if that cannot be read; a failed render logs a warning
                    // and the page is skipped.
                    int imageId = m_Pdf.RenderPageToGdPictureImageEx(hResolution, false, StaticDataAccess.DoubleAt(0));
                    if (imageId == 0)
                    {
                        FileLogger.Warn(Resources.GetString87() + m_Pdf.GetStat().ToString());
                    }
                    else
                    {
                        AddImages(new int[1]
                            {
                                imageId
                            }, false, i - 1, true, false);
                    }
                }
                else
                {
                    FileLogger.Warn(Resources.GetString89() + m_Pdf.GetStat().ToString());
                }
            }
            // After the last page the PDF is closed, then VerifySignature reopens it from disk
            // without loading into memory, leaving it open.
            m_Pdf.CloseDocument();
            m_Opened = false;
            VerifySignature();
            // The exit event is reset after a full pass so a stale signal does not end the next
            // wait loop at once.
            StorageSyncEvents.ExitThreadEvent.Reset();
        }
        /// <summary>
        /// Raises the deleting event, closes the PDF, then deletes the temp file and the document
        /// file, each only if its size is above zero. Any exception from either deletion is
        /// swallowed, and the page count is set to 0.
        /// </summary>
        internal override void DeleteDocument()
        {
            OnDocumentDeleting();
            m_Pdf.CloseDocument();
            try
            {
                if (IOSupport.GetFileSize(m_TempFile) > 0)
                {
                    IOSupport.DeleteFile(m_TempFile);
                }
            }
            catch
            {
            }
            try
            {
                string path = Path.Combine(m_Directory, m_Name + m_Extension);
                if (IOSupport.GetFileSize(path) > 0)
                {
                    IOSupport.DeleteFile(path);
                }
            }
            catch
            {
            }
            m_PageCount = 0;
        }
        /// <summary>
        /// pageNr is 1-based and pages are removed from the last to the first, so the lower numbers
        /// stay valid as pages disappear. For example, pageNr 3 and pageCount 2 delete page 4, then
        /// page 3. The loop stops at the first failed select or delete.
        /// </summary>
        internal override int DeletePages(int pageNr, int pageCount = 1)
        {
            int page = pageNr + pageCount - 1;
            GdPictureStatus gdPictureStatus = GdPictureStatus.OK;
            // If the PDF is closed it is reloaded into memory; if it still is not open, nothing is
            // deleted and 0 is returned.
            if (!m_Opened)
            {
                FinishPendingWork(true);
                if (!m_Opened)
                {
                    return 0;
                }
            }
            while (page >= pageNr && gdPictureStatus == GdPictureStatus.OK)
            {
                gdPictureStatus = m_Pdf.SelectPage(page);
                if (gdPictureStatus == GdPictureStatus.OK)
                {
                    gdPictureStatus = m_Pdf.DeletePage(page);
                    if (gdPictureStatus == GdPictureStatus.OK)
                    {
                        m_PageCount--;
                        OnPageDeleted(new PageDeletedEventArgs(page));
                    }
                    else
                    {
                        FileLogger.Warn(StringResolver.LookupString(33799) + m_Pdf.GetStat().ToString());
                    }
                }
                else
                {
                    FileLogger.Warn(StringResolver.LookupString(33889) + m_Pdf.GetStat().ToString());
                }
                page--;
            }
            // The edited PDF goes to a new temp file, and m_Directory and m_Name are then pointed
            // at it, so the document lives in the temp file from here on. The file at the old path
            // is deleted.
            SaveToTempFile();
            string originalPath = Path.Combine(m_Directory, m_Name + m_Extension);
            m_Directory = Path.GetDirectoryName(m_TempFile);
            m_Name = Path.GetFileNameWithoutExtension(m_TempFile);
            IOSupport.DeleteFile(originalPath);
            // With no pages left nothing is committed; the return value is 0 either way.
            if (m_PageCount <= 0)
            {
                return 0;
            }
            // Commit gets the old path as the document name and null settings. When the document
            // is not CommitReady, Commit only stores these and returns -1, a result this method
            // does not pass on.
            Commit(originalPath, null, null);
            return 0;
        }
        /// <summary>
        /// PageNumber is 1-based. The page is rendered at its first image's resolution, or at the
        /// fallback, and the new image id is returned to the caller without being released here.
        /// The id, or 0 on failure, is also stored in m_BufferImages at PageNumber - 1, and that
        /// array is created once with PageCount slots. PageNumber must therefore lie within
        /// 1..PageCount of the time the array was made, or the store throws.
        /// </summary>
        public override int GetPageImageID(int PageNumber)
        {
            int result = 0;
            // The same reopen guard appears in most public operations: a closed PDF is reloaded
            // into memory, and if it still is not open the method gives up with its neutral
            // result.
            if (!m_Opened)
            {
                FinishPendingWork(true);
                if (!m_Opened)
                {
                    return 0;
                }
            }
            GdPictureStatus gdPictureStatus = m_Pdf.SelectPage(PageNumber);
            if (gdPictureStatus == GdPictureStatus.OK)
            {
                float hResolution = 0f;
                float vResolution = 0f;
                if (m_Pdf.GetPageImageResolution(0, ref hResolution, ref vResolution) != GdPictureStatus.OK)
                {
                    hResolution = StaticDataAccess.FloatAt(1);
                }
                result = m_Pdf.RenderPageToGdPictureImageEx(hResolution, false, StaticDataAccess.DoubleAt(0));
                if (result == 0)
                {
                    FileLogger.Warn(Resources.GetString87() + m_Pdf.GetStat().ToString());
                }
            }
            else
            {
                FileLogger.Warn(Resources.GetString89() + m_Pdf.GetStat().ToString());
            }
            if (m_BufferImages == null)
            {
                m_BufferImages = new BufferedImage[PageCount];
            }
            m_BufferImages[PageNumber - 1] = default(BufferedImage);
            m_BufferImages[PageNumber - 1].ImageID = result;
            m_BufferImages[PageNumber - 1].Index = PageNumber;
            return result;
        }
        /// <summary>
        /// The viewer shows the stored first-page copy for page 1 when one exists; otherwise it
        /// gets the whole PDF and DisplayPage picks the page. It returns false if the document
        /// cannot be opened or the viewer reports a failure.
        /// </summary>
        public override bool LoadPageViewer(GdViewer Viewer, int PageNumber)
        {
            if (!m_Opened)
            {
                FinishPendingWork(true);
                if (!m_Opened)
                {
                    return false;
                }
            }
            GdPictureStatus gdPictureStatus;
            if (1 == PageNumber && m_FirstPageOriginalCopy != 0)
            {
                gdPictureStatus = Viewer.DisplayFromGdPictureImage(m_FirstPageOriginalCopy);
            }
            else
            {
                gdPictureStatus = Viewer.DisplayFromGdPicturePDF(m_Pdf);
            }
            if (gdPictureStatus != GdPictureStatus.OK)
            {
                FileLogger.Warn(string.Format(Resources.GetString66(), PageNumber) + gdPictureStatus.ToString());
                return false;
            }
            Viewer.DisplayPage(PageNumber);
            return true;
        }
        /// <summary>
        /// Announces the document, reloads it from disk without loading into memory, and starts the
        /// background loader only if that load succeeded.
        /// </summary>
        public override void Process()
        {
            OnFileHandlingChanged(new FileHandlingChangedEventArgs(PageCount, Name, Directory));
            FinishPendingWork(false);
            if (m_Opened)
            {
                DeferredLoader.Start();
            }
        }
        /// <summary>
        /// Unlike DeletePages and GetPageImageID, pageNumber here is 0-based, hence the + 1 when
        /// selecting. The method rotates the PDF page, turns the first-page copy too for page 0,
        /// renders a new thumbnail, and drops the last signature because the content changed. It
        /// then saves, returning 0 on every path.
        /// </summary>
        public override int RotatePage(int pageNumber, int degreesClockwise)
        {
            if (!m_Opened)
            {
                FinishPendingWork(true);
                if (!m_Opened)
                {
                    return 0;
                }
            }

            var status = m_Pdf.SelectPage(pageNumber + 1);
            if (status != GdPictureStatus.OK)
            {
                FileLogger.Warn(Resources.GetString88() + m_Pdf.GetStat().ToString());
                SaveChanges();
                return 0;
            }
            status = m_Pdf.RotatePage(degreesClockwise);
            // The stored first-page image is turned by ToRotateFlipType of the absolute difference
            // between a configured value and degreesClockwise; a zero rotation leaves it
            // unchanged.
            if (1 == pageNumber + 1 && m_FirstPageOriginalCopy != 0)
            {
                if (degreesClockwise != 0)
                    m_GdPI.RotateFlip(m_FirstPageOriginalCopy, ToRotateFlipType(Math.Abs(StaticDataAccess.IntAt(76) - degreesClockwise)));
            }
            if (status != GdPictureStatus.OK)
            {
                FileLogger.Warn(Resources.GetString88() + m_Pdf.GetStat().ToString());
                SaveChanges();
                return 0;
            }
            float hResolution = 0f;
            float vResolution = 0f;
            if (m_Pdf.GetPageImageResolution(0, ref hResolution, ref vResolution) != GdPictureStatus.OK)
            {
                hResolution = StaticDataAccess.FloatAt(4);
            }
            var renderedImageId = m_Pdf.RenderPageToGdPictureImageEx(hResolution, false, StaticDataAccess.DoubleAt(0));
            int thumbnailId;
            // Portrait or square renders get the two configured thumbnail sizes in one order and
            // landscape renders get them swapped, so the thumbnail box follows the page
            // orientation.
            if (m_GdPI.GetWidth(renderedImageId) <= m_GdPI.GetHeight(renderedImageId))
            {
                thumbnailId = m_GdPI.CreateThumbnail(renderedImageId, StaticDataAccess.IntAt(35), StaticDataAccess.IntAt(24));
            }
            else
            {
                thumbnailId = m_GdPI.CreateThumbnail(renderedImageId, StaticDataAccess.IntAt(24), StaticDataAccess.IntAt(35));
            }
            // The thumbnail id is recorded in ImageIdMap, which CloseDocument lists in its debug
            // log; this happens even when the id is 0.
            ImageIdMap[thumbnailId] = 1;
            if (thumbnailId == 0)
            {
                FileLogger.Warn(Resources.GetString92() + m_GdPI.GetStat().ToString());
            }
            OnThumbnailChanged(new RefreshThumbnailEventArgs(thumbnailId, pageNumber, false));
            m_GdPI.ReleaseGdPictureImage(renderedImageId);
            // Only the last signature (index count - 1) is removed; NeedsStorage then marks the
            // document as changed before saving.
            var signatureCount = m_Pdf.GetSignatureCount();
            if (signatureCount > 0)
            {
                m_Pdf.RemoveSignature(signatureCount - 1);
            }
            NeedsStorage = true;
            SaveChanges();
            return 0;
        }
        /// <summary>
        /// Puts a GdPicture image into the PDF, first creating a new PDF/A-1b document with
        /// subtype-based compression if none exists. A 0-based pageIndex inside the existing pages
        /// either inserts a new page there with the image drawn across it, or replaces the last
        /// image on that page. Any other index appends a page, with up to 10 attempts.
        /// </summary>
        internal override void AddImage(int imageId, int pageIndex = -1, bool insertAsNewPage = false)
        {
            GdPictureStatus status = GdPictureStatus.OK;
            if (!m_Opened)
            {
                FinishPendingWork(true);
            }
            // A zero m_Resolution is taken from the image's horizontal resolution, so the first
            // image added sets it.
            if (m_Resolution == 0f)
            {
                m_Resolution = m_GdPI.GetHorizontalResolution(imageId);
            }
            if (m_Pdf == null)
            {
                PdfCompression pdfCompression = PdfCompression.PdfCompressionJPEG;
                switch (m_SubType)
                {
                    case FileSubType.PDFJPEGCompression:
                        pdfCompression = PdfCompression.PdfCompressionJPEG;
                        break;
                    case FileSubType.PDFJBIGCompression:
                        pdfCompression = (PdfCompression)StaticDataAccess.IntAt(3);
                        break;
                    case FileSubType.PDFUnCompressed:
                        pdfCompression = PdfCompression.PdfCompressionNone;
                        break;
                    case FileSubType.PDFCompressionFlate:
                        pdfCompression = PdfCompression.PdfCompressionFlate;
                        break;
                    case FileSubType.PDFCompressionCCITT4:
                        pdfCompression = PdfCompression.PdfCompressionCCITT4;
                        break;
                    case FileSubType.PDFCompressionJPEG2000:
                        pdfCompression = PdfCompression.PdfCompressionJPEG2000;
                        break;
                }
                PreparePdf();
                m_Pdf = new GdPicturePDF();
                status = m_Pdf.NewPDF(PdfConformance.PDF_A_1b);
                if (status != GdPictureStatus.OK)
                {
                    // If the new document cannot be created, the user is told and the image is
                    // dropped; m_Pdf stays as the failed instance and m_Opened is not set.
                    MessageBox.Show(string.Format(Resources.GetString95(), Path.Combine(m_Directory, m_Name + m_Extension), status.ToString()), StringResolver.LookupString(33866));
                    return;
                }
                m_Pdf.EnableCompression(true);
                m_Pdf.SetCompressionForColorImage(pdfCompression);
                m_Pdf.SetCompressionForBitonalImage(PdfCompression.PdfCompressionCCITT4);
                m_Opened = true;
            }
            int retries = 10;
            // With 3 pages, pageIndex 1 works on page 2, while pageIndex 3 or -1 falls through to
            // the append branch.
            if (pageIndex > -1 && pageIndex + 1 <= m_Pdf.GetPageCount())
            {
                if (insertAsNewPage)
                {
                    status = m_Pdf.SelectPage(pageIndex + 1);
                    if (status != GdPictureStatus.OK)
                    {
                        FileLogger.Warn(StringResolver.LookupString(35761), status);
                    }
                    // The new page copies the size of the page selected just before and is
                    // inserted at position pageIndex + 1, so selecting that position again below
                    // targets the new page.
                    status = m_Pdf.InsertPage(m_Pdf.GetPageWidth(), m_Pdf.GetPageHeight(), pageIndex + 1);
                    if (status != GdPictureStatus.OK)
                    {
                        FileLogger.Warn(StringResolver.LookupString(35761), status);
                    }
                    string imageName = m_Pdf.AddImageFromGdPictureImage(imageId, false, false);
                    status = m_Pdf.SelectPage(pageIndex + 1);
                    if (status != GdPictureStatus.OK)
                    {
                        FileLogger.Warn(StringResolver.LookupString(35761), status);
                    }
                    // The image resource is drawn from the page origin over the full page width
                    // and height.
                    status = m_Pdf.DrawImage(imageName, 0f, 0f, m_Pdf.GetPageWidth(), m_Pdf.GetPageHeight());
                    if (status != GdPictureStatus.OK)
                    {
                        FileLogger.Warn(StringResolver.LookupString(35761), status);
                    }
                }
                else
                {
                    status = m_Pdf.SelectPage(pageIndex + 1);
                    if (status != GdPictureStatus.OK)
                    {
                        FileLogger.Warn(StringResolver.LookupString(35761), status);
                    }
                    int clonedImageId = m_GdPI.CreateClonedGdPictureImage(imageId);
                    // The clone, not the caller's image, is turned counter to the page's rotation
                    // using ToRotateFlipType, and it is released after the replacement.
                    int pageRotation = m_Pdf.GetPageRotation();
                    status = m_GdPI.RotateFlip(clonedImageId, ToRotateFlipType(pageRotation));
                    if (status != GdPictureStatus.OK)
                    {
                        FileLogger.Warn(StringResolver.LookupString(35761), status);
                    }
                    // Only the page's last image resource is replaced, chosen by
                    // GetPageImageCount() - 1; the rest of the page's content stays as it was.
                    status = m_Pdf.ReplaceImage(m_Pdf.GetPageImageResName(m_Pdf.GetPageImageCount() - 1), clonedImageId, false);
                    if (status != GdPictureStatus.OK)
                    {
                        FileLogger.Warn(StringResolver.LookupString(35761), status);
                    }
                    status = m_GdPI.ReleaseGdPictureImage(clonedImageId);
                    if (status != GdPictureStatus.OK)
                    {
                        FileLogger.Warn(StringResolver.LookupString(35761), status);
                    }
                }
            }
            else
            {
                while (retries-- > 0 && m_Pdf.AppendPageFromGdPictureImage(imageId, PdfAdvancedImageCompression.PdfAdvancedImageCompressionNone) != GdPictureStatus.OK)
                {
                    Thread.Sleep(StaticDataAccess.IntAt(19));
                }
            }
            // Only the status of the last GdPicture call decides success, since earlier failures
            // in the insert and replace branches are only logged. On failure the page count is not
            // refreshed.
            if (m_Pdf.GetStat() != GdPictureStatus.OK)
            {
                FileLogger.Warn(string.Format(Resources.GetString95(), Path.Combine(m_Directory, m_Name + m_Extension), m_Pdf.GetStat().ToString()));
                return;
            }
            m_PageCount = m_Pdf.GetPageCount();
            FileLogger.Debug(StringResolver.LookupString(35748));
        }
        /// <summary>
        /// Writes the open PDF to the document path with up to 10 attempts, the same retry pattern
        /// as Commit. Failure shows a message box and leaves m_PageCount unchanged, and nothing
        /// happens when no PDF is open.
        /// </summary>
        internal override void OnLoaded()
        {
            if (!m_Opened || m_Pdf == null)
                return;
            int retries = 10;
            while (retries-- > 0 && m_Pdf.SaveToFile(Path.Combine(m_Directory, m_Name + m_Extension)) != GdPictureStatus.OK)
            {
                Thread.Sleep(StaticDataAccess.IntAt(19));
            }
            if (m_Pdf.GetStat() != GdPictureStatus.OK)
            {
                MessageBox.Show(string.Format(Resources.GetString95(), Path.Combine(m_Directory, m_Name + m_Extension), m_Pdf.GetStat().ToString()), StringResolver.LookupString(35753));
                return;
            }
            m_PageCount = m_Pdf.GetPageCount();
        }

        /// <summary>
        /// Reopens without loading into memory if needed, and reads each signature's details into
        /// the shared signature fields. The first enabled signature reports Valid with its lock
        /// state and ends the method. If none is enabled, the state is Invalid when signatures
        /// exist and None when there are none.
        /// </summary>
        public override void VerifySignature()
        {
            if (!m_Opened)
            {
                FinishPendingWork(false);
                if (!m_Opened)
                {
                    return;
                }
            }
            int signatureCount = m_Pdf.GetSignatureCount();
            float left = 0f;
            float top = 0f;
            float width = 0f;
            float height = 0f;
            int signaturePage = 0;
            PdfSignatureCertificationLevel certificationLevel = PdfSignatureCertificationLevel.NoChanges;
            for (int i = 0; i < signatureCount; i++)
            {
                // NeedsStorage is cleared only inside the loop, so a document without signatures
                // keeps its current value.
                NeedsStorage = false;
                m_Pdf.GetSignatureInfo(i, ref ExtraText, ref PrimaryText, ref SecondaryText, ref TertiaryText, ref Caption, ref left, ref top, ref width, ref height, ref signaturePage, ref IsEnabled, ref IsLocked, ref LastActionText, ref LastActionNote, ref CreatedAt, ref ModifiedAt, ref ArchiveName, ref ArchiveIndex, ref ProcessedAt, ref certificationLevel);
                // Caption is replaced by ProcessedAt formatted with a looked-up pattern,
                // overwriting the caption just read.
                Caption = ProcessedAt.ToString(StringResolver.LookupString(35743));
                if (IsEnabled)
                {
                    OnSignatureChanged(new UpdateSignatureEventArgs(SignatureState.Valid, IsLocked));
                    return;
                }
            }
            if (signatureCount > 0)
            {
                OnSignatureChanged(new UpdateSignatureEventArgs(SignatureState.Invalid, false));
            }
            else
            {
                OnSignatureChanged(new UpdateSignatureEventArgs(SignatureState.None, false));
            }
        }
        public override void ClearSignatures()
        {
            if (!m_Opened)
            {
                FinishPendingWork(true);
                if (!m_Opened)
                {
                    return;
                }
            }
            // Signatures are removed from the highest index down, so each remaining index stays
            // valid; the document is then saved and re-verified, which reports None when every
            // removal worked.
            for (int i = m_Pdf.GetSignatureCount() - 1; i >= 0; i--)
            {
                m_Pdf.RemoveSignature(i);
            }
            NeedsStorage = true;
            SaveChanges();
            VerifySignature();
        }
        /// <summary>Signs the document's file with the signing certificate of the current user.</summary>
        internal override void FlushBuffers()
        {
            // Without a signing certificate the method returns at once, so the PDF stays open or
            // closed as it was and nothing is signed.
            m_Cert = CertificateHelper.LoadSigningCertificate();
            if (m_Cert == null)
            {
                return;
            }
            if (!m_Opened)
            {
                FinishPendingWork(true);
                if (!m_Opened)
                {
                    return;
                }
            }
            string path = Path.Combine(m_Directory, m_Name + m_Extension);
            // SignToFile writes the signed document to the document path. The PDF is closed
            // afterwards whether signing worked or not, so the next access reloads the file from
            // disk.
            GdPictureStatus status = m_Pdf.SignToFile(path, m_Cert, Resources.GetString84());
            if (status != GdPictureStatus.OK)
            {
                FileLogger.Warn(string.Format(Resources.GetString95(), path, status.ToString()));
            }
            m_Pdf.CloseDocument();
            m_Opened = false;
        }
        /// <summary>
        /// A single save to the document path, without the retry loop used by Commit and OnLoaded;
        /// a failure is only logged, and nothing happens when no PDF is open.
        /// </summary>
        internal override void SaveChanges()
        {
            if (!m_Opened || m_Pdf == null)
            {
                return;
            }
            string path = Path.Combine(m_Directory, m_Name + m_Extension);
            if (m_Pdf.SaveToFile(path) != GdPictureStatus.OK)
            {
                FileLogger.Warn(string.Format(Resources.GetString95(), path, m_Pdf.GetStat().ToString()));
            }
        }
        protected override void SaveToTempFile()
        {
            // Every call picks a new temp name, replacing m_TempFile, so the previous temp file is
            // no longer tracked by this object.
            m_TempFile = GetTempFileName(m_Extension);
            if (m_Pdf.SaveToFile(m_TempFile) != GdPictureStatus.OK)
            {
                FileLogger.Warn(string.Format(Resources.GetString95(), m_TempFile, m_Pdf.GetStat().ToString()));
            }
        }
        /// <summary>Gives the document a temporary file to work in.</summary>
        private void PreparePdf()
        {
            // An existing temp name is kept, so repeated opens and reloads share one temp file.
            if (string.IsNullOrEmpty(m_TempFile))
            {
                m_TempFile = GetTempFileName();
            }
        }
        /// <summary>The turn of an image by the given degrees counter-clockwise, which undoes a page rotation.</summary>
        private static System.Drawing.RotateFlipType ToRotateFlipType(int degrees)
        {
            // The angle is first brought into 0..359, so -90 becomes (-90 + 360) % 360 = 270 and
            // maps to Rotate90FlipNone, while 450 becomes 90 and maps to Rotate270FlipNone. Angles
            // that are not multiples of 90 give no rotation.
            switch ((degrees % 360 + 360) % 360)
            {
                case 90:
                    return System.Drawing.RotateFlipType.Rotate270FlipNone;
                case 180:
                    return System.Drawing.RotateFlipType.Rotate180FlipNone;
                case 270:
                    return System.Drawing.RotateFlipType.Rotate90FlipNone;
                default:
                    return System.Drawing.RotateFlipType.RotateNoneFlipNone;
            }
        }
        #region Helper functions
        /// <summary>
        /// Each OCR progress callback re-raises the page count event, and OCR is never cancelled
        /// from here.
        /// </summary>
        private void OnOcrPagesProgress(GdPictureStatus status, int pageNumber, int pageOcrCount, int pageCount, ref bool cancel)
        {
            OnPageCountChanged(new PageCountEventArgs(m_PageCount));
            cancel = false;
        }
        /// <summary>
        /// Releases the WaitAny in CommitParentToChildren whatever the status was.
        /// </summary>
        private void OnOcrPagesDone(GdPictureStatus status)
        {
            ((EventWaitHandle)m_OCRCompletedEvent[0]).Set();
        }
        /// <summary>
        /// Reloads the document from its path into a new GdPicturePDF. If the file is missing, only
        /// m_Type is updated, and m_Pdf and m_Opened are left as they were. A failed load is logged
        /// and leaves m_Opened unchanged.
        /// </summary>
        internal override void FinishPendingWork(bool loadInMemory = false)
        {
            string path = Path.Combine(m_Directory, m_Name) + m_Extension;
            if (!File.Exists(path))
            {
                m_Type = GuessFileType();
                return;
            }
            PreparePdf();
            m_Type = FileType.PDF;
            m_Pdf = new GdPicturePDF();
            if (m_Pdf.LoadFromFile(path, loadInMemory) == GdPictureStatus.OK)
            {
                m_PageCount = m_Pdf.GetPageCount();
                // Both resolution outputs go into m_Resolution, so it ends with whichever value
                // the call writes last. The values are read from the first image of the page
                // selected after loading.
                m_Pdf.GetPageImageResolution(0, ref m_Resolution, ref m_Resolution);
                m_BitsPerPixel = m_Pdf.GetPageImageBitDepth(0);
                m_Opened = true;
            }
            else
            {
                FileLogger.Warn(Resources.GetString93() + m_Pdf.GetStat().ToString());
            }
            // m_Type finally holds GuessFileType's result; the FileType.PDF set above only applies
            // while the load runs.
            m_Type = GuessFileType();
        }
        #endregion
        #endregion
    }
}

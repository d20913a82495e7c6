/*
 * Shows one document's pages as a vertical column of thumbnails and keeps that column and a
 * caption label in step with a FileHandling object. The public constructor subscribes to the
 * FileHandling's events, and each handler moves onto the UI thread with Invoke or BeginInvoke
 * before it touches controls. Context-menu items turn the selected thumbnails into FileHandling
 * calls (delete, rotate, move to another open DocumentView, signature removal) or into calls on
 * the hosting FormMainView (save as, scan, double-click). UnhookFileHandling is the teardown path:
 * it releases GdPicture images, can commit and dispose the FileHandling, detaches the handlers and
 * asks the parent form to remove the view.
 */
using GdPicture14;
using paperCMD.Properties;
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;

namespace paperCMD
{
    /// <summary>
    /// Only a one layer document class (only one FileHandling is used)
    /// </summary>
    public partial class DocumentView : UserControl
    {
        /// <summary>
        /// Set by the public constructor and cleared by UnhookFileHandling(true); only some
        /// members, such as UpdateDocumentLabel, CloseIfEmpty, CommitParent and IsCommitable, test
        /// it for null first.
        /// </summary>
        private FileHandling _fileHandling;
        public FileHandling FileHandling
        {
            get { return _fileHandling; }
            set { _fileHandling = value; }
        }
        /// <summary>
        /// Each of these delegate types matches the signature of a method here, so that method can
        /// re-queue itself on the UI thread through Invoke or BeginInvoke.
        /// </summary>
        private delegate void IndexHandler(int index);
        private delegate void RangeRefreshHandler(int imageId, int pageIndex, bool insert = false);
        private delegate void PageCountHandler(int pageCount);
        private delegate void FileHandlingHandler(FileHandling sender);
        private delegate void ThumbnailIndexHandler(int pageNumber);
        private delegate void RefreshHandler();
        private delegate void FlagHandler(bool flag);
        private delegate void SimpleHandler();
        private delegate void ActionHandler();
        private delegate void VisibilityHandler(bool commit = true);
        private delegate void NameChangeHandler(int pageCount, string name, string directory);
        /// <summary>
        /// folder and doc are the caption fallback when FileHandling is null, the file
        /// RefreshThumbnails loads when imageID is 0, and doc is compared with menu item text to
        /// find the target of a page move.
        /// </summary>
        public string folder = "", doc = "";

        /// <summary>
        /// Page count shown in the caption; when it is exactly 1 the singular format string is
        /// chosen, and once it exceeds 0 the view becomes visible.
        /// </summary>
        public int m_PageCount;

        /// <summary>
        /// Copied once from fileHandling.ImageID; 0 means no open image, so RefreshThumbnails loads
        /// the file itself and UnhookFileHandling skips closing it.
        /// </summary>
        public int imageID;
        /// <summary>
        /// Blank image created in the constructor and released in UnhookFileHandling.
        /// </summary>
        private int m_emptyImageID;
        /// <summary>
        /// Zero-based index of the selected thumbnail, or -1 when none is selected.
        /// </summary>
        private int m_SelectedImageIndex;

        /// <summary>
        /// Initializes a new instance of the <see cref="DocumentView" /> class.
        /// </summary>
        private DocumentView()
        {
            // contextMenuStrip1_Click and the scan methods treat any value of 0 or more as a real
            // page, so a 0 here would act on the first page with nothing selected.
            m_SelectedImageIndex = -1;// Do not Ininitalize with 0 
            FileHandling = null;

            // Must run before any control field below is touched, since it creates them.
            InitializeComponent();
            // A 24 by 24 white image at 32 bits per pixel; its id must be released in
            // UnhookFileHandling.
            m_emptyImageID = AppStartup.Imaging.CreateNewGdPictureImage(24, 24, 32, Color.White);
            // Double clicks on the control and single clicks on the thumbnail viewer both go to
            // the same handler, which forwards them to FormMainView.viewer_DoubleClick.
            MouseDoubleClick += new MouseEventHandler(m_thumbnailViewer_DoubleClick);
            m_thumbnailViewer.MouseClick += new MouseEventHandler(m_thumbnailViewer_DoubleClick);
            // Stays hidden until UpdateDocumentLabel sees a page count above zero.
            Visible = false;
            // Set after InitializeComponent so these positions replace any location applied from
            // resources.
            m_labelMaximizeTextBox.Location = new Point(1, 1);
            m_checkBoxCommit.Location = new Point(153, 4);
        }
     
        /// <summary>
        /// Initializes a new instance of the <see cref="DocumentView" /> class.
        /// </summary>
        /// <param name="folderName">Name of the folder.</param>
        /// <param name="docName">Name of the document.</param>
        /// <param name="fileHandling">The file handling.</param>
        public DocumentView(string folderName, string docName, FileHandling fileHandling, bool hideContextMenue = true)
            : this()
        {
            // Stored before the first caption update, which falls back on them when a name or
            // directory is empty.
            folder = folderName;
            doc = docName;

            FileHandling = fileHandling;
            // Being an int, later changes to fileHandling.ImageID do not reach this view.
            imageID = fileHandling.ImageID;

            // Every subscription here has a matching removal in UnhookFileHandling; an event added
            // here must also be removed there.
            FileHandling.DocumentDeleting += new EventHandler(m_FileHandling_DocumentDeleting);
            FileHandling.FileHandlingChanged += new EventHandler<FileHandlingChangedEventArgs>(m_FileHandling_FileHandlingChanged);
            FileHandling.FileHandlingClosing += new EventHandler(m_FileHandling_FileHandlingClosing);
            FileHandling.PageCountChanged += new EventHandler<PageCountEventArgs>(m_FileHandling_PageCountChanged);
            FileHandling.PageDeleted += new EventHandler<PageDeletedEventArgs>(m_FileHandling_PageDeleted);
            FileHandling.SignatureChanged += new EventHandler<UpdateSignatureEventArgs>(m_FileHandling_SignatureChanged);
            FileHandling.ThumbnailChanged += new EventHandler<RefreshThumbnailEventArgs>(m_FileHandling_ThumbnailChanged);
            // Opening recomputes the menu state and move targets each time the menu appears.
            contextMenuViewer.Opening += new CancelEventHandler(contextMenuViewer_Opening);
            // The submenu of this item is contextMenuStrip1, refilled in contextMenuViewer_Opening
            // with the names of other documents.
            toolStripMenuItem1.DropDown = contextMenuStrip1;

            // m_PageCount is still 0 here, so the caption uses the plural format and the view
            // stays hidden.
            UpdateDocumentLabel();
            // InitializeComponent assigns contextMenuViewer; with the default true it is removed
            // again, so only callers passing false get the page operations.
            if (hideContextMenue)
                m_thumbnailViewer.ContextMenuStrip = null;
            else
                m_thumbnailViewer.ContextMenuStrip = contextMenuViewer;
        }

        void m_FileHandling_ThumbnailChanged(object sender, RefreshThumbnailEventArgs e)
        {
            RefreshThumbnail(e.ImageID, e.PageNumber, e.Insert);
        }

        void m_FileHandling_SignatureChanged(object sender, UpdateSignatureEventArgs e)
        {
            // States other than these three are ignored and leave the checkbox as it is.
            switch (e.SignatureState)
            {
                case SignatureState.Invalid:
                    OnSignatureInvalid();
                    break;
                case SignatureState.Valid:
                    OnSignatureValid(e.HasValidCertificate);
                    break;
                case SignatureState.None:
                    OnSignatureNone();
                    break;
                default:
                    break;
            }

        }

        void m_FileHandling_PageDeleted(object sender, PageDeletedEventArgs e)
        {
            // e.PageNumber is one-based, as RemoveThumbnail expects.
            RemoveThumbnail(e.PageNumber);
        }


        void m_FileHandling_PageCountChanged(object sender, PageCountEventArgs e)
        {
            UpdatePageCount(e.PageCount);
        }

        void m_FileHandling_FileHandlingClosing(object sender, EventArgs e)
        {
            // Closing always goes through the committing teardown, which disposes the FileHandling
            // and removes this view.
            UnhookFileHandling(true);
        }

        void m_FileHandling_FileHandlingChanged(object sender, FileHandlingChangedEventArgs e)
        {
            // Only events from this view's own FileHandling are accepted; any other sender throws,
            // and a sender that is not a FileHandling fails the cast.
            if (FileHandling == (FileHandling)sender) UpdateDocumentLabel(e.PageCount, e.Name,e.Directory);
            else throw new Exception();
        }

        void m_FileHandling_DocumentDeleting(object sender, EventArgs e)
        {
            // Only the thumbnails are cleared; m_PageCount and the caption keep their values until
            // a later count or refresh update.
            m_thumbnailViewer.ClearAllItems();
        }

        void m_thumbnailViewer_DoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Assumes the hosting form is a FormMainView; another form type makes the cast throw
            // InvalidCastException.
            if (ParentForm != null)
            {
                ((FormMainView)ParentForm).viewer_DoubleClick(sender, e);
            }
        }
        void m_FileHandling_FileHandlingChanged(FileHandling sender)
        {

        }

        /// <summary>
        /// May be called from a FileHandling event on any thread; BeginInvoke queues the call and
        /// returns at once, so the caption changes later.
        /// </summary>
        void UpdateDocumentLabel(int pageCount, string name, string directory)
        {
            if (InvokeRequired)
            {
                NameChangeHandler handler = new NameChangeHandler(UpdateDocumentLabel);
                BeginInvoke(handler, new object[] { pageCount, name, directory });
                return;
            }

            // The count must be stored before the two-argument overload runs, because that
            // overload formats m_PageCount.
            m_PageCount = pageCount;
            UpdateDocumentLabel(name, directory);
        }

        /// <summary>
        /// An empty name or directory means take the current one: from FileHandling when it exists,
        /// else from doc and folder. For example, with FileHandling null, doc "a.tif" and
        /// m_PageCount 2, the plural format gets "a.tif", 2 and folder.
        /// </summary>
        void UpdateDocumentLabel(string name="",string directory="")
        {
            if (name == "")
            {
                if (FileHandling is null)
                    name = doc;
                else
                    name = FileHandling.Name;
            }

            if (directory == "")
            {
                if (FileHandling == null)
                    directory = folder;
                else
                    directory = FileHandling.Directory;
            }

            // True when at least one of ELOPath and ProFilePath is non-empty.
            if (FileHandling != null && !(FileHandling.ELOPath == "" && FileHandling.ProFilePath == ""))
            {
                if (FileHandling.ELOPath != "")
                    m_labelDocumentName.Text = String.Format(m_PageCount == 1 ? Resources.GetString154() : Resources.GetString157(), FileHandling.ELOPath, m_PageCount);

                // Runs after the ELOPath line, so when both paths are set the ProFilePath text is
                // the one kept.
                if (FileHandling.ProFilePath != "")
                    m_labelDocumentName.Text = String.Format(m_PageCount == 1 ? Resources.GetString156() : Resources.GetString159(), FileHandling.ProFilePath, m_PageCount);
            }
            else if (doc != "")
            {
                if (FileHandling != null && FileHandling.IsParentDocument())
                {
                    m_labelDocumentName.Text = String.Format(m_PageCount == 1 ? Resources.GetString171() : Resources.GetString172(), FileHandling.PreviewName, m_PageCount);
                }
                else
                {
                    // When neither this branch nor the path branch applies, the label keeps its
                    // previous text.
                    m_labelDocumentName.Text = String.Format(m_PageCount == 1 ? Resources.GetString155() : Resources.GetString158(), name, m_PageCount, directory);
                }
            }

            // Parent documents have their commit checkbox hidden; nothing in this class shows it
            // again.
            if (FileHandling != null && FileHandling.IsParentDocument())
            {
                m_checkBoxCommit.Hide();
            }

            // Visibility is only switched on here; a count falling back to 0 does not hide the
            // view.
            if (m_PageCount > 0)
                Visible = true;
        }

        /// <summary>
        /// Refreshes the thumbnails.
        /// </summary>
        public void RefreshThumbnails()
        {
            // Invoke is synchronous, so a caller on another thread waits until the rebuild is
            // done.
            if (InvokeRequired)
            {
                RefreshHandler handler = new RefreshHandler(RefreshThumbnails);
                Invoke(handler);
                return;
            }
            // The list is rebuilt from scratch and m_PageCount is recounted from the image's
            // pages.
            m_thumbnailViewer.ClearAllItems();
            m_PageCount = 0;

            int imageId;
            // With no shared image the file at folder/doc is loaded as a temporary image, which is
            // released after the loop; a shared image is used as is and not released.
            if (imageID == 0)
                imageId = AppStartup.Imaging.CreateGdPictureImageFromFile(Path.Combine(folder, doc));
            else
                imageId = imageID;

            if (imageId != 0)
            {
                // GdPicture pages are one-based while thumbnail items are zero-based; each
                // selected page is added as one item, so 3 pages give items 0 to 2 labelled 1 to
                // 3.
                for (int page = 0; page < AppStartup.Imaging.GetPageCount(imageId); page++)
                {
                    m_PageCount++;
                    AppStartup.Imaging.SelectPage(imageId, page + 1);
                    m_thumbnailViewer.AddItemFromGdPictureImage(imageId);
                    m_thumbnailViewer.SetItemText(page, String.Format(Resources.GetString153(), m_PageCount));
                    m_thumbnailViewer.Redraw();
                }

                // When the image reports zero pages the loop adds nothing, so one thumbnail of the
                // image is added and labelled page 1.
                if (AppStartup.Imaging.GetPageCount(imageId) == 0)
                {
                    m_PageCount++;
                    m_thumbnailViewer.AddItemFromGdPictureImage(imageId);
                    m_thumbnailViewer.SetItemText(0, String.Format(Resources.GetString153(), m_PageCount));
                    m_thumbnailViewer.Redraw();
                }

                if (imageID == 0)
                    AppStartup.Imaging.ReleaseGdPictureImage(imageId);
            }

            UpdateDocumentLabel("", "");
        }

        /// <summary>
        /// Relabels items from startIndex up to but not including endIndex with page numbers
        /// startIndex + 1 onwards. For example, after item 1 of 5 is removed, (1, 4) labels items 1
        /// to 3 as pages 2 to 4. Equal indexes do nothing.
        /// </summary>
        public void RefreshThumbnailText (int startIndex, int endIndex)
        {
            if (startIndex < 0)
                throw new ArgumentException(StringResolver.LookupString(38818));
            if (startIndex > endIndex)
                throw new ArgumentException(StringResolver.LookupString(38818));
            // endIndex may equal ItemCount because it is exclusive.
            if (endIndex > m_thumbnailViewer.ItemCount)
                throw new ArgumentException(StringResolver.LookupString(38825));

            int pageNumber = startIndex;
            for(int i = startIndex; i < endIndex; i++)
            {
                pageNumber++;
                m_thumbnailViewer.SetItemText(i, String.Format(Resources.GetString153(), pageNumber));
                m_thumbnailViewer.Redraw();
            }
        }
        /// <summary>
        /// Removes the thumbnail of the deleted page.
        /// </summary>
        /// <param name="pageNumber">The number of the deleted page.</param>
        void RemoveThumbnail(int pageNumber)
        {
            // Invoke waits, so the thumbnail is gone before the caller continues.
            if (InvokeRequired)
            {
                ThumbnailIndexHandler handler = new ThumbnailIndexHandler(RemoveThumbnail);
                Invoke(handler, new object[] { pageNumber });
                return;
            }

            // pageNumber is one-based; a number outside 1 to ItemCount removes nothing but still
            // reaches CloseIfEmpty.
            if (pageNumber > 0 && pageNumber <= m_thumbnailViewer.ItemCount)
            {
                m_thumbnailViewer.RemoveItem(pageNumber - 1);
                // Already on the UI thread here, so UpdatePageCount runs directly rather than
                // being queued.
                UpdatePageCount(m_PageCount - 1);
                // Only the items after the removed one change their numbers.
                RefreshThumbnailText(pageNumber - 1, m_thumbnailViewer.ItemCount);
            }

            CloseIfEmpty();
        }

        private void CloseIfEmpty()
        {
            // Tests the FileHandling's own PageCount, not m_PageCount; at 0 the view commits,
            // disposes the FileHandling and removes itself.
            if (FileHandling != null && FileHandling.PageCount == 0)
                UnhookFileHandling(true);
        }

        private void UpdatePageCount(int pageCount)
        {
            // BeginInvoke does not wait, so the new count may appear after the caller returns.
            if (InvokeRequired)
            {
                PageCountHandler handler = new PageCountHandler(UpdatePageCount);
                BeginInvoke(handler, new object[] { pageCount });
                return;
            }

            m_PageCount = pageCount;
            UpdateDocumentLabel("", "");
        }

        /// <summary>
        /// Shows the image of the page as its thumbnail: added, inserted or in place of the page's thumbnail.
        /// </summary>
        /// <param name="imageId">The image of the page.</param>
        /// <param name="pageIndex">The index of the page.</param>
        /// <param name="insert">Whether the page is inserted.</param>
        void RefreshThumbnail(int imageId, int pageIndex, bool insert = false)
        {
            // Invoke waits for the thumbnail update to finish before the raising thread continues.
            if (InvokeRequired)
            {
                RangeRefreshHandler handler = new RangeRefreshHandler(RefreshThumbnail);
                Invoke(handler, new object[] { imageId, pageIndex, insert });
                return;
            }


            try
            {
                // An index past the last item appends, labelled pageIndex + 1 even if that skips
                // numbers: with 3 items and pageIndex 5 the fourth item is labelled 6.
                if (pageIndex > m_thumbnailViewer.ItemCount - 1)
                {
                    m_thumbnailViewer.AddItemFromGdPictureImage(imageId, String.Format(Resources.GetString153(), pageIndex + 1));
                    UpdateDocumentLabel("", "");
                }
                else if (insert)
                {
                    // Inserting shifts later items down, so the loop relabels them; inserting at 1
                    // into 3 items labels items 2 and 3 as pages 3 and 4.
                    m_thumbnailViewer.InsertItemFromGdPictureImage(imageId, String.Format(Resources.GetString153(), pageIndex + 1), pageIndex);
                    m_thumbnailViewer.SetItemBackColor(pageIndex, Color.FromKnownColor(KnownColor.Control));
                    for (int i = pageIndex + 1; i < m_thumbnailViewer.ItemCount; i++)
                        m_thumbnailViewer.SetItemText(i, String.Format(Resources.GetString153(), i + 1));
                }
                else
                {
                    // Replaces the image in place; this branch and the insert branch give the item
                    // the Control back colour, the append branch does not.
                    m_thumbnailViewer.SetItemImage(pageIndex, imageId);
                    m_thumbnailViewer.SetItemBackColor(pageIndex, Color.FromKnownColor(KnownColor.Control));
                }

                m_thumbnailViewer.SelectItem(pageIndex);
                // The image passed in is released here, so whoever raises ThumbnailChanged must
                // not use that id afterwards.
                AppStartup.Imaging.ReleaseGdPictureImage(imageId);
                FileHandling.ImageIdMap.TryGetValue(imageId, out imageId);
                GC.Collect();
            }
            catch (Exception)
            {
                // Any exception in the block ends in this message box and is not passed on to the
                // caller.
                MessageBox.Show(StringResolver.LookupString(38814));
            }
        }

        /// <summary>
        /// The page viewer gets the one-based page number; the window is shown only when loading
        /// succeeds, and the zoom mode is set after Show.
        /// </summary>
        private void m_thumbnailViewer_ItemDoubleClicked(int itemIndex)
        {
            SelectedImageIndex = itemIndex;
            FormPageView frmDisplay = new FormPageView();
            if (FileHandling.LoadPageViewer(frmDisplay.GetViewer(), itemIndex + 1))
            {
                frmDisplay.Show();
                frmDisplay.GetViewer().ZoomMode = ViewerZoomMode.ZoomModeFitToViewer;
            }
        }

        /// <summary>
        /// Always loads page 1 into the given form but does not show it; the caller decides when to
        /// display it.
        /// </summary>
        public void ShowDocInExternalViewer(FormPageView frmDisplay)
        {
            if (FileHandling.LoadPageViewer(frmDisplay.GetViewer(), 1))
            {
                frmDisplay.GetViewer().ZoomMode = ViewerZoomMode.ZoomModeFitToViewer;
                frmDisplay.displayedPageID = FileHandling.GetPageImageID(1);
            }
        }

        private void m_exportPages_Click(object sender, EventArgs e)
        {
        }

        private void contextMenuViewer_Opening(object sender, CancelEventArgs e)
        {
            int selectedCount = 0;
            // Counting stops at two because only none, one or several matters for the menu text;
            // five selected items still give 2.
            for (int i = 0; i < m_thumbnailViewer.ItemCount; i++)
            {
                if (!m_thumbnailViewer.GetItemSelectState(i))
                    continue;
                selectedCount++;
                if (selectedCount > 1)
                    break;
            }

            if (selectedCount > 0)
            {
                m_deletePages.Enabled = true;
                m_exportPages.Enabled = true;
                m_deletePages.Text = selectedCount > 1 ? Resources.GetString43() : Resources.GetString42();
            }
            else
            {
                m_deletePages.Enabled = false;
                m_exportPages.Enabled = false;
                m_deletePages.Text = Resources.GetString42();
            }

            // Rebuilt on each opening from every document name the main view returns, leaving out
            // this view's own doc.
            contextMenuStrip1.Items.Clear();
            foreach (string docName in AppStartup.MainView.getAllDocNames())
            {
                if (docName != doc)
                    contextMenuStrip1.Items.Add(docName, null, contextMenuStrip1_Click);
            }
        }

        /// <summary>
        /// Moves pages into the first sibling DocumentView under the same parent whose doc equals
        /// the clicked text, passing this FileHandling, the one-based selected page and the
        /// target's current page count. Clicks on the strip itself, also wired here, have a sender
        /// that is not a ToolStripItem and return at once, as does a click with nothing selected.
        /// </summary>
        private void contextMenuStrip1_Click(object sender, EventArgs e)
        {
            ToolStripItem item = sender as ToolStripItem;
            if (item == null || Parent == null || SelectedImageIndex < 0)
                return;

            foreach (Control control in Parent.Controls)
            {
                DocumentView target = control as DocumentView;
                if (target != null && target != this && target.doc == item.Text)
                {
                    target.FileHandling.MoveImagesFromFile(FileHandling, SelectedImageIndex + 1, target.FileHandling.PageCount);
                    return;
                }
            }
        }

        private void m_deletePages_Click(object sender, EventArgs e)
        {
            // Walks from the last item down so indexes not yet visited stay valid if items are
            // removed as pages are deleted; with items 1 and 3 selected, page 4 is deleted before
            // page 2.
            for (int i = m_thumbnailViewer.ItemCount - 1; i >= 0; i--)
            {
                if (m_thumbnailViewer.GetItemSelectState(i))
                    FileHandling.DeletePages(i + 1);
            }
        }

        private void m_saveAsTiff_Click(object sender, EventArgs e)
        {
            SaveAs(FileType.Tiff, "TIFF (*.tif)|*.tif");
        }

        private void m_saveAsPdf_Click(object sender, EventArgs e)
        {
            SaveAs(FileType.PDF, "PDF (*.pdf)|*.pdf");
        }

        /// <summary>
        /// Commits the document into a file of the type, with the batch's compression where the batch writes that type.
        /// </summary>
        private void SaveAs(FileType type, string filter)
        {
            // The dialog is disposed when the block ends, after the commit call returns.
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.Filter = filter;
                // Only the base name is suggested; the filter supplies the extension.
                dialog.FileName = Path.GetFileNameWithoutExtension(FileHandling.Name);
                if (dialog.ShowDialog(this) != DialogResult.OK)
                    return;

                // The filing target is the chosen directory, while the full chosen path is passed
                // on to CommitDocument.
                Filing filing = new Filing(FilingType.Folder, Path.GetDirectoryName(dialog.FileName));
                filing.FileFormat = type;
                // With a batch writing PDF and the user choosing TIFF, the types differ, so
                // TiffAutoCompression is used.
                filing.FileCompression = AppStartup.BatchConfig.FileFormat == type ? AppStartup.BatchConfig.FileCompression
                    : type == FileType.Tiff ? FileSubType.TiffAutoCompression : FileSubType.PDFJPEGCompression;
                ((FormMainView)ParentForm).CommitDocument(this, filing, dialog.FileName);
            }
        }

        private void m_thumbnailViewer_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
        {
        }

        void m_thumbnailViewer_ItemSelectionChanged(int nrHundert, int eigens, int nrZehner, int richtig, int Nr)
        {
        }

        /// <summary>
        /// Queued with BeginInvoke; a valid signature checks the box, dark green with a valid
        /// certificate, dark orange without.
        /// </summary>
        private void OnSignatureValid(bool hasValidCertificate)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new FlagHandler(OnSignatureValid), new object[] { hasValidCertificate });
                return;
            }

            m_checkBoxCommit.Checked = true;
            m_checkBoxCommit.Text = "Signed";
            m_checkBoxCommit.ForeColor = hasValidCertificate ? Color.DarkGreen : Color.DarkOrange;
        }

        /// <summary>
        /// Queued with BeginInvoke; unchecks the box and shows it red.
        /// </summary>
        private void OnSignatureInvalid()
        {
            if (InvokeRequired)
            {
                BeginInvoke(new SimpleHandler(OnSignatureInvalid));
                return;
            }

            m_checkBoxCommit.Checked = false;
            m_checkBoxCommit.Text = "Invalid";
            m_checkBoxCommit.ForeColor = Color.Red;
        }

        /// <summary>
        /// Keeps the same text as a valid signature; only the unchecked state and the default
        /// colour tell the two apart.
        /// </summary>
        private void OnSignatureNone()
        {
            if (InvokeRequired)
            {
                BeginInvoke(new SimpleHandler(OnSignatureNone));
                return;
            }

            m_checkBoxCommit.Checked = false;
            m_checkBoxCommit.Text = "Signed";
            m_checkBoxCommit.ForeColor = SystemColors.ControlText;
        }

        private void m_deleteSignature_Click(object sender, EventArgs e)
        {
            // Signatures are cleared only on Yes, while CloseIfEmpty runs after either answer.
            DialogResult result = MessageBox.Show(String.Format(Resources.GetString24(), FileHandling.PreviewName), Resources.GetString181(), MessageBoxButtons.YesNo);
            if (result == DialogResult.Yes)
                FileHandling.ClearSignatures();
            CloseIfEmpty();
        }

        private void rotateLeftToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The angle is passed unchanged to FileHandling.RotatePage for each selected page.
            m_RotatePages(90);
        }

        private void rotateRightToolStripMenuItem_Click(object sender, EventArgs e)
        {
            m_RotatePages(270);
        }

        private void m_rotate180_Click(object sender, EventArgs e)
        {
            m_RotatePages(180);
        }

        private void m_RotatePages(int angle)
        {
            //to every selected:
            int i = 0;
            // RotatePage receives the zero-based thumbnail index i.
            for (; i < m_thumbnailViewer.ItemCount; ++i)
            {
                if (!m_thumbnailViewer.GetItemSelectState (i))
                    continue;
                FileHandling.RotatePage (i, angle);
            }
        }
        private void m_labelMaximizeTextBox_Click(object sender, EventArgs e)
        {
            // This button closes the view through the committing teardown.
            UnhookFileHandling(true);
        }

        /// <summary>
        /// The new keyword hides Control.Dispose, so this body runs only when called through a
        /// DocumentView reference.
        /// </summary>
        public new void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// With commit true it closes and releases the shared image, commits and disposes the
        /// FileHandling, disposes the thumbnail viewer and clears FileHandling. With false those
        /// steps are skipped, but item images and the blank image are still released, handlers
        /// detached and the view removed from its form. Off the UI thread the call is queued and
        /// returns at once.
        /// </summary>
        internal void UnhookFileHandling(bool commit = true)
        {
            if (InvokeRequired)
            {
                VisibilityHandler handler = new VisibilityHandler(UnhookFileHandling);
                BeginInvoke(handler, new object[] { commit });
                return;
            }

            // imageID 0 means there is no shared image to close.
            if (commit && imageID != 0)
            {
                AppStartup.Imaging.TiffCloseMultiPageFile(imageID);
                AppStartup.Imaging.ReleaseGdPictureImage(imageID);
            }

            // Item image ids are read and released before ClearAllItems, which would otherwise
            // lose them.
            int itemCount = m_thumbnailViewer.ItemCount;
            for (int i = 0; i < itemCount; i++)
            {
                int itemImageId = m_thumbnailViewer.GetItemImageID(i);
                AppStartup.Imaging.ReleaseGdPictureImage(itemImageId);
            }
            m_thumbnailViewer.ClearAllItems();

            if (commit)
            {
                if (FileHandling != null)
                {
                    FileHandling.CommitCurrentDocSessionSilent(true);
                    FileHandling.Dispose();
                }
            }

            AppStartup.Imaging.ReleaseGdPictureImage(m_emptyImageID);

            // Removing with new delegate instances works because delegates compare equal by target
            // and method.
            MouseDoubleClick -= new MouseEventHandler(m_thumbnailViewer_DoubleClick);
            m_thumbnailViewer.MouseClick -= new MouseEventHandler(m_thumbnailViewer_DoubleClick);

            if (FileHandling != null)
            {
                FileHandling.DocumentDeleting -= new EventHandler(m_FileHandling_DocumentDeleting);
                FileHandling.FileHandlingChanged -= new EventHandler<FileHandlingChangedEventArgs>(m_FileHandling_FileHandlingChanged);
                FileHandling.FileHandlingClosing -= new EventHandler(m_FileHandling_FileHandlingClosing);
                FileHandling.PageCountChanged -= new EventHandler<PageCountEventArgs>(m_FileHandling_PageCountChanged);
                FileHandling.PageDeleted -= new EventHandler<PageDeletedEventArgs>(m_FileHandling_PageDeleted);
                FileHandling.SignatureChanged -= new EventHandler<UpdateSignatureEventArgs>(m_FileHandling_SignatureChanged);
                FileHandling.ThumbnailChanged -= new EventHandler<RefreshThumbnailEventArgs>(m_FileHandling_ThumbnailChanged);
            }

            if (commit)
            {
                m_thumbnailViewer.Dispose();
                FileHandling = null;
            }

            // The hosting form must be a FormMainView, which drops the view from its list.
            if (ParentForm != null)
            {
                ((FormMainView)ParentForm).RemoveDocumentView (this);
            }
            
        }
        private void m_checkBoxCommit_Click(object sender, EventArgs e)
        {
            // A document needing storage is unchecked first; when a signing certificate loads and
            // the user answers Yes, buffers are flushed and the signature verified, ending the
            // click there.
            if (FileHandling.NeedsStorage)
            {
                m_checkBoxCommit.Checked = false;
                X509Certificate2 cert = CertificateHelper.LoadSigningCertificate();

                if (cert != null && MessageBox.Show(Resources.GetString51(), Resources.GetString191(),
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    FileHandling.FlushBuffers();
                    FileHandling.VerifySignature();
                    return;
                }
            }

            // The order of this array fixes the format placeholders 0 to 12 in the resource
            // string.
            string info = String.Format(Resources.GetString192(), new object[]
            {
                FileHandling.ExtraText,
                FileHandling.PrimaryText,
                FileHandling.SecondaryText,
                FileHandling.TertiaryText,
                FileHandling.Caption,
                FileHandling.IsEnabled ? Resources.GetString208() : Resources.GetString135(),
                FileHandling.IsLocked ? Resources.GetString208() : Resources.GetString135(),
                FileHandling.LastActionText,
                FileHandling.LastActionNote,
                FileHandling.CreatedAt.ToString(),
                FileHandling.ModifiedAt.ToString(),
                FileHandling.ArchiveName,
                FileHandling.ArchiveIndex
            });

            // A disabled document leaves the box unchecked and shows the details as an error.
            if (!FileHandling.IsEnabled)
            {
                m_checkBoxCommit.Checked = false;
                MessageBox.Show(info, Resources.GetString193(), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Set before the lock test, so the box ends checked on both the locked and the
            // unlocked path.
            m_checkBoxCommit.Checked = true;
            if (FileHandling.IsLocked)
            {
                m_checkBoxCommit.Checked = true;
                MessageBox.Show(info, Resources.GetString193(), MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            info = string.Concat(info, Resources.GetString200());
            MessageBox.Show(info, Resources.GetString193(), MessageBoxButtons.OK, MessageBoxIcon.Warning);

            // HasCert is tested first, so nothing is asked without a certificate; validation is
            // offered only after the certificate has been shown.
            if (FileHandling.HasCert() &&
                MessageBox.Show(Resources.GetString120(), Resources.GetString121(), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                FileHandling.DisplayPublicCertificate();
                if (MessageBox.Show(Resources.GetString119(), Resources.GetString121(), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    FileHandling.ValidateCertificate();
            }
        }

        public void CommitParent()
        {
            // Does nothing once the FileHandling has been cleared.
            if (FileHandling == null) return;
            FileHandling.commitParent();
        }

        /// <summary>
        /// False without a FileHandling; parent documents ask their FileHandling, all others answer
        /// true.
        /// </summary>
        public bool IsCommitable()
        {
            if (FileHandling == null)
                return false;

            if (FileHandling.IsParentDocument()) 
                return FileHandling.IsCommitable();

            return true;
        }

        /// <summary>
        /// Written by selection changes and double clicks; read by the move and scan actions.
        /// </summary>
        public int SelectedImageIndex
        {
            get { return m_SelectedImageIndex; }
            private set { m_SelectedImageIndex = value; }
        }

        /// <summary>
        /// m_thumbnailViewer_ItemSelectionChanged
        /// </summary>
        /// <param name="index">The index.</param>
        /// <param name="newCheckedState">State of the new checked.</param>
        void m_thumbnailViewer_ItemSelectionChanged(int index, bool newCheckedState)
        {
            // Deselecting any item resets the index to -1; the designer sets MultiSelect to false,
            // so at most one item is selected.
            if (newCheckedState)
                SelectedImageIndex = index;
            else
                SelectedImageIndex = -1; 


            OnSelected(new SelectedEventArgs(this, SelectedImageIndex));
        }

        /// <summary>
        /// Leave and Enter switch the background between Window and ActiveCaption, so the highlight
        /// follows focus.
        /// </summary>
        private void DocumentView_Leave(object sender, EventArgs e)
        {
            m_labelDocumentName.BackColor = SystemColors.Window;
            BackColor = SystemColors.Window;
        }

        private void DocumentView_Click(object sender, EventArgs e)
        {
            // A click raises Selected again with the current index, even when it has not changed.
            OnSelected(new SelectedEventArgs(this, SelectedImageIndex));
        }

        #region ControllerActions

        /// <summary>
        /// Clears the highlight the way Leave does, for callers outside this class.
        /// </summary>
        public void RemoveSelected()
        {
            m_labelDocumentName.BackColor = SystemColors.Window;
            BackColor = SystemColors.Window;
        }

        private void m_labelDocumentName_Click(object sender, EventArgs e)
        {
            // Focusing the viewer moves focus into this control, which raises Enter and shows the
            // highlight.
            m_thumbnailViewer.Focus();
        }

        private void DocumentView_Enter(object sender, EventArgs e)
        {
            m_labelDocumentName.BackColor = SystemColors.ActiveCaption;
            BackColor = SystemColors.ActiveCaption;
        }
        #endregion

        #region SelectedChanged Handling

        void OnSelected (SelectedEventArgs e)
        {
            // Copying the delegate first means an unsubscription between the test and the call
            // cannot leave it null.
            EventHandler<SelectedEventArgs> handler = Selected;
            if (handler != null)
                handler(this, e);
        }

        public event EventHandler<SelectedEventArgs> Selected;
        #endregion

        #region Scan2Image

        private void addPageAfterToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ScanAfterSelectedPage();
        }

        /// <summary>
        /// Handles the Click event of the addPageBeforeToolStripMenuItem control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void addPageBeforeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ScanBeforeSelectedPage();
        }

        /// <summary>
        /// Passes the selected index itself; with item 2 selected, scanning after passes 2 and
        /// scanning before passes 1. With no selection the values are -1 and -2. The hosting form
        /// must be a FormMainView.
        /// </summary>
        internal void ScanAfterSelectedPage()
        {
            ((FormMainView)ParentForm).ScanToDocument(FileHandling, SelectedImageIndex);
        }

        internal void ScanBeforeSelectedPage()
        {
            ((FormMainView)ParentForm).ScanToDocument(FileHandling, SelectedImageIndex - 1);
        }

        #endregion Scan2Image
    }
}

/*
 * Builds the main window in code: a menu, a scrolling panel with one DocumentView per open
 * document, and a grid with a row for each filing run. Documents arrive in three ways. Opened
 * files are copied into the temp folder and loaded; scans and the automatic folder watcher hand
 * back documents split off by a processor; a renamed document gets a new view. Committing adds a
 * child FileHandling for the chosen filing to the selected view's document and then starts a
 * ProcessingItem, whose progress is redrawn in the grid. Workers call in from other threads, so
 * the methods they reach move to the window's thread with Invoke or BeginInvoke.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using de.solleNix.paperCMD.License;
using de.solleNix.paperCMD.UI.DataGridView;
using GdPicture14;

namespace paperCMD
{
    /// <summary>
    /// The main window: the menu, one DocumentView per open document and the list of documents being filed.
    /// </summary>
    public class FormMainView : Form
    {
        /// <summary>
        /// Holds only DocumentView controls, because getAllDocNames casts each of them.
        /// </summary>
        private readonly FlowLayoutPanel m_Documents;
        /// <summary>
        /// One row per Process call: the document's name and two progress cells, one for the action
        /// and one for the filings.
        /// </summary>
        private readonly DataGridView m_Filings;
        /// <summary>
        /// Its items are rebuilt from Config.Filings each time it opens.
        /// </summary>
        private readonly ToolStripMenuItem m_CommitMenu;
        /// <summary>
        /// The selected view, or null; Commit and Rename do nothing without one.
        /// </summary>
        private DocumentView m_CurrentView;
        private readonly PaperCMDLicense m_License = new PaperCMDLicense();
        /// <summary>
        /// Made on first use, and made again after it has been disposed.
        /// </summary>
        private FormScan m_FormScan;
        /// <summary>
        /// Null while automatic processing is stopped.
        /// </summary>
        private AutomaticFolderAnalyzer m_Analyzer;
        private readonly ToolStripStatusLabel m_AutomaticState = new ToolStripStatusLabel();

        public FormMainView()
        {
            Text = "paperCMD";
            ClientSize = new Size(1000, 700);

            m_Documents = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoScroll = true };

            m_Filings = new DataGridView { Dock = DockStyle.Bottom, Height = 150, ReadOnly = true, AllowUserToAddRows = false, RowHeadersVisible = false };
            m_Filings.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            m_Filings.Columns.Add("Document", "Document being filed");
            m_Filings.Columns.Add(new DataGridViewProgressColumn { HeaderText = "Action" });
            m_Filings.Columns.Add(new DataGridViewProgressColumn { HeaderText = "Filings" });

            ToolStripMenuItem file = new ToolStripMenuItem("&File");
            file.DropDownItems.Add("&Open...", null, (sender, e) => OpenFiles());
            file.DropDownItems.Add("&Scan", null, (sender, e) => Scan());
            file.DropDownItems.Add(new ToolStripSeparator());
            file.DropDownItems.Add("E&xit", null, (sender, e) => Close());

            ToolStripMenuItem document = new ToolStripMenuItem("&Document");
            m_CommitMenu = new ToolStripMenuItem("&Commit to");
            // A placeholder so the item has a drop-down to open; ListFilings replaces it.
            m_CommitMenu.DropDownItems.Add("-");
            m_CommitMenu.DropDownOpening += (sender, e) => ListFilings();
            // Files the selected document into the filings already added to it, without adding
            // another.
            document.DropDownItems.Add("&Commit", null, (sender, e) => { if (m_CurrentView != null) Process(m_CurrentView); });
            document.DropDownItems.Add(m_CommitMenu);
            document.DropDownItems.Add("&Rename...", null, (sender, e) => RenameDocument());

            ToolStripMenuItem setup = new ToolStripMenuItem("&Setup");
            setup.DropDownItems.Add("&Batch setup...", null, (sender, e) => SetupBatch());
            setup.DropDownItems.Add("&Filings...", null, (sender, e) => { using (FormSetupFilings filings = new FormSetupFilings()) filings.ShowDialog(this); });
            setup.DropDownItems.Add("&OCR settings...", null, (sender, e) => EditOcrSettings());
            setup.DropDownItems.Add("&Automatic folder processing...", null, (sender, e) => SetupAutomaticProcessing());
            setup.DropDownItems.Add("&E-mail and signature...", null, (sender, e) => { using (FormSetupEmailAndSignature email = new FormSetupEmailAndSignature()) email.ShowDialog(this); });

            ToolStripMenuItem automatic = new ToolStripMenuItem("&Automatic processing");
            automatic.DropDownItems.Add("&Start", null, (sender, e) => StartAutomaticProcessing());
            automatic.DropDownItems.Add("S&top", null, (sender, e) => StopAutomaticProcessing());

            ToolStripMenuItem help = new ToolStripMenuItem("&Help");
            help.DropDownItems.Add("&About paperCMD...", null, (sender, e) => { using (FormAbout about = new FormAbout()) about.ShowDialog(this); });

            MenuStrip menu = new MenuStrip();
            menu.Items.Add(file);
            menu.Items.Add(document);
            menu.Items.Add(setup);
            menu.Items.Add(automatic);
            menu.Items.Add(help);
            StatusStrip status = new StatusStrip();
            status.Items.Add(m_AutomaticState);

            // The Fill panel is added first so it docks last and takes only the space the grid,
            // menu and status strip leave.
            Controls.Add(m_Documents);
            Controls.Add(m_Filings);
            Controls.Add(menu);
            Controls.Add(status);
            MainMenuStrip = menu;
            // Shown runs after the window first appears, so the wizard opens over it; Load, which
            // comes earlier, starts the watcher if the settings ask for it.
            Shown += (sender, e) => { if (!AppStartup.Config.DontShowQuickStart) ShowFastStartWizard(); };
            Load += (sender, e) => { if (AppStartup.Config.AutomaticProcessingStartAtStartup) StartAutomaticProcessing(); };
            // Changed is cleared before stopping so that no state text is posted to the closing
            // window.
            FormClosing += (sender, e) => { if (m_Analyzer != null) { m_Analyzer.Changed = null; m_Analyzer.Stop(); m_Analyzer.Close(); } };
        }

        /// <summary>
        /// The fast-start wizard; "don't show again" keeps it from showing at the next start.
        /// </summary>
        internal void ShowFastStartWizard()
        {
            using (FormFastStartWizard wizard = new FormFastStartWizard(this))
            {
                wizard.ShowDialog(this);
                if (wizard.DontShowAgain)
                {
                    AppStartup.Config.DontShowQuickStart = true;
                    AppStartup.SaveProgramSettings();
                }
            }
        }

        /// <summary>
        /// The OCR settings; OK keeps them in the settings file, where commit and document processing read them.
        /// </summary>
        internal void EditOcrSettings()
        {
            using (FormOcrSetting form = new FormOcrSetting(AppStartup.Config.OCRSetting))
            {
                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    AppStartup.Config.OCRSetting = (OcrSetting)form.OcrSetting;
                    AppStartup.SaveProgramSettings();
                }
            }
        }

        public DialogResult ShowMessageBox(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            // Workers call this too: Invoke runs it on the window's thread and waits, so the
            // user's answer gets back to the caller.
            if (InvokeRequired)
            {
                return (DialogResult)Invoke(new Func<DialogResult>(() => ShowMessageBox(text, caption, buttons, icon)));
            }

            return MessageBox.Show(this, text, caption, buttons, icon);
        }

        private void OpenFiles()
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Filter = "TIFF and PDF documents|*.tif;*.tiff;*.pdf|All files|*.*";
                dialog.Multiselect = true;
                if (AppStartup.LastFilePath.Length > 0)
                {
                    dialog.InitialDirectory = AppStartup.LastFilePath;
                }
                if (dialog.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }

                // FileName is the first of the chosen files; its folder is kept for the next
                // dialog.
                AppStartup.LastFilePath = Path.GetDirectoryName(dialog.FileName);
                foreach (string fileName in dialog.FileNames)
                {
                    OpenFile(fileName);
                }
            }
        }

        /// <summary>
        /// Opens a copy of a TIFF or PDF file as a document; the file itself stays as it is.
        /// </summary>
        internal void OpenFile(string fileName)
        {
            DocumentFormat format = GdPictureDocumentUtilities.GetDocumentFormat(fileName);
            if (format != DocumentFormat.DocumentFormatTIFF && format != DocumentFormat.DocumentFormatPDF)
            {
                ShowMessageBox(string.Format("{0} is no TIFF or PDF document.", fileName), "paperCMD", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            string name = Path.GetFileNameWithoutExtension(fileName);
            string workFile = Path.Combine(FileHandling.TempFilePath, Path.GetFileName(fileName));
            // Finds a free name in the temp folder: if report.pdf is taken, the copy becomes
            // report (2).pdf, then report (3).pdf, so each open works on its own copy.
            for (int i = 2; File.Exists(workFile); i++)
            {
                workFile = Path.Combine(FileHandling.TempFilePath, string.Format("{0} ({1}){2}", name, i, Path.GetExtension(fileName)));
            }
            File.Copy(fileName, workFile);
            AddDocument(workFile);
        }

        /// <summary>
        /// Shows the document in a new view and loads its pages.
        /// </summary>
        private void AddDocument(string workFile)
        {
            // Process, at the end, starts loading the pages only after the view is in the panel
            // and has a window.
            FileHandling fileHandling = FileHandling.Create(AppStartup.Imaging, workFile);
            DocumentView view = new DocumentView(Path.GetDirectoryName(workFile), Path.GetFileName(workFile), fileHandling, false);
            view.Selected += (sender, e) => SelectView(e.SelectedView);
            m_Documents.Controls.Add(view);
            IntPtr handle = view.Handle; // the view stays hidden until its pages come; with its handle the workers can reach it
            fileHandling.Process();
        }

        private void SelectView(DocumentView view)
        {
            // The old view's selection mark is removed; choosing the same view again keeps it.
            if (m_CurrentView != null && m_CurrentView != view)
            {
                m_CurrentView.RemoveSelected();
            }
            m_CurrentView = view;
        }

        public void viewer_DoubleClick(object sender, MouseEventArgs e)
        {
            // The sender is either the view or one of its child controls; anything else gives
            // null, which clears the selection.
            SelectView(sender as DocumentView ?? ((Control)sender).Parent as DocumentView);
        }

        public List<string> getAllDocNames()
        {
            List<string> names = new List<string>();
            foreach (Control control in m_Documents.Controls)
            {
                // Throws InvalidCastException if the panel holds anything but a DocumentView.
                names.Add(((DocumentView)control).doc);
            }
            return names;
        }

        public void RemoveDocumentView(DocumentView view)
        {
            m_Documents.Controls.Remove(view);
            if (m_CurrentView == view)
            {
                m_CurrentView = null;
            }
        }

        private void ListFilings()
        {
            m_CommitMenu.DropDownItems.Clear();
            foreach (Filing filing in AppStartup.Config.Filings)
            {
                // Each menu item keeps its own filing and commits the selected view without a
                // title, so the batch's format is used.
                Filing target = filing;
                m_CommitMenu.DropDownItems.Add(filing.FilingName, null, (sender, e) => { if (m_CurrentView != null) CommitDocument(m_CurrentView, target, null); });
            }
            // When no filings are set up, a disabled entry says so.
            if (m_CommitMenu.DropDownItems.Count == 0)
            {
                m_CommitMenu.DropDownItems.Add("(no filings set up)").Enabled = false;
            }
        }

        /// <summary>
        /// Files the document of the view into the filing: as a child document written to documentTitle in the filing's format
        /// (a save as) or, without one, in the batch's file type and compression into the filing's folder (folder filings) or
        /// the e-mail cache folder.
        /// </summary>
        internal void CommitDocument(DocumentView view, Filing filing, string documentTitle)
        {
            FileHandling document = view.FileHandling;
            // Without a title the batch's file type and compression are used, with a title the
            // filing's; for example, a batch set to PDF gives a .pdf child even when the filing is
            // set to TIFF.
            FileType format = documentTitle == null ? AppStartup.BatchConfig.FileFormat : filing.FileFormat;
            FileSubType compression = documentTitle == null ? AppStartup.BatchConfig.FileCompression : filing.FileCompression;
            // Any type other than PDF is written as TIFF, so only .pdf and .tif come out.
            FileType type = format == FileType.PDF ? FileType.PDF : FileType.Tiff;
            string extension = type == FileType.PDF ? ".pdf" : ".tif";
            FileHandling child = FileHandling.Create(AppStartup.Imaging, FileHandling.GetTempFileName(extension), type, compression,
                filing.Resolution, filing.BitsPerPixel, filing.SignDocuments, filing.FulltextOCR, filing.FilingName, filing.Threshold);
            // The name is the view's document name without its extension plus the new one:
            // invoice.tif committed as PDF becomes invoice.pdf, in the filing's folder or in the
            // e-mail cache folder.
            child.DocumentTitle = documentTitle ?? Path.Combine(filing.IsFolderMode() ? filing.AbsolutePath : AppStartup.BatchConfig.ResolveEmailCachePath(),
                Path.GetFileNameWithoutExtension(view.doc) + extension);
            // A filing may set a recipient, an ELO target and a ProFile target at once; each mode
            // is checked on its own.
            if (filing.IsRecipientMode())
            {
                child.EmailRecipient = filing.RecipientAdress;
            }
            if (filing.IsEloMode())
            {
                child.EloSettings = new List<ELOSetting> { filing.ELOSetting };
            }
            if (filing.IsProFileMode())
            {
                child.ProFileSettings = new List<ProFileSetting> { filing.ProFileSetting };
            }
            document.AddChild(child);
            // The first commit names the preview after the document; later commits keep that name.
            if (document.PreviewName == "")
            {
                document.PreviewName = Path.GetFileNameWithoutExtension(view.doc);
            }
            Process(view);
        }

        /// <summary>Files the document of the view into its filings (its child documents).</summary>
        private void Process(DocumentView view)
        {
            ProcessingItem item = new ProcessingItem(view);
            // The row index is taken now and used by the redraws below.
            int row = m_Filings.Rows.Add(item.DocName, item.Progress, item.Filing);
            // The item's events may come from worker threads; BeginInvoke posts the redraw to the
            // window's thread without waiting.
            item.PropertyChanged += (sender, e) => BeginInvoke(new MethodInvoker(() => m_Filings.InvalidateRow(row)));
            // Disposed on the window's thread once filing ends.
            item.ProcessingFinished += (sender, e) => BeginInvoke(new MethodInvoker(item.Dispose));
            item.Process();
            // Checked right after Process returns; a document that isn't ready gets a message, and
            // its row stays in the grid.
            if (item.IsNotCommitable)
            {
                ShowMessageBox(string.Format("{0} is not ready to be filed yet.", item.DocName), "paperCMD", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void RenameDocument()
        {
            if (m_CurrentView == null)
            {
                return;
            }

            FileHandling document = m_CurrentView.FileHandling;
            string name = Prompt("Rename document", Path.GetFileNameWithoutExtension(document.Name));
            // Cancel gives null, and an empty name is treated the same way.
            if (string.IsNullOrEmpty(name))
            {
                return;
            }

            // A separator would point the name outside the document's folder, so such names are
            // refused.
            if (name.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
            {
                ShowMessageBox(string.Format("{0} cannot be a document name: it holds a path separator or another character a file name cannot hold.", name), "paperCMD", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // The folder and extension stay as they were; only the name changes.
            string renamed = Path.Combine(document.Directory, name + document.Extension);
            if (File.Exists(renamed))
            {
                ShowMessageBox(string.Format("A document named {0} is open already.", name), "paperCMD", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // The file is renamed first; then the old view lets go of its handling, and a new view
            // loads the renamed file.
            document.Rename(renamed);
            m_CurrentView.UnhookFileHandling(true);
            AddDocument(renamed);
        }

        private string Prompt(string caption, string text)
        {
            using (Form form = new Form { Text = caption, ClientSize = new Size(320, 68), FormBorderStyle = FormBorderStyle.FixedDialog, StartPosition = FormStartPosition.CenterParent })
            {
                TextBox box = new TextBox { Text = text, Location = new Point(8, 8), Width = 304 };
                Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(156, 38) };
                Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(237, 38) };
                form.Controls.AddRange(new Control[] { box, ok, cancel });
                form.AcceptButton = ok;
                form.CancelButton = cancel;
                // Enter presses OK and Escape presses Cancel; only OK returns the text.
                return form.ShowDialog(this) == DialogResult.OK ? box.Text : null;
            }
        }

        private void SetupAutomaticProcessing()
        {
            using (FormSetupAutomaticFolderProcessing form = new FormSetupAutomaticFolderProcessing(AppStartup.Config))
            {
                // Only OK writes the settings file.
                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    AppStartup.SaveProgramSettings();
                }
            }
        }

        /// <summary>
        /// Watches the folder of the settings: each file's documents are filed silently or shown here, as the settings say.
        /// </summary>
        private void StartAutomaticProcessing()
        {
            // Only one watcher runs at a time, so a second start does nothing.
            if (m_Analyzer != null)
            {
                return;
            }
            ProgramSettings config = AppStartup.Config;
            // Documents the watcher splits off come back through AddScannedDocument, just like
            // those of a scan.
            m_Analyzer = new AutomaticFolderAnalyzer(m_License, config.SearchOptions, config.SilentProcessing, AddScannedDocument);
            m_Analyzer.Changed += (sender, e) => BeginInvoke(new MethodInvoker(() => m_AutomaticState.Text = e.State));
            // A backup folder is passed only when backups are switched on.
            m_Analyzer.Start(config.AutomaticProcessingFolder, config.AutomaticProcessingCreateBackup ? config.AutomaticProcessingBackupFolder : null);
        }

        private void StopAutomaticProcessing()
        {
            if (m_Analyzer != null)
            {
                m_Analyzer.Stop();
                // Cleared so that Start can make a new watcher.
                m_Analyzer = null;
            }
        }

        /// <summary>Scans pages into the document after the index.</summary>
        public void ScanToDocument(FileHandling fileHandling, int index)
        {
            ScanForm().RunScanWorkflow(new FileImageReceiver(fileHandling, index));
        }

        private FormScan ScanForm()
        {
            // Reused while it exists; a disposed one is replaced by a new one.
            if (m_FormScan == null || m_FormScan.IsDisposed)
            {
                m_FormScan = new FormScan(m_License);
                // Owned by the main window, so it stays in front of it and closes with it.
                m_FormScan.Owner = this;
            }
            return m_FormScan;
        }

        /// <summary>Shows a document that the scan's DocumentProcessor has split off (called on the scan's thread).</summary>
        private DocumentView AddScannedDocument(string file, string folder, FileHandling fileHandling)
        {
            if (InvokeRequired)
            {
                // Invoke waits for the window's thread, so the new view can be returned to the
                // caller.
                return (DocumentView)Invoke(new Func<string, string, FileHandling, DocumentView>(AddScannedDocument), file, folder, fileHandling);
            }

            // Unlike AddDocument, this doesn't call Process.
            DocumentView view = new DocumentView(folder, file, fileHandling, false);
            view.Selected += (sender, e) => SelectView(e.SelectedView);
            m_Documents.Controls.Add(view);
            // the document's threads update the view: its window is made here, on the window's thread, before they start
            IntPtr handle = view.Handle;
            return view;
        }

        // The fast-start wizard's steps, each opening the dialog its page guides to:
        // SetupBatch() the batch setup, SetupFilingsWithAddBlinking() the filings setup with its add button blinking, Scan() a scan,
        // SetupBatch(true) the batch setup with its calibrate button blinking, SetupBatch(false, true) the batch setup with its shortcut button blinking.
        public virtual void SetupBatch()
        {
            SetupBatch(false, false);
        }

        public virtual void SetupBatch(bool calibrateScannerBlinking)
        {
            SetupBatch(calibrateScannerBlinking, false);
        }

        public virtual void SetupFilingsWithAddBlinking()
        {
            using (FormSetupFilings filings = new FormSetupFilings(true))
            {
                filings.ShowDialog(this);
            }
        }

        public virtual void Scan()
        {
            // Each scan gets a new DocumentProcessor, which hands the documents it splits off to
            // AddScannedDocument.
            ScanForm().RunScanWorkflow(new DocumentProcessor(AddScannedDocument, m_License, false));
        }

        /// <summary>
        /// The other overloads all end here; the dialog gets the ELO bridge, which is null when ELO
        /// is off or failed to start.
        /// </summary>
        public virtual void SetupBatch(bool calibrateScannerBlinking, bool configureFilingPlanBlinking)
        {
            using (FormSetuppaperCMD setup = new FormSetuppaperCMD(AppStartup.EloBridge, calibrateScannerBlinking, configureFilingPlanBlinking))
            {
                setup.ShowDialog(this);
            }
        }
    }
}

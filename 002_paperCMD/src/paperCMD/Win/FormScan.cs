/*
 * Runs a scan job from this form, taking pages from a TWAIN scanner into GdPicture images and
 * passing the kept pages to a DocumentProcessor. RunScanWorkflow first checks the signing
 * certificate if signing is on, copies the blank-page and deskew settings, sets up the TWAIN
 * source, and then starts the background worker with a ScanJob. In both scan loops, pages that are
 * blank (when blank removal is on) are released, and the rest are deskewed if asked and then
 * added. When the worker finishes, ScanCompleted is raised.
 */
using GdPicture14;
using de.solleNix.paperCMD.License;
using System;
using System.Windows.Forms;
using paperCMD;
using paperCMD.Properties;

namespace paperCMD
{
	public partial class FormScan : Form
	{
		/// <summary>
		/// Private delegate field, so only code in this class can attach handlers; OnScanCompleted
		/// raises it after the worker ends.
		/// </summary>
		private EventHandler ScanCompleted;
		private ScannerController scannerController;
		private int paperSource;
		private int paperType;
		/// <summary>
		/// These two flags are copied from config when a run starts and read by the scan loops, so
		/// config changes during a scan do not affect it.
		/// </summary>
		private bool bDeleteBlankPages;
		private bool bDeskewImages;
		private readonly PaperCMDLicense License;
		private System.ComponentModel.Container components;
		internal System.Windows.Forms.Button scanButton;
		internal System.Windows.Forms.CheckBox deskewCheckBox;
		internal System.Windows.Forms.CheckBox twainCheckBox;
		internal System.Windows.Forms.CheckBox deleteBlankCheckBox;
		internal System.Windows.Forms.CheckBox signCheckBox;
		internal System.Windows.Forms.CheckBox pdfCheckBox;
		internal System.Windows.Forms.CheckBox ocrCheckBox;
		internal System.Windows.Forms.CheckBox previewCheckBox;
		private System.ComponentModel.BackgroundWorker backgroundWorker;
		private System.Windows.Forms.HelpProvider helpProvider;
		private string sourceName = "";
		private string profileName = "";

		/// <summary>
		/// Static, so every FormScan shares one instance for blank tests, releasing images,
		/// deskewing and reading the TWAIN state.
		/// </summary>
		private static GdPictureImaging docScan = new GdPictureImaging();

		public FormScan() : this(null)
		{

		}

		/// <summary>
		/// The parameterless constructor passes null here, and the license is handed on as is to
		/// each ScanJob.
		/// </summary>
		public FormScan(PaperCMDLicense license)
		{
			InitializeComponent();

			scannerController = new ScannerController(AppStartup.Config.CurrentSource);
			scannerController.ScannerOpened += OnScannerOpened;
			scannerController.ErrorOpenScanner += OnErrorOpeningScanner;
			scannerController.ScannerMisconfigured += OnWrongScannerConfiguration;
			License = license;
		}

		private void OnErrorOpeningScanner(object sender, ErrorOpenScannerEventArgs e)
		{
			MessageBox.Show(e.Message);
		}

		private void OnScannerOpened(object sender, OpenedScannerEventArgs e)
		{
			// The source that opened is saved and written to settings at once, so the next
			// ScannerController starts with it.
			AppStartup.Config.CurrentSource = e.TwainSource;
			AppStartup.SaveProgramSettings();
		}

		private void OnWrongScannerConfiguration(object sender, WrongConfigureScannerEventArgs e)
		{
			MessageBox.Show(e.Message);
		}

		public void FormScan_Load(System.Object eventSender, System.EventArgs eventArgs)
		{
		}

		// The Scan button: a scan into the main window, as File > Scan
		private void scanButton_Click(object sender, EventArgs e)
		{
			((FormMainView)Owner).Scan();
		}

		private int ScanFromFeeder(DocumentProcessor processor, IntPtr hwnd)
		{
			var scannedPages = 0;
			do
			{
				// An id of 0 means no image was acquired, so nothing is counted; the loop goes on
				// while the TWAIN state is at least StaticDataAccess.IntAt(3). The result counts
				// only added pages: with 5 acquired and 2 blank under deletion, it returns 3.
				int imageId = scannerController.TwainAcquireToGdPictureImage(hwnd);
				if (imageId != 0)
				{
					if (bDeleteBlankPages && docScan.IsBlank(imageId))
					{
						docScan.ReleaseGdPictureImage(imageId);
					}
					else
					{
						if (bDeskewImages)
						{
							docScan.AutoDeskew(imageId);
						}

						scannedPages += 1;
						processor.AddPage(imageId);
					}
				}
			} while ((int)docScan.TwainGetState() >= StaticDataAccess.IntAt(3));

			return scannedPages;
		}

		private int ScanFromFlatbed(ScanCallback getNext, DocumentProcessor processor, IntPtr hwnd)
		{
			int scannedPages = 0;
			while (true)
			{
				// Each flatbed page is a separate acquisition, so the scanner is set up again
				// before every acquire, and at least one acquire always happens.
				scannerController.SetupScanner(hwnd, false);
				int imageId = scannerController.TwainAcquireToGdPictureImage(hwnd);

				if (imageId != 0)
				{
					if (bDeleteBlankPages && docScan.IsBlank(imageId))
					{
						docScan.ReleaseGdPictureImage(imageId);
					}
					else
					{
						if (bDeskewImages)
						{
							docScan.AutoDeskew(imageId);
						}

						scannedPages += 1;
						processor.AddPage(imageId);
					}
				}

				// This is asked even after a failed acquire, and any result other than OK, such as
				// Cancel, ends the loop.
				if (getNext() != DialogResult.OK)
				{
					break;
				}
			}

			return scannedPages;
		}

		public void BackgroundWorker_ProgressChanged(System.Object sender, System.ComponentModel.ProgressChangedEventArgs e)
		{

		}

		internal void RunScanWorkflow(DocumentProcessor processor)
		{
			// With signing off, no certificate is loaded; with signing on, a null certificate
			// leads to the error message in the else branch.
			if (!AppStartup.Config.SignDocuments || CertificateHelper.LoadSigningCertificate() != null)
			{
				// RunWorkerAsync throws if the worker is still busy, so a second run is refused
				// with a message instead.
				if (!backgroundWorker.IsBusy)
				{
					Show();

					// the batch setup's blank-page removal and deskew as saved now
					bDeleteBlankPages = AppStartup.Config.DeleteBlankPages;
					bDeskewImages = AppStartup.Config.DeskewImages;
					ConfigureTwainSource();

					// Run code on another thread
					var args = new ScanJob(License, processor, new ScanCallback(DoManualScan));
					backgroundWorker.RunWorkerAsync(args);
				}
				else
				{
					//Abort if background processing
					MessageBox.Show(Resources.GetString62());
				}
			}
			else
			{
				MessageBox.Show(Resources.GetString90() + Resources.GetString116(), Resources.GetString63(), MessageBoxButtons.OK, (MessageBoxIcon)StaticDataAccess.IntAt(27));
			}
		}

		/// <summary>
		/// The using block disposes the dialog once it closes; its result decides whether the
		/// flatbed loop scans again.
		/// </summary>
		private DialogResult DoManualScan()
		{
			using (FormFlatbedScan dialog = new FormFlatbedScan())
			{
				return dialog.ShowDialog();
			}
		}

		/// <summary>
		/// This runs when the worker ends, even after an exception, so ScanCompleted is raised in
		/// every case.
		/// </summary>
		private void BackgroundWorker_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
		{
			OnScanCompleted();
		}

		private void OnScanCompleted()
		{
			// The local copy keeps the handler from turning null between the check and the call.
			EventHandler handler = ScanCompleted;
			if (handler != null)
			{
				handler(this, EventArgs.Empty);
			}
		}

		private void ConfigureTwainSource()
		{
			// When the box is unchecked, SetupTwain gets a null source.
			string source = null;
			if (twainCheckBox.Checked)
			{
				source = StringResolver.LookupString(55851);
			}

			scannerController.SetupTwain(twainCheckBox.Checked, source);
		}

		protected override void Dispose(bool disposing)
		{
			try
			{
				if (disposing && (components != null))
				{
					components.Dispose();
				}
			}
			finally
			{
				base.Dispose(disposing);
			}
		}

		private partial class ScanJob
		{
			/// <summary>
			/// ScanJob holds the license, processor and callback for one run and is passed as the
			/// RunWorkerAsync argument.
			/// </summary>
			private PaperCMDLicense license;

			private DocumentProcessor processor;

			private ScanCallback callback;

			internal PaperCMDLicense GetLicense()
			{
				return license;
			}

			private void SetLicense(PaperCMDLicense value)
			{
				license = value;
			}

			internal DocumentProcessor GetProcessor()
			{
				return processor;
			}

			private void SetProcessor(DocumentProcessor value)
			{
				processor = value;
			}

			internal ScanCallback GetCallback()
			{
				return callback;
			}

			internal void SetCallback(ScanCallback value)
			{
				callback = value;
			}
		}

		/// <summary>
		/// Returning OK asks the flatbed loop for another page.
		/// </summary>
		private delegate DialogResult ScanCallback();
	}
}

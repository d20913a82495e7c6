/*
 * Drives the main window's OCR settings dialog and fast-start wizard through their real controls
 * while they are shown modally, then checks the effect. The OCR language saved to the settings
 * file must be the one a filing commit reads text with. The wizard must call the main window's
 * overridable steps in order and save its don't-show-again choice. Each test starts from fresh
 * ProgramSettings and its own temp folder and clears the settings on dispose.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using de.solleNix.paperCMD;
using GdPicture14;
using paperCMD;
using Xunit;

// The main window's OCR settings and fast-start wizard, driven as a user does: the dialog is answered while it is shown.
public class OcrAboutWizardTests : IDisposable
{
	private readonly string m_Folder = FilingServicesTests.NewFolder();

	public OcrAboutWizardTests()
	{
		FileHandling.TempFilePath = Directory.CreateDirectory(Path.Combine(m_Folder, "temp")).FullName;
		AppStartup.Config = new ProgramSettings();
	}

	public void Dispose()
	{
		AppStartup.Config = null; // as before the start: the settings come from the file again
		Directory.Delete(m_Folder, true);
	}

	/// <summary>Runs show (which shows a dialog of type T modally) and answers the dialog with answer once it is open.</summary>
	private static void Answer<T>(Action show, Action<T> answer) where T : Form
	{
		// A Windows Forms timer ticks on the UI thread, which the modal loop inside show keeps
		// pumping, so the tick can find the dialog before show returns. It polls every 100 ms and
		// stops before answering, so answer runs only once.
		System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
		timer.Tick += (sender, e) =>
		{
			T dialog = Application.OpenForms.OfType<T>().FirstOrDefault();
			if (dialog == null)
				return;
			timer.Stop();
			answer(dialog);
		};
		timer.Start();
		show();
		timer.Dispose();
	}

	/// <summary>
	/// Find searches nested controls too. Single throws if the name matches no control or more than
	/// one.
	/// </summary>
	private static void Click(Form form, string button)
	{
		((Button)form.Controls.Find(button, true).Single()).PerformClick();
	}

	[Fact]
	public void OcrLanguageSavedByTheFormIsTheOneACommitsOcrReadsWith()
	{
		Answer<FormOcrSetting>(new FormMainView().EditOcrSettings, form =>
		{
			((ComboBox)form.Controls.Find("comboBoxOcrLanguage", true).Single()).SelectedValue = OCRLanguage.German;
			Click(form, "cmdOK");
		});
		// Dropping the in-memory settings makes the load read what the dialog wrote to the file.
		AppStartup.Config = null;
		AppStartup.LoadProgramSettings();

		string page = Path.Combine(m_Folder, "page.png"), scan = Path.Combine(m_Folder, "scan.tif"), filed = Path.Combine(m_Folder, "out", "brief.tif");
		using (Bitmap bitmap = new Bitmap(1200, 200))
		{
			using (Graphics graphics = Graphics.FromImage(bitmap))
			{
				graphics.Clear(Color.White);
				graphics.DrawString("Größe Straße Übergabe", new Font(FontFamily.GenericSansSerif, 48, FontStyle.Bold, GraphicsUnit.Pixel), Brushes.Black, 20, 60);
			}
			bitmap.Save(page);
		}
		GdPictureImaging imaging = new GdPictureImaging();
		int image = imaging.CreateGdPictureImageFromFile(page);
		// The page gets 200 dpi before it is written as the scanned TIFF.
		imaging.SetHorizontalResolution(image, 200);
		imaging.SetVerticalResolution(image, 200);
		imaging.SaveAsTIFF(image, scan, TiffCompression.TiffCompressionNONE);
		imaging.ReleaseGdPictureImage(image);
		FileHandling document = FileHandling.Create(imaging, scan);
		FileHandling filing = FileHandling.Create(imaging, FileHandling.GetTempFileName(".tif"), FileType.Tiff, FileSubType.TiffLZWCompression, 200, 24, false, true, "Filing");
		filing.DocumentTitle = filed;
		document.AddChild(filing);
		ManualResetEvent finished = new ManualResetEvent(false);
		// Subscribed before commitParent so the finish cannot be missed.
		document.FileHandlingProcessingFinished += (sender, e) => finished.Set();
		document.commitParent();

		Assert.True(finished.WaitOne(60000), "the filing did not finish");
		Assert.Equal(OCRLanguage.German, AppStartup.Config.OCRSetting.OcrLanguage);
		// The ß and umlauts of the drawn line are expected back in the text file written beside
		// the filed TIFF.
		Assert.Contains("Straße", File.ReadAllText(Path.ChangeExtension(filed, ".txt")));
	}

	/// <summary>
	/// Records each step the wizard calls instead of running it.
	/// </summary>
	private class RecordingMainView : FormMainView
	{
		internal readonly List<string> Steps = new List<string>();
		public override void SetupBatch() { Steps.Add("batch setup"); }
		public override void SetupBatch(bool calibrateScannerBlinking) { Steps.Add("batch setup, calibrate " + calibrateScannerBlinking); }
		public override void SetupFilingsWithAddBlinking() { Steps.Add("filings setup"); }
		public override void Scan() { Steps.Add("scan"); }
		public override void SetupBatch(bool calibrateScannerBlinking, bool configureFilingPlanBlinking) { Steps.Add("batch setup, calibrate " + calibrateScannerBlinking + ", shortcut " + configureFilingPlanBlinking); }
	}

	[Fact]
	public void WizardPagesCallTheMainWindowsStepsInOrderAndDontShowAgainIsSaved()
	{
		RecordingMainView view = new RecordingMainView();

		Answer<FormFastStartWizard>(view.ShowFastStartWizard, wizard =>
		{
			((CheckBox)wizard.Controls.Find("checkBoxDontShowAgain", true).Single()).Checked = true;
			// Six clicks on nextButton walk through the wizard's pages.
			for (int page = 0; page < 6; page++)
				Click(wizard, "nextButton");
		});

		Assert.Equal(new[] { "batch setup", "filings setup", "scan", "batch setup, calibrate True", "batch setup, calibrate False, shortcut True" }, view.Steps);
		AppStartup.LoadProgramSettings();
		Assert.True(AppStartup.Config.DontShowQuickStart);
	}
}

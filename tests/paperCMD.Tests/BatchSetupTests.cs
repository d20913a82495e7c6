/*
 * Opens FormSetuppaperCMD on AppStartup's static settings and works its private controls and
 * methods through reflection (Get and Call), as a user would. The first instance in the process
 * deletes the saved settings file and runs AppStartup.Start. Every instance then replaces
 * BatchConfig and Config with one default batch and two folder filings and saves them, so each
 * test begins from the same file. Tests change controls, then save or cancel. They check
 * AppStartup.BatchConfig and what a new Start reads back. Answer closes the modal dialogs the form
 * opens.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using de.solleNix.paperCMD;
using paperCMD;
using PresentationControls;
using Xunit;

// The batch setup as the program runs it: FormSetuppaperCMD reading and writing AppStartup's settings.
public class BatchSetupTests
{
	/// <summary>
	/// One folder per test run, unique by GUID; it is the target of the "Invoices" filing and holds
	/// the calibration image.
	/// </summary>
	private static readonly string s_Folder = Path.Combine(Path.GetTempPath(), "paperCMD-setup-" + Guid.NewGuid().ToString("N"));

	/// <summary>
	/// Static, so AppStartup.Start runs only once per process; later instances only reset and save
	/// the settings.
	/// </summary>
	private static bool s_Started;

	// Each test begins from one batch with the default values and two folder filings, whatever other tests left.
	public BatchSetupTests()
	{
		if (!s_Started)
		{
			// Deleted so that the first Start finds no saved settings.
			File.Delete(Path.Combine(StartTests.ShipImages(), "paperCMDgd.Settings.xml"));
			AppStartup.Config = null;
			AppStartup.Start();
			s_Started = true;
		}
		Directory.CreateDirectory(s_Folder);
		AppStartup.BatchConfig = new BatchSettings("default");
		// CurrentSetting names the only batch, the one the next Start reads back into BatchConfig.
		AppStartup.Config = new ProgramSettings { Settings = new List<BatchSettings> { AppStartup.BatchConfig }, CurrentSetting = "default" };
		AppStartup.Config.Filings = new List<Filing> { new Filing(FilingType.Folder, s_Folder, "Invoices"), new Filing(FilingType.Folder, Path.GetTempPath(), "Letters") };
		AppStartup.SaveProgramSettings();
	}

	private static T Get<T>(Form form, string field)
	{
		// GetField returns null for an unknown name, so a misspelt field fails here with a
		// NullReferenceException rather than an assertion.
		return (T)form.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
	}

	private static void Call(Form form, string method, params object[] arguments)
	{
		// Exceptions thrown by the invoked method arrive wrapped in a TargetInvocationException.
		form.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, arguments);
	}

	private static FormSetuppaperCMD Open()
	{
		FormSetuppaperCMD form = new FormSetuppaperCMD(null);
		form.Show();
		return form;
	}

	// Answers the dialogs a form opens while it runs: the first open form of the type gets the result.
	private static Timer Answer<TForm>(DialogResult result) where TForm : Form
	{
		// A Windows Forms timer ticks on the UI thread's message loop, which also runs while a
		// modal dialog is open, so it can answer the dialog the test is waiting on.
		Timer timer = new Timer { Interval = 100 };
		timer.Tick += (sender, e) =>
		{
			// ToList copies the forms first, because setting DialogResult on a modal form closes
			// it and changes OpenForms. Every modal form of the type that is open at the tick gets
			// the result.
			foreach (TForm form in Application.OpenForms.OfType<TForm>().Where(form => form.Modal).ToList())
			{
				form.DialogResult = result;
			}
		};
		timer.Start();
		return timer;
	}

	[Fact]
	public void SavedBatchComesBackAtTheNextStart()
	{
		using (FormSetuppaperCMD form = Open())
		{
			Get<CheckBoxComboBox>(form, "checkBoxComboBoxMarker1").CheckBoxItems["Invoices"].Checked = true;
			Get<TextBox>(form, "textBoxFilenameTemplate").Text = "<Date>_<Counter>";
			ComboBox compression = Get<ComboBox>(form, "comboBoxCompression");
			// The file type is chosen before the compression because choosing PDF refills the
			// compression list: PDF Flate is in it and TIFF LZW is not.
			Get<ComboBox>(form, "comboBoxFileType").SelectedItem = FileType.PDF;
			Assert.Contains(FileSubType.PDFCompressionFlate, compression.Items.Cast<FileSubType>());
			Assert.DoesNotContain(FileSubType.TiffLZWCompression, compression.Items.Cast<FileSubType>());
			compression.SelectedItem = FileSubType.PDFCompressionFlate;
			Get<NumericUpDown>(form, "numericUpDownMinLength").Value = 150;
			Call(form, "SaveSettings");
		}

		// the next start reads the file the form wrote
		AppStartup.Config = null;
		AppStartup.Start();
		BatchSettings batch = AppStartup.BatchConfig;
		Assert.Equal("%date%_%counter%", batch.areas[0].BaseName);
		Assert.Equal(new[] { "Invoices" }, batch.areas[0].marker1.Paths);
		Assert.True(batch.areas[0].isSet);
		Assert.Equal(FileType.PDF, batch.FileFormat);
		Assert.Equal(FileSubType.PDFCompressionFlate, batch.FileCompression);
		Assert.Equal(150, batch.DetectionMinLength);

		using (FormSetuppaperCMD form = Open())
		{
			Assert.Equal("<Date>_<Counter>", Get<TextBox>(form, "textBoxFilenameTemplate").Text);
			Assert.True(Get<CheckBoxComboBox>(form, "checkBoxComboBoxMarker1").CheckBoxItems["Invoices"].Checked);
			Assert.False(Get<CheckBoxComboBox>(form, "checkBoxComboBoxMarker1").CheckBoxItems["Letters"].Checked);
			Assert.Equal(FileSubType.PDFCompressionFlate, Get<ComboBox>(form, "comboBoxCompression").SelectedItem);

			// "Default values" shows a new batch's detection values, each within its box (the aspect ratio at its maximum)
			Get<Button>(form, "buttonDetection2").PerformClick();
			Assert.Equal(new decimal[] { 7000, 100, 100, 10, 4, 5, 10, 0.75m }, new[] { "MaxLength", "MinLength", "MaxThickness", "MinThickness", "AspectRatio", "GreyDistance", "ColorTolerance", "FillRatio" }
				.Select(box => Get<NumericUpDown>(form, "numericUpDown" + box).Value));
		}
	}

	[Fact]
	public void CancelledSetupKeepsTheSavedBatch()
	{
		// The second area's name template, as saved by the constructor.
		string saved = AppStartup.BatchConfig.areas[1].BaseName;
		using (FormSetuppaperCMD form = Open())
		{
			Get<Button>(form, "buttonShortcut2").PerformClick();
			Assert.Equal("Area 2", Get<GroupBox>(form, "groupBoxArea").Text);
			Get<TextBox>(form, "textBoxFilenameTemplate").Text = "changed";
			// Leaving area 2 writes its edited template straight into AppStartup.BatchConfig, as
			// the next line shows, so Cancel must bring back the saved value.
			Get<Button>(form, "buttonShortcut1").PerformClick();
			Assert.Equal("changed", AppStartup.BatchConfig.areas[1].BaseName);
			Get<Button>(form, "buttonCancel").PerformClick();
			form.Close();
		}
		Assert.Equal(saved, AppStartup.BatchConfig.areas[1].BaseName);

		// the e-mail setup's Cancel reads the settings again: the batch setup's OK after it still reaches the file
		using (FormSetupEmailAndSignature setup = new FormSetupEmailAndSignature())
		{
			setup.Show();
			setup.DialogResult = DialogResult.Cancel;
			setup.Close();
		}
		using (FormSetuppaperCMD form = Open())
		{
			// OK after the e-mail setup's Cancel saves this change to the file, and
			// LoadProgramSettings reads it back as the first batch's FileFormat.
			Get<ComboBox>(form, "comboBoxFileType").SelectedItem = FileType.PDF;
			form.DialogResult = DialogResult.OK;
			form.Close();
		}
		Assert.True(AppStartup.BatchConfig.MarkerColors[0].Accel.getSimilarRGB(Color.FromArgb(255, 255, 128)));
		AppStartup.LoadProgramSettings();
		Assert.Equal(FileType.PDF, AppStartup.Config.Settings[0].FileFormat);
	}

	[Fact]
	public void TemplateTokensAreStoredAndShownAgain()
	{
		using (FormSetuppaperCMD form = Open())
		{
			TextBox template = Get<TextBox>(form, "textBoxFilenameTemplate");
			template.Text = "<Filing>";
			// Each button appends an underscore and its token: <Date>, <Time>, <Reference> and
			// <Counter>, in that order.
			foreach (string button in new[] { "buttonTemplatePart1", "buttonTemplatePart2", "buttonTemplatePart3", "buttonTemplatePart4" })
			{
				Get<Button>(form, button).PerformClick();
			}
			Assert.Equal("<Filing>_<Date>_<Time>_<Reference>_<Counter>", template.Text);
			Call(form, "ReadControlsIntoSettings");
			// <Reference> is stored as %ref%, and each other token as its lowercase name between
			// percent signs.
			Assert.Equal("%filing%_%date%_%time%_%ref%_%counter%", AppStartup.BatchConfig.areas[0].BaseName);
			// a reference in a template makes the batch look for it in the text
			Assert.True(AppStartup.BatchConfig.SearchForDocReference);

			// Emptying the box and calling WriteSettingsToControls shows that the template comes
			// back from BatchConfig, not from the box.
			template.Text = "";
			Call(form, "WriteSettingsToControls");
			Assert.Equal("<Filing>_<Date>_<Time>_<Reference>_<Counter>", template.Text);
		}
	}

	[Fact]
	public void CalibrationTakesTheColoursOfTheStrokes()
	{
		// yellow, green and red strokes, each nearest one of the batch's marker colours
		Color[] strokes = { Color.FromArgb(250, 220, 20), Color.FromArgb(30, 200, 60), Color.FromArgb(230, 30, 40) };
		string file = Path.Combine(s_Folder, "calibration.png");
		using (Bitmap drawn = new Bitmap(1000, 1400))
		using (Graphics g = Graphics.FromImage(drawn))
		{
			g.Clear(Color.White);
			// The strokes lie 400 pixels apart from top to bottom, so the calibration meets them
			// in the same order as strokes, and marker i should take strokes[i].
			g.FillRectangle(new SolidBrush(strokes[0]), 300, 300, 400, 30);
			g.FillRectangle(new SolidBrush(strokes[1]), 300, 700, 400, 30);
			g.FillRectangle(new SolidBrush(strokes[2]), 300, 1100, 400, 30);
			drawn.Save(file);
		}
		// The image handle of the page is passed to RunMarkerDetectionTest.
		int page = AppStartup.Imaging.CreateGdPictureImageFromFile(file);
		// the page view that shows the page takes its height from the main window
		AppStartup.MainView = AppStartup.MainView ?? new FormMainView();
		using (FormSetuppaperCMD form = Open())
		using (Answer<FormAsyncMessageBox>(DialogResult.OK))
		{
			Call(form, "RunMarkerDetectionTest", page);
			for (int i = 0; i < 3; i++)
			{
				ColorDefinition marker = AppStartup.BatchConfig.MarkerColors[i];
				Assert.Equal(strokes[i], Color.FromArgb(marker.BaseColorR, marker.BaseColorG, marker.BaseColorB));
				Assert.True(marker.Accel.getSimilarRGB(strokes[i]));
			}
			// The first marker's group box takes the colour of the first stroke.
			Assert.Equal(strokes[0].ToArgb(), Get<GroupBox>(form, "groupBoxMarker1").BackColor.ToArgb());
		}
	}
}

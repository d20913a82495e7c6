/*
 * Exercises the filings setup form through its controls. The form is opened over a ProgramSettings
 * that the test puts into AppStartup.Config. Views for unsaved filings are added to its "panel",
 * as the form's Load builds them. The duplicate checks and the name validation are then read back,
 * the latter from the view's private ErrorProvider. Options dialogs are answered through
 * DocumentsTests.Answer. The last test saves, reloads the settings from disk and checks that
 * renamed and removed filings are followed in the batch's area paths.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using paperCMD;
using Xunit;

public class FilingsSetupTests
{
	private static string NewFolder()
	{
		string folder = Path.Combine(Path.GetTempPath(), "papercmd-test-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(folder);
		return folder;
	}

	// Opens the filings setup over settings that hold the batches and filings, as the main window's menu does.
	private static FormSetupFilings Open(List<BatchSettings> batches, params Filing[] filings)
	{
		// Replaces the global settings; Show runs the form's Load, which builds one view per
		// filing.
		AppStartup.Config = new ProgramSettings { Filings = filings.ToList(), Settings = batches };
		FormSetupFilings form = new FormSetupFilings();
		form.Show();
		return form;
	}

	private static Control Find(Control parent, string name)
	{
		// Searches nested controls too; First throws if no control has the name.
		return parent.Controls.Find(name, true).First();
	}

	private static FilingView View(FormSetupFilings form, string filingName)
	{
		// Only direct children of "panel" are searched, and the first view with the name wins.
		return Find(form, "panel").Controls.OfType<FilingView>().First(view => view.FilingName == filingName);
	}

	// A filing view as the form's Load builds one, for a filing that is not saved yet.
	private static FilingView Add(FormSetupFilings form, Filing filing)
	{
		FilingView view = new FilingView();
		view.CreateFromFiling(filing);
		// The added view lives only in the panel, not in AppStartup.Config.Filings, so it counts
		// as unsaved.
		Find(form, "panel").Controls.Add(view);
		return view;
	}

	private static string NameError(FilingView view, string name)
	{
		Find(view, "tb_FilingName").Text = name;
		// ValidateChildren raises the Validating events that set the error. The error provider is
		// private and is read by reflection; an empty string means no error.
		view.ValidateChildren();
		ErrorProvider errors = (ErrorProvider)typeof(FilingView).GetField("errorProvider", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(view);
		return errors.GetError(Find(view, "tb_FilingName"));
	}

	[Fact]
	public void SecondFilingWithSameNameOrTargetIsRefused()
	{
		string folder = NewFolder();
		using (FormSetupFilings form = Open(new List<BatchSettings>(), new Filing(FilingType.Folder, folder, "Archive"),
			new Filing(FilingType.Email, "office@example.org", "Office"), new Filing(new ELOSetting { folder = 2 }, "Invoices")))
		{
			string message;
			FilingView sameName = Add(form, new Filing(FilingType.Folder, NewFolder(), "Archive"));
			Assert.True(form.FindFilingWithSameName(sameName, out message));
			Assert.Equal("A filing with this name already exists.", message);
			// Same name but a new folder, so the target check finds nothing.
			Assert.False(form.FindFilingWithSameTarget(sameName, out message));
			// a filing of the same name is checked for its target as well
			Assert.True(form.FindFilingWithSameTarget(Add(form, new Filing(FilingType.Folder, folder, "Archive")), out message));

			// Same folder under another name: the message names the kind of target, here a folder.
			Assert.True(form.FindFilingWithSameTarget(Add(form, new Filing(FilingType.Folder, folder, "Archive 2")), out message));
			Assert.Equal("A filing for this folder already exists.", message);
			// E-mail filings clash on the recipient.
			Assert.True(form.FindFilingWithSameTarget(Add(form, new Filing(FilingType.Email, "office@example.org", "Office 2")), out message));
			Assert.Equal("A filing for this recipient already exists.", message);
			// ELO filings clash on the folder index when their keyword values match too.
			Assert.True(form.FindFilingWithSameTarget(Add(form, new Filing(new ELOSetting { folder = 2 }, "Invoices 2")), out message));
			Assert.Equal("A filing for this ELO folder already exists.", message);

			// ELO keyword values that differ in number differ
			Assert.False(form.FindFilingWithSameTarget(Add(form, new Filing(new ELOSetting { folder = 2, values = new List<string> { "4711" } }, "Invoices 3")), out message));

			// A folder, a recipient and an ELO folder of no other filing are taken.
			Assert.False(form.FindFilingWithSameTarget(Add(form, new Filing(FilingType.Folder, NewFolder(), "Letters")), out message));
			Assert.False(form.FindFilingWithSameTarget(Add(form, new Filing(FilingType.Email, "boss@example.org", "Boss")), out message));
			Assert.False(form.FindFilingWithSameTarget(Add(form, new Filing(new ELOSetting { folder = 3 }, "Orders")), out message));
			// "Letters" was added above and no other view has that name.
			Assert.False(form.FindFilingWithSameName(View(form, "Letters"), out message));
		}
	}

	[Fact]
	public void FilingNameIsCheckedWhenLeft()
	{
		using (FormSetupFilings form = Open(new List<BatchSettings>(), new Filing(FilingType.Folder, NewFolder(), "Archive")))
		{
			FilingView view = Add(form, new Filing(FilingType.Folder, NewFolder(), "Letters"));
			// The name checks run in order: empty, a character that isn't allowed ("/" and "@"
			// here), then a duplicate.
			Assert.Equal("Please enter a filing name.", NameError(view, ""));
			Assert.Equal("The filing name contains a character that is not allowed.", NameError(view, "Letters/2024"));
			Assert.Equal("The filing name contains a character that is not allowed.", NameError(view, "Letters@home"));
			Assert.Equal("A filing with this name already exists.", NameError(view, "Archive"));
			// A name with a space passes and leaves the error empty.
			Assert.Equal("", NameError(view, "Letters 2024"));

			// a name another filing has, typed in the filing's options, is refused with a message: the filing keeps its name
			string caption = null;
			// The first lambda answers the options dialog, and the second answers the message box
			// that refusing the name opens.
			DocumentsTests.Answer(((Button)Find(view, "btn_FilingOptions")).PerformClick, options =>
			{
				Find(options, "filingTextRegEx").Focus();
				Find(options, "filingTextRegEx").Text = "Archive";
				((Button)Find(options, "buttonOK")).PerformClick();
			}, message =>
			{
				caption = message.Text;
				message.Close();
			});
			Assert.Equal("paperCMD", caption);
			// After the refusal the view still has the name that passed validation before.
			Assert.Equal("Letters 2024", view.FilingName);

			// the options offer every installed OCR language; their type, sub-type and document type are taken on OK only
			Filing filing = view.GetFiling();
			filing.OcrLanguage = de.solleNix.paperCMD.OCRLanguage.German;
			object language = null;
			DocumentsTests.Answer(((Button)Find(view, "btn_FilingOptions")).PerformClick, options =>
			{
				language = ((ComboBox)Find(options, "comboBoxSelectedOcrLanguage")).SelectedValue;
				((ComboBox)Find(options, "comboBoxFilingEditedType")).SelectedItem = FileType.Tiff;
				((ComboBox)Find(options, "comboBoxFilingEditedSubType")).SelectedItem = FileSubType.Page;
				((ComboBox)Find(options, "comboBoxDocumentType")).SelectedIndex = 0;
				((Button)Find(options, "buttonOK")).PerformClick();
			});
			Assert.Equal(de.solleNix.paperCMD.OCRLanguage.German, language);
			// Document type index 0 is expected to give 1 bit per pixel.
			Assert.Equal(new object[] { FileType.Tiff, FileSubType.Page, 1 }, new object[] { filing.FileFormat, filing.FileCompression, filing.BitsPerPixel });
			DocumentsTests.Answer(((Button)Find(view, "btn_FilingOptions")).PerformClick, options =>
			{
				((ComboBox)Find(options, "comboBoxDocumentType")).SelectedIndex = 2;
				((Button)Find(options, "buttonCancel")).PerformClick();
			});
			// Cancel drops the selection of index 2, so the bit depth stays 1.
			Assert.Equal(1, filing.BitsPerPixel);
		}
	}

	[Fact]
	public void SavingKeepsFilingsAndRenamesThemInEveryBatch()
	{
		string folder = NewFolder();
		// Nine colour indexes are set before the batch is built; the test uses areas 0 and 8.
		AppStartup.ColorIndexes = new[] { 1, 2, 3, 4, 5, 6, 7, 8, 9 };
		BatchSettings batch = new BatchSettings("Office");
		// Area paths refer to filings by name. "Other" matches no filing and must stay as it is.
		batch.areas[0].marker1.Paths.AddRange(new[] { "Office", "Archive", "Other" });
		batch.areas[8].barcode.Paths.Add("Archive");
		batch.NotRecognizedPath = "Archive";
		using (FormSetupFilings form = Open(new List<BatchSettings> { batch }, new Filing(FilingType.Folder, folder, "Archive"),
			new Filing(FilingType.Email, "office@example.org", "Office"), new Filing(new ProFileSetting { server = "127.0.0.1", port = 8091, user = "scanner" }, "Contracts")))
		{
			// Load builds the views in the order of the settings' filings.
			Assert.Equal(new[] { "Archive", "Office", "Contracts" }, AppStartup.Config.Filings.Select(f => f.FilingName));
			// A rename typed straight into the name box.
			Find(View(form, "Archive"), "tb_FilingName").Text = "Letters";
			((Button)Find(View(form, "Office"), "btn_RemoveFiling")).PerformClick();
			Add(form, new Filing(FilingType.Email, "boss@example.org", "Boss"));
			// a rename in the filing's options, typed into its name box
			DocumentsTests.Answer(((Button)Find(View(form, "Contracts"), "btn_FilingOptions")).PerformClick, options =>
			{
				Find(options, "filingTextRegEx").Focus();
				// Typed into the options dialog, this renames "Contracts" the same way as the name
				// box.
				Find(options, "filingTextRegEx").Text = "Agreements";
				((Button)Find(options, "buttonOK")).PerformClick();
			});
			((Button)Find(form, "btSave")).PerformClick();
		}

		// the settings beside the exe hold the saved filings and areas
		AppStartup.Config = null;
		// Reading the settings from disk checks what the save wrote, not the objects in memory.
		AppStartup.LoadProgramSettings();
		batch = AppStartup.Config.Settings[0];
		// The removed "Office" filing is gone, the renamed ones keep their places and the new one
		// comes last.
		Assert.Equal(new[] { "Letters", "Agreements", "Boss" }, AppStartup.Config.Filings.Select(f => f.FilingName));
		// ProFile settings other than the name survive the rename and the save.
		Assert.Equal(8091, AppStartup.Config.GetFilingFromName("Agreements").ProFilePath.port);
		Assert.Equal("scanner", AppStartup.Config.GetFilingFromName("Agreements").ProFilePath.user);
		Assert.Equal(folder, AppStartup.Config.GetFilingFromName("Letters").Folder);
		Assert.Equal("boss@example.org", AppStartup.Config.GetFilingFromName("Boss").Recipient);
		// Only the renamed filing's path is changed. "Office" stays although its filing was
		// removed, and "Other" is left untouched.
		Assert.Equal(new[] { "Office", "Letters", "Other" }, batch.areas[0].marker1.Paths);
		Assert.Equal(new[] { "Letters" }, batch.areas[8].barcode.Paths);
		// The path for documents that aren't recognized follows the rename as well.
		Assert.Equal("Letters", batch.NotRecognizedPath);
	}
}

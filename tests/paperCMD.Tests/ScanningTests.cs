using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using de.solleNix.paperCMD;
using de.solleNix.paperCMD.License;
using GdPicture14;
using paperCMD;
using Xunit;

// Scanning and document processing: stacks of pages drawn here, split and routed by DocumentProcessor as the
// program drives it (FormScan with the scanner stand-in, or page by page as the folder analyzer hands them on).
public class ScanningTests : IDisposable
{
	/// <summary>
	/// Built only by the first instance, and then shared by every test in the class.
	/// </summary>
	private static List<ColorDefinition> s_Colors;

	private readonly string m_Folder = Path.Combine(Path.GetTempPath(), "paperCMD-scan-" + Guid.NewGuid().ToString("N"));
	private readonly List<FileHandling> m_Documents = new List<FileHandling>();
	private readonly List<FileHandling> m_Finished = new List<FileHandling>();
	private readonly BatchSettings m_Batch;

	public ScanningTests()
	{
		Directory.CreateDirectory(Path.Combine(m_Folder, "temp"));
		AppStartup.Imaging = new GdPictureImaging();
		AppStartup.ColorIndexes = Enumerable.Range(1, 9).ToArray();
		FileHandling.TempFilePath = Path.Combine(m_Folder, "temp");
		if (s_Colors == null)
		{
			// the default marker colours with their tables built, as at the program's start
			s_Colors = ColorDefinition.CreateDefaults();
			foreach (ColorDefinition color in s_Colors)
			{
				color.GetKeyImage(new ImageProcessor(AppStartup.Imaging), m_Folder);
			}
		}

		AppStartup.Config = new ProgramSettings();
		// The areas below refer to these filings by their names.
		AppStartup.Config.Filings = new List<Filing>
		{
			new Filing(FilingType.Folder, Path.Combine(m_Folder, "Invoices"), "Invoices"),
			new Filing(FilingType.Folder, Path.Combine(m_Folder, "Letters"), "Letters"),
			new Filing(FilingType.Folder, Path.Combine(m_Folder, "Unknown"), "Unknown"),
			new Filing(FilingType.Folder, Path.Combine(m_Folder, "Wrong"), "Wrong")
		};
		m_Batch = new BatchSettings("test");
		m_Batch.MarkerColors = s_Colors;
		m_Batch.DetectionFillRatio = 0.5f;
		m_Batch.NotRecognizedPath = "Unknown";
		m_Batch.WrongMarkerPath = "Wrong";
		// marker 1 in the top left area files into Invoices, marker 2 in the centre into Letters and Invoices,
		// a Code 128 barcode in the bottom right area is a separator sheet for Letters
		m_Batch.areas[0].marker1.Paths.Add("Invoices");
		// For example, Invoices_2 when the counter stands at 2.
		m_Batch.areas[0].BaseName = "%filing%_%counter%";
		m_Batch.areas[4].marker2.Paths.AddRange(new[] { "Letters", "Invoices" });
		m_Batch.areas[4].BaseName = "letter_%date%_%counter%";
		m_Batch.areas[4].SelectedDateFormat = "yyyyMMdd";
		m_Batch.areas[8].barcode.Paths.Add("Letters");
		m_Batch.areas[8].barcode.BarCodeSetup = new BarCodeSetting { Type = Barcode1DReaderType.Barcode1DReaderCode128, DeletePageWithCode = true };
		m_Batch.areas[8].BaseName = "code_%counter%";
		// Area 2 has no route for any marker, so a marker there goes to WrongMarkerPath and gets
		// this name.
		m_Batch.areas[2].BaseName = "wrong_%counter%";
		AppStartup.BatchConfig = m_Batch;
	}

	public void Dispose()
	{
		foreach (FileHandling document in m_Documents)
		{
			// Every document is stopped before its folder is deleted.
			document.Stop(true);
		}
		// Cleared so that the next test does not scan this test's folder or run as a flatbed.
		Environment.SetEnvironmentVariable(GdPictureImaging.ScannerFolderVariable, null);
		Environment.SetEnvironmentVariable(GdPictureImaging.ScannerFlatbedVariable, null);
		Directory.Delete(m_Folder, true);
	}

	// A white A4 page at 100 dpi with a line of "text" and what is drawn on it
	private static Bitmap Page(Action<Graphics> draw = null)
	{
		// A4 at 100 dpi: 8.27 x 11.69 inches gives 827 x 1169 pixels.
		Bitmap page = new Bitmap(827, 1169);
		using (Graphics g = Graphics.FromImage(page))
		{
			g.Clear(Color.White);
			// Page() with no drawing stays all white, a blank page. Plain() passes an empty
			// drawing and so gets the black text bar, which keeps it from counting as blank.
			if (draw != null)
			{
				g.FillRectangle(Brushes.Black, 100, 600, 600, 8);
				draw(g);
			}
		}
		return page;
	}

	private static Bitmap Plain()
	{
		return Page(g => { });
	}

	// A stroke of marker 1, 2 or 3 (the default colours) in an area (three rows of three), and a text
	private static Bitmap Marker(int marker, int area, string text = "")
	{
		Color color = Color.FromArgb(s_Colors[marker - 1].BaseColorR, s_Colors[marker - 1].BaseColorG, s_Colors[marker - 1].BaseColorB);
		return Page(g =>
		{
			// The cell is at column area % 3 and row area / 3. Area 4 starts at 315, 570 and area
			// 8 at 590, 960.
			g.FillRectangle(new SolidBrush(color), area % 3 * 275 + 40, area / 3 * 390 + 180, 200, 16);
			using (Font font = new Font(FontFamily.GenericSansSerif, 28))
			{
				g.DrawString(text, font, Brushes.Black, 80, 700);
			}
		});
	}

	private static Bitmap Barcode(string value)
	{
		ZXing.BarcodeWriter writer = new ZXing.BarcodeWriter { Format = ZXing.BarcodeFormat.CODE_128 };
		writer.Options.Width = 400;
		writer.Options.Height = 100;
		using (Bitmap code = writer.Write(value))
		{
			// Placed at 380, 950, in the bottom row of the page.
			return Page(g => g.DrawImage(code, 380, 950, code.Width, code.Height));
		}
	}

	private DocumentProcessor Processor(PaperCMDLicense license = null)
	{
		DocumentProcessor processor = new DocumentProcessor((file, folder, fileHandling) => { lock (m_Documents) m_Documents.Add(fileHandling); return null; }, license, true);
		processor.SplitterHasFinished((sender, e) => { lock (m_Finished) m_Finished.Add(((SplitterDocumentFinishedEventArgs)e).FileHandling); });
		return processor;
	}

	private int Image(Bitmap page)
	{
		string file = Path.Combine(m_Folder, Guid.NewGuid().ToString("N") + ".png");
		// The bitmap handed in is disposed here, so callers pass a fresh page each time.
		using (page)
		{
			page.Save(file);
		}
		return AppStartup.Imaging.CreateGdPictureImageFromFile(file);
	}

	// Commits the documents as the main window does and lists the files filed: folder/name: pages
	private string[] Commit()
	{
		foreach (FileHandling document in m_Documents)
		{
			ManualResetEvent finished = new ManualResetEvent(false);
			// Subscribed before the commit, so a quick finish is not missed.
			document.FileHandlingProcessingFinished += (sender, e) => finished.Set();
			document.commitParent();
			Assert.True(finished.WaitOne(60000), "the filings did not finish");
		}
		List<string> filed = new List<string>();
		// Only filings with an existing folder received files. The filings' order, then file
		// names, fix the order of the list.
		foreach (Filing filing in AppStartup.Config.Filings.Where(f => Directory.Exists(f.TargetFolder)))
		{
			foreach (string file in Directory.GetFiles(filing.TargetFolder).OrderBy(f => f))
			{
				int image = AppStartup.Imaging.TiffCreateMultiPageFromFile(file);
				filed.Add(filing.FilingName + "/" + Path.GetFileName(file) + ": " + AppStartup.Imaging.TiffGetPageCount(image));
				AppStartup.Imaging.ReleaseGdPictureImage(image);
			}
		}
		return filed.ToArray();
	}

	[Fact]
	public void StackIsSplitAndRoutedByItsMarkersAndBarcodes()
	{
		DocumentProcessor processor = Processor();
		// Counter by document in stack order: the first Plain is 1, then Invoices 2, letter 3,
		// code 4, wrong 5, and code 6 for marker 1 in area 8, which has no route.
		foreach (Bitmap page in new[] { Plain(), Marker(1, 0), Plain(), Plain(), Marker(2, 4), Barcode("SEP-1"), Plain(), Marker(3, 2), Marker(1, 8) })
		{
			processor.AddImage(Image(page));
		}
		processor.Finish();

		// Every document handed on also raised the finished event, in the same order.
		Assert.Equal(m_Documents, m_Finished);
		// The letter document goes into both Letters and Invoices under the same name, counter 3.
		string letter = "letter_" + DateTime.Now.ToString("yyyyMMdd") + "_3.tif: 1";
		string[] filed = Commit();
		// a page without command is named from the default template (date and time)
		Assert.Matches(@"^Unknown/\d{4}-\d\d-\d\d_\d\d:\d\d:\d\d\.tif: 1$", filed[4]);
		Assert.Equal(new[]
		{
			"Invoices/Invoices_2.tif: 3", "Invoices/" + letter,
			"Letters/code_4.tif: 1", "Letters/" + letter,
			filed[4],
			"Wrong/code_6.tif: 1", "Wrong/wrong_5.tif: 1"
		}, filed);
	}

	[Fact]
	public void SinglePageDocumentsKeepTheRouteOfTheirCommand()
	{
		// Each page becomes a document of its own. Plain pages keep the route of the last command:
		// Invoices 1 and 2, then code 3 and 4 after the separator sheet.
		m_Batch.SinglePageDocOnly = true;
		DocumentProcessor processor = Processor();
		foreach (Bitmap page in new[] { Marker(1, 0), Plain(), Barcode("SEP-2"), Plain(), Plain() })
		{
			processor.AddImage(Image(page));
		}
		processor.Finish();

		Assert.Equal(new[] { "Invoices/Invoices_1.tif: 1", "Invoices/Invoices_2.tif: 1", "Letters/code_3.tif: 1", "Letters/code_4.tif: 1" }, Commit());
	}

	[Fact]
	public void DocumentReferenceIsReadFromTheTextOrTheDocumentGoesToTheFailureFiling()
	{
		// With the reference search on, %ref% in the name takes the value found.
		m_Batch.SearchForDocReference = true;
		m_Batch.areas[0].BaseName = "inv_%ref%";
		m_Batch.areas[0].ValidationSetting = new DocumentReferenceValidationSetting { OCRValidationType = OCRValidator.Regex, CustomValidator = @"INV-\d{4}" };
		DocumentReferenceValidationSetting earlier = m_Batch.areas[0].ValidationSetting;
		// an expression that does not parse is not kept: the area keeps the validation it had
		Assert.ThrowsAny<ArgumentException>(() => Validation(OCRValidator.Regex, "[abc"));
		Assert.Same(earlier, m_Batch.areas[0].ValidationSetting);
		// the keyword typed is what is looked for; the validation setup sets the failure filing, to be taken without a word
		Validation(OCRValidator.Keyword, "INV-4711");
		DocumentProcessor processor = Processor();
		processor.AddImage(Image(Marker(1, 0, "Invoice INV-4711")));
		processor.AddImage(Image(Marker(1, 0, "Invoice INV-4712")));
		processor.Finish();

		// INV-4712 is not the keyword, so that document goes to the failure filing with an empty
		// reference, hence "inv_".
		Assert.Equal(new[] { "Invoices/inv_INV-4711.tif: 1", "Unknown/inv_.tif: 1" }, Commit());
	}

	// Sets the area's validation through its setup dialog and OK, as the batch setup's Validation... does.
	private void Validation(OCRValidator type, string text)
	{
		using (FormDocumentReferenceValidationSetup form = new FormDocumentReferenceValidationSetup(m_Batch.areas[0].ValidationSetting))
		{
			form.Show();
			// Private fields are read by name. If a field is renamed, GetField gives null and the
			// cast fails.
			Func<string, Control> control = name => (Control)form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
			((ComboBox)control("cboValidationActionFor")).SelectedValue = type;
			control("txtCustomValidator").Text = text;
			((ComboBox)control("cboOCRValidationType")).SelectedValue = OCRValidationAction.Automatic;
			((ComboBox)control("cboFiling")).SelectedValue = "Unknown";
			((Button)control("Cancel_Button")).PerformClick(); // its OK button
			// Read back only after the click has closed the setup.
			m_Batch.areas[0].ValidationSetting = (DocumentReferenceValidationSetting)form.ValidationSetting;
		}
	}

	// Scans the scanner folder through FormScan as the main window does; returns when the scan has ended.
	private static void Scan(DocumentProcessor processor, string scanner, PaperCMDLicense license, Func<bool> done)
	{
		// Set before FormScan is made, so the scan takes pages from this folder.
		Environment.SetEnvironmentVariable(GdPictureImaging.ScannerFolderVariable, scanner);
		using (FormScan form = new FormScan(license))
		{
			form.RunScanWorkflow(processor);
			// Waits at most 600 x 50 ms = 30 s, pumping messages so the form's work can run on
			// this thread.
			for (int i = 0; i < 600 && !done(); i++)
			{
				System.Windows.Forms.Application.DoEvents();
				Thread.Sleep(50);
			}
		}
	}

	private string ScannerFolder(params Bitmap[] pages)
	{
		string scanner = Path.Combine(m_Folder, "scanner" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(scanner);
		for (int i = 0; i < pages.Length; i++)
		{
			using (pages[i])
			{
				pages[i].Save(Path.Combine(scanner, "page" + i + ".png"));
			}
		}
		return scanner;
	}

	[Fact]
	public void ScannedStackLosesItsBlankPagesAndIsCounted()
	{
		AppStartup.Config.DeleteBlankPages = true;
		PaperCMDLicense license = new PaperCMDLicense();
		// The two Page() sheets are blank and dropped. That leaves Marker(1, 0) with Plain as one
		// document and Marker(2, 4) alone: 3 pages counted.
		string scanner = ScannerFolder(Marker(1, 0), Page(), Plain(), Page(), Marker(2, 4));
		Scan(Processor(license), scanner, license, () => m_Finished.Count == 2);

		Assert.Equal(new[] { 2, 1 }, m_Documents.Select(d => d.PageCount));
		Assert.Equal(3, license.PagesProcessed);

		// a flatbed-only scanner: FormFlatbedScan asks for each next page, put on the glass (into the folder) before OK
		Environment.SetEnvironmentVariable(GdPictureImaging.ScannerFlatbedVariable, "1");
		scanner = ScannerFolder(Marker(1, 0));
		int asked = 0;
		DocumentsTests.Answer(() => Scan(Processor(license), scanner, license, () => m_Finished.Count == 3), next =>
		{
			using (Bitmap page = Plain())
				page.Save(Path.Combine(scanner, "page1.png"));
			asked += next is FormFlatbedScan ? 1 : 0;
			next.DialogResult = System.Windows.Forms.DialogResult.OK;
		}, last =>
		{
			asked += last is FormFlatbedScan ? 1 : 0;
			last.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		});

		Assert.Equal(2, asked);
		Assert.Equal(new[] { 2, 1, 2 }, m_Documents.Select(d => d.PageCount));
		// 3 from the first scan plus the 2 pages of the flatbed document.
		Assert.Equal(5, license.PagesProcessed);
	}

	[Fact]
	public void PagesAreScannedIntoADocumentAfterTheSelectedPage()
	{
		DocumentProcessor processor = Processor();
		processor.AddImage(Image(Marker(1, 0)));
		processor.AddImage(Image(Plain()));
		processor.Finish();
		FileHandling document = m_Documents[0];

		using (Bitmap wide = new Bitmap(1169, 827))
		{
			// A copy, because ScannerFolder disposes the pages it is given.
			string scanner = ScannerFolder(new Bitmap(wide));
			// The scan is done when the document holds 3 pages. The added page is told apart by
			// its width, 1169.
			Scan(new FileImageReceiver(document, 0), scanner, null, () => document.PageCount == 3);
		}

		Assert.Equal(3, document.PageCount);
		document.CommitCurrentDocSessionSilent(false);
		int second = document.GetPageImageID(2);
		Assert.Equal(1169, AppStartup.Imaging.GetWidth(second));
	}
}

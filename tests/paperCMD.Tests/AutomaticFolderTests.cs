/*
 * Runs AutomaticFolderAnalyzer end to end on real files in a new folder per test, with a watched
 * "in" folder, a "backup" folder and a "temp" folder. The constructor fills the static AppStartup
 * state that the analyzer reads: the imaging engine, colour indexes, two folder filings and one
 * batch. That batch sends marker 1 of the first area to "Invoices" and unrecognised pages to
 * "Unknown". Each test writes its input with Tiff, calls Start, then polls through Filed until the
 * files are filed and the analyzer has stopped. It then checks the watched folder, the backups,
 * the Changed states collected and the license's page count.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using de.solleNix.paperCMD;
using de.solleNix.paperCMD.License;
using GdPicture14;
using paperCMD;
using Xunit;

// Automatic folder processing: AutomaticFolderAnalyzer watches a folder as the main window starts it, takes its TIFF and
// PDF files one at a time through DocumentProcessor, backs each up and files its documents silently.
public class AutomaticFolderTests : IDisposable
{
	/// <summary>
	/// Static and built only once: the first instance runs GetKeyImage for every default colour,
	/// and later instances find the list already set and reuse it.
	/// </summary>
	private static List<ColorDefinition> s_Colors;

	private readonly string m_Folder = FilingServicesTests.NewFolder();
	private readonly string m_Watched;
	private readonly string m_Backup;
	private readonly List<string> m_States = new List<string>();
	private readonly PaperCMDLicense m_License = new PaperCMDLicense();
	/// <summary>
	/// Counts calls of the callback given to the analyzer; both tests expect no call, because the
	/// documents are filed silently.
	/// </summary>
	private int m_Shown;
	private AutomaticFolderAnalyzer m_Analyzer;

	public AutomaticFolderTests()
	{
		m_Watched = Directory.CreateDirectory(Path.Combine(m_Folder, "in")).FullName;
		m_Backup = Directory.CreateDirectory(Path.Combine(m_Folder, "backup")).FullName;
		FileHandling.TempFilePath = Directory.CreateDirectory(Path.Combine(m_Folder, "temp")).FullName;
		AppStartup.Imaging = new GdPictureImaging();
		AppStartup.ColorIndexes = Enumerable.Range(1, 9).ToArray();
		if (s_Colors == null)
		{
			s_Colors = ColorDefinition.CreateDefaults();
			foreach (ColorDefinition color in s_Colors)
				color.GetKeyImage(new ImageProcessor(AppStartup.Imaging), m_Folder);
		}

		AppStartup.Config = new ProgramSettings();
		AppStartup.Config.Filings = new List<Filing>
		{
			new Filing(FilingType.Folder, Path.Combine(m_Folder, "Invoices"), "Invoices"),
			new Filing(FilingType.Folder, Path.Combine(m_Folder, "Unknown"), "Unknown")
		};
		BatchSettings batch = new BatchSettings("test");
		batch.MarkerColors = s_Colors;
		batch.DetectionFillRatio = 0.5f;
		batch.NotRecognizedPath = "Unknown";
		// Only marker 1 of the first area leads to a filing. NotRecognizedPath names the second
		// filing, which takes the documents that carry no marker.
		batch.areas[0].marker1.Paths.Add("Invoices");
		batch.areas[0].BaseName = "%filing%_%counter%";
		AppStartup.BatchConfig = batch;
	}

	public void Dispose()
	{
		// Stop comes before the delete so that no new file is taken from the folder being removed;
		// the second of sleep leaves time for the work already under way.
		m_Analyzer.Stop();
		Thread.Sleep(1000);
		Directory.Delete(m_Folder, true);
	}

	// A TIFF of white A4 pages at 100 dpi, a stroke of marker 1 in the top left area on the pages asked for
	private string Tiff(string name, params bool[] marker)
	{
		// The scratch PNG lives in the test folder, outside the watched one, so the analyzer never
		// sees it, and every page overwrites it.
		string file = Path.Combine(m_Watched, name), png = Path.Combine(m_Folder, "page.png");
		// Creates subfolders named in the file name, such as "sub" in the second test.
		Directory.CreateDirectory(Path.GetDirectoryName(file));
		int first = 0;
		for (int page = 0; page < marker.Length; page++)
		{
			// 827 x 1169 pixels is A4 at 100 dpi (8.27 x 11.69 inches).
			using (Bitmap bitmap = new Bitmap(827, 1169))
			{
				using (Graphics g = Graphics.FromImage(bitmap))
				{
					g.Clear(Color.White);
					g.FillRectangle(Brushes.Black, 100, 600, 600, 8);
					if (marker[page])
						g.FillRectangle(new SolidBrush(Color.FromArgb(s_Colors[0].BaseColorR, s_Colors[0].BaseColorG, s_Colors[0].BaseColorB)), 40, 180, 200, 16);
				}
				bitmap.Save(png);
			}
			int image = AppStartup.Imaging.CreateGdPictureImageFromFile(png);
			// The first page's image is saved as the TIFF and kept as first, because the following
			// pages are appended to that image; each later page is released once appended, and
			// first is released only after the last append.
			if (page == 0)
				AppStartup.Imaging.SaveAsTIFF(first = image, file, TiffCompression.TiffCompressionNONE);
			else
			{
				AppStartup.Imaging.TiffAppendPageFromGdPictureImage(first, image, TiffCompression.TiffCompressionNONE);
				AppStartup.Imaging.ReleaseGdPictureImage(image);
			}
		}
		AppStartup.Imaging.ReleaseGdPictureImage(first);
		return file;
	}

	private void Start(SearchOption searchOption)
	{
		// The callback counts its calls and returns null.
		m_Analyzer = new AutomaticFolderAnalyzer(m_License, searchOption, true, (file, folder, fileHandling) => { m_Shown++; return null; });
		m_Analyzer.Changed += (sender, e) => { lock (m_States) m_States.Add(e.State); };
		m_Analyzer.Start(m_Watched, m_Backup);
	}

	// The filed documents, filing: pages, once the folder has no file left to take and the filings are done
	private string[] Filed(int count)
	{
		Func<string[]> filed = () => AppStartup.Config.Filings.Where(f => Directory.Exists(f.TargetFolder))
			.SelectMany(f => Directory.GetFiles(f.TargetFolder).Select(file => f.FilingName + "/" + Path.GetFileName(file))).OrderBy(f => f).ToArray();
		// Waits up to 1200 x 100 ms, two minutes, until at least count files are filed and the
		// analyzer no longer runs, so files still under way are not missed.
		for (int i = 0; i < 1200 && (filed().Length < count || m_Analyzer.IsRunning); i++)
			Thread.Sleep(100);
		return filed().Select(name =>
		{
			int image = AppStartup.Imaging.TiffCreateMultiPageFromFile(Path.Combine(m_Folder, name));
			// GetDirectoryName of "Invoices/x.tif" is "Invoices", so each entry reads like
			// "Invoices: 2".
			string pages = Path.GetDirectoryName(name) + ": " + AppStartup.Imaging.TiffGetPageCount(image);
			AppStartup.Imaging.ReleaseGdPictureImage(image);
			return pages;
		}).ToArray();
	}

	[Fact]
	public void TiffAndPdfOfTheFolderAreFiledSilentlyWithBackups()
	{
		string tiff = Tiff("a.tif", true, false);
		// The one-page TIFF is only the source of the PDF's page; it is deleted below so the
		// watched folder holds exactly a.tif and b.pdf.
		string page = Tiff("page.tif", false);
		GdPicturePDF pdf = new GdPicturePDF();
		pdf.NewPDF(PdfConformance.PDF);
		int image = AppStartup.Imaging.TiffCreateMultiPageFromFile(page);
		pdf.AppendPageFromGdPictureImage(image, PdfAdvancedImageCompression.PdfAdvancedImageCompressionNone);
		AppStartup.Imaging.ReleaseGdPictureImage(image);
		pdf.SaveToFile(Path.Combine(m_Folder, "b.pdf"));
		File.Delete(page);
		File.Move(Path.Combine(m_Folder, "b.pdf"), Path.Combine(m_Watched, "b.pdf"));

		Start(SearchOption.TopDirectoryOnly);

		// a.tif has a marked page followed by an unmarked one, which gives one Invoices document
		// of 2 pages; b.pdf's single unmarked page goes to Unknown.
		Assert.Equal(new[] { "Invoices: 2", "Unknown: 1" }, Filed(2));
		Assert.Empty(Directory.GetFiles(m_Watched));
		Assert.Equal(new[] { "a.tif", "b.pdf" }, Directory.GetFiles(m_Backup).Select(Path.GetFileName).OrderBy(f => f));
		Assert.Equal(0, m_Shown);
		// 3 pages: two from a.tif and one from b.pdf.
		Assert.Equal(3, m_License.PagesProcessed);
		Assert.Contains("All files processed.", m_States);
	}

	[Fact]
	public void BrokenFileIsSkippedWithItsErrorAndTheRestProcessed()
	{
		string broken = Path.Combine(m_Watched, "a.tif");
		// A text file under a .tif name, which the analyzer must reject.
		File.WriteAllText(broken, "no image");
		Tiff(Path.Combine("sub", "b.tif"), true);

		Start(SearchOption.AllDirectories);

		// sub/b.tif is found only because Start searches all directories.
		Assert.Equal(new[] { "Invoices: 1" }, Filed(1));
		// The rejected file stays where it was, while the processed file is removed from the
		// watched tree.
		Assert.Equal(new[] { broken }, Directory.GetFiles(m_Watched, "*", SearchOption.AllDirectories));
		Assert.Contains(broken + " is no TIFF or PDF file.", m_States);
	}
}

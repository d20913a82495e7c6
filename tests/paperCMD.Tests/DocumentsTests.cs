/*
 * Exercises FileHandling from opening a TIFF or PDF to filing it in folders, by mail and into two
 * archive services, and also covers signing and page edits. NewDocument writes input files whose
 * pages alternate between landscape and portrait. NewFiling makes a child FileHandling for a
 * temporary file of the target type, whose DocumentTitle is the output path. CommitToFilings adds
 * the children and waits for FileHandlingProcessingFinished. Each instance points
 * FileHandling.TempFilePath into its own folder and sets a new AppStartup.Config, and Dispose
 * restores the Config it found. The services run as local processes started through
 * FilingServicesTests and killed in finally blocks.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using GdPicture14;
using paperCMD;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;
using Xunit;

// Documents opened, edited and filed through FileHandling as the main window drives it: a document (the parent)
// gets one child a filing and commitParent hands it its pages and files it.
public class DocumentsTests : IDisposable
{
	private readonly string m_Folder = FilingServicesTests.NewFolder();
	private readonly GdPictureImaging m_Imaging = new GdPictureImaging();
	/// <summary>
	/// Read before the constructor replaces AppStartup.Config, so Dispose can give other test
	/// classes back the shared static.
	/// </summary>
	private readonly ProgramSettings m_Config = AppStartup.Config;

	public DocumentsTests()
	{
		FileHandling.TempFilePath = Directory.CreateDirectory(Path.Combine(m_Folder, "temp")).FullName;
		AppStartup.Config = new ProgramSettings();
	}

	public void Dispose()
	{
		AppStartup.Config = m_Config;
		Directory.Delete(m_Folder, true);
	}

	/// <summary>A TIFF or PDF of pages 300 x 200, 200 x 300, ... pixels at 100 dpi, each with a black bar.</summary>
	private string NewDocument(string name, int pages, string text = null)
	{
		string file = Path.Combine(m_Folder, name);
		GdPicturePDF pdf = new GdPicturePDF();
		pdf.NewPDF(PdfConformance.PDF);
		int first = 0;
		for (int page = 0; page < pages; page++)
		{
			Bitmap bitmap = new Bitmap(page % 2 == 0 ? 300 : 200, page % 2 == 0 ? 200 : 300);
			using (Graphics graphics = Graphics.FromImage(bitmap))
			{
				graphics.Clear(Color.White);
				// The bar grows by 20 pixels per page (40, 60, 80, ...), so the pages differ in
				// content as well.
				graphics.FillRectangle(Brushes.Black, 10, 10, 40 + 20 * page, 20);
				if (text != null)
					graphics.DrawString(text, new Font(FontFamily.GenericSansSerif, 16, FontStyle.Bold), Brushes.Black, 10, 60);
			}
			string png = Path.Combine(m_Folder, "page.png");
			bitmap.Save(png);
			int image = m_Imaging.CreateGdPictureImageFromFile(png);
			m_Imaging.SetHorizontalResolution(image, 100);
			m_Imaging.SetVerticalResolution(image, 100);
			// A PDF appends every page and releases it; a TIFF saves page 0 as first and appends
			// later pages to it, so only first is kept until the end.
			if (name.EndsWith(".pdf"))
				pdf.AppendPageFromGdPictureImage(image, PdfAdvancedImageCompression.PdfAdvancedImageCompressionNone);
			else if (page == 0)
				m_Imaging.SaveAsTIFF(first = image, file, TiffCompression.TiffCompressionNONE);
			else
				m_Imaging.TiffAppendPageFromGdPictureImage(first, image, TiffCompression.TiffCompressionNONE);
			if (image != first)
				m_Imaging.ReleaseGdPictureImage(image);
		}
		if (name.EndsWith(".pdf"))
			pdf.SaveToFile(file);
		m_Imaging.ReleaseGdPictureImage(first);
		pdf.Dispose();
		return file;
	}

	private FileHandling NewFiling(FileType type, FileSubType compression, string title, bool sign = false, bool ocr = false)
	{
		FileHandling child = FileHandling.Create(m_Imaging, FileHandling.GetTempFileName(type == FileType.Tiff ? ".tif" : ".pdf"), type, compression, 100, 24, sign, ocr, "Filing");
		child.DocumentTitle = title;
		return child;
	}

	/// <summary>Commits the document to its filings, as the main window's commit does, and waits until they are filed.</summary>
	private static void CommitToFilings(FileHandling document, params FileHandling[] filings)
	{
		foreach (FileHandling filing in filings)
			document.AddChild(filing);
		ManualResetEvent finished = new ManualResetEvent(false);
		// The handler is attached before commitParent, and a ManualResetEvent stays set, so a
		// filing that finishes quickly is not missed.
		document.FileHandlingProcessingFinished += (sender, e) => finished.Set();
		document.commitParent();
		Assert.True(finished.WaitOne(60000), "the filings did not finish");
	}

	private static void WaitUntil(Func<bool> condition)
	{
		// Polls for up to 1200 x 50 ms, one minute, then asserts the condition once more, so a
		// timeout fails the test.
		for (int i = 0; i < 1200 && !condition(); i++)
			Thread.Sleep(50);
		Assert.True(condition());
	}

	private int[] PageWidths(string tiff, out TiffCompression compression)
	{
		int image = m_Imaging.TiffCreateMultiPageFromFile(tiff);
		int[] widths = new int[m_Imaging.TiffGetPageCount(image)];
		// TiffSelectPage counts pages from 1, while the array is filled from 0.
		for (int page = 1; page <= widths.Length; page++)
		{
			m_Imaging.TiffSelectPage(image, page);
			widths[page - 1] = m_Imaging.GetWidth(image);
		}
		compression = m_Imaging.GetTiffCompression(image);
		m_Imaging.ReleaseGdPictureImage(image);
		return widths;
	}

	[Fact]
	public void DocumentIsCommittedToFoldersAsLzwTiffAndJpegPdf()
	{
		FileHandling document = FileHandling.Create(m_Imaging, NewDocument("scan.tif", 3, "LETTER 42"));
		string tiff = Path.Combine(m_Folder, "out", "letter.tif"), pdf = Path.Combine(m_Folder, "out", "letter.pdf");

		// One document goes to two filings at once: the TIFF filing with OCR also writes
		// letter.txt beside it, and the JPEG-compressed PDF shows /DCTDecode among its bytes.
		CommitToFilings(document, NewFiling(FileType.Tiff, FileSubType.TiffLZWCompression, tiff, ocr: true), NewFiling(FileType.PDF, FileSubType.PDFJPEGCompression, pdf));

		TiffCompression compression;
		Assert.Equal(new[] { 300, 200, 300 }, PageWidths(tiff, out compression));
		Assert.Equal(TiffCompression.TiffCompressionLZW, compression);
		Assert.Contains("LETTER 42", File.ReadAllText(Path.Combine(m_Folder, "out", "letter.txt")));
		GdPicturePDF filed = new GdPicturePDF();
		Assert.Equal(GdPictureStatus.OK, filed.LoadFromFile(pdf, false));
		Assert.Equal(3, filed.GetPageCount());
		Assert.Contains("/DCTDecode", Encoding.ASCII.GetString(File.ReadAllBytes(pdf)));
		filed.Dispose();

		// a mid-grey page filed black and white, with the threshold of a filing's settings, comes out black
		string grey = Path.Combine(m_Folder, "grey.tif"), blackAndWhite = Path.Combine(m_Folder, "out", "grey.tif");
		int image = m_Imaging.CreateNewGdPictureImage(300, 200, 24, Color.FromArgb(128, 128, 128));
		m_Imaging.SetHorizontalResolution(image, 100);
		m_Imaging.SetVerticalResolution(image, 100);
		m_Imaging.SaveAsTIFF(image, grey, TiffCompression.TiffCompressionNONE);
		m_Imaging.ReleaseGdPictureImage(image);
		FileHandling child = FileHandling.Create(m_Imaging, FileHandling.GetTempFileName(".tif"), FileType.Tiff, FileSubType.TiffCCITT4Compression, 100, 1,
			false, false, "Filing", new Filing().Threshold);
		child.DocumentTitle = blackAndWhite;
		CommitToFilings(FileHandling.Create(m_Imaging, grey), child);
		image = m_Imaging.CreateGdPictureImageFromFile(blackAndWhite);
		Assert.Equal(1, m_Imaging.GetBitDepth(image));
		Assert.Equal(Color.Black.ToArgb(), m_Imaging.GetBitmapFromGdPictureImage(image).GetPixel(150, 100).ToArgb());
		m_Imaging.ReleaseGdPictureImage(image);
	}

	[Fact]
	public void PdfIsMailedAsTiffWithItsOcrTextBesideAndAttached()
	{
		string mailbox = Path.Combine(m_Folder, "mail");
		int port = FilingServicesTests.FreePort();
		Process server = FilingServicesTests.StartServer(string.Format("-m aiosmtpd -n -l 127.0.0.1:{0} -c aiosmtpd.handlers.Mailbox \"{1}\"", port, mailbox), port);
		try
		{
			AppStartup.Config.MailServer = "127.0.0.1";
			AppStartup.Config.MailPort = port;
			AppStartup.Config.MailSenderAdress = "scanner@example.org";
			FileHandling document = FileHandling.Create(m_Imaging, NewDocument("scan.pdf", 1, "INVOICE 4711"));
			FileHandling filing = NewFiling(FileType.Tiff, FileSubType.TiffLZWCompression, Path.Combine(m_Folder, "out", "invoice.tif"), ocr: true);
			filing.EmailRecipient = "office@example.org";

			CommitToFilings(document, filing);

			Assert.Contains("INVOICE 4711", File.ReadAllText(Path.Combine(m_Folder, "out", "invoice.txt")));
			// Single: exactly one message must have arrived, carrying both the TIFF and its OCR
			// text.
			string mail = File.ReadAllText(Directory.GetFiles(Path.Combine(mailbox, "new")).Single());
			Assert.Contains("To: office@example.org", mail);
			Assert.Contains("filename=invoice.tif", mail);
			Assert.Contains("filename=invoice.txt", mail);
		}
		finally
		{
			server.Kill();
		}
	}

	/// <summary>Runs show, which shows dialogs modally, and answers each dialog of a type once it is open.</summary>
	internal static void Answer(Action show, params Action<Form>[] answers)
	{
		// Counts the answers used, so each one runs once and in the given order.
		int answered = 0;
		System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
		timer.Tick += (sender, e) =>
		{
			// Takes any visible modal form; if none is open at a tick, nothing happens.
			Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(form => form.Modal && form.Visible);
			if (dialog != null && answered < answers.Length)
				answers[answered++](dialog);
		};
		timer.Start();
		// show blocks in the modal loop of its dialogs, which keeps the timer ticking; the timer
		// is disposed only once show returns.
		show();
		timer.Dispose();
	}

	private static void SelectInvoices(Form folders)
	{
		TreeView tree = folders.Controls.OfType<TreeView>().Single();
		// The root is expanded before its child "Invoices" is searched for and selected.
		tree.Nodes[0].Expand();
		tree.SelectedNode = tree.Nodes[0].Nodes.Cast<System.Windows.Forms.TreeNode>().Single(node => node.Text == "Invoices");
		folders.DialogResult = DialogResult.OK;
	}

	[Fact]
	public void DocumentIsFiledIntoEloWithItsIndexValuesInTheBatchsFileType()
	{
		string archive = Path.Combine(m_Folder, "archive");
		Directory.CreateDirectory(Path.Combine(archive, "Invoices"));
		File.WriteAllText(Path.Combine(archive, "masks.txt"), "Free entry\nInvoice; Number\n");
		Environment.SetEnvironmentVariable("PAPERCMD_ELO_ARCHIVE", archive);
		AppStartup.EloBridge = new ELOWrapper();
		AppStartup.Imaging = m_Imaging;
		AppStartup.ColorIndexes = Enumerable.Range(1, 9).ToArray();
		AppStartup.BatchConfig = new BatchSettings("pdf") { FileFormat = FileType.PDF, FileCompression = FileSubType.PDFJPEGCompression };
		AppStartup.Config.DontShowQuickStart = true;
		AppStartup.Config.Filings = new List<Filing> { new Filing(new ELOSetting(), "Invoices") };

		// the ELO filing's button picks the folder, then the mask with its keyword value
		using (FormSetupFilings setup = new FormSetupFilings())
		{
			setup.Show();
			// The button opens the folder dialog first, which SelectInvoices answers, and then the
			// mask dialog, whose third tab holds the single text box for the keyword value.
			Answer(((Button)setup.Controls.Find("buttonSelectMask", true).Single()).PerformClick, SelectInvoices, masks =>
			{
				((ListBox)masks.Controls.Find("lbMasks", true).Single()).SelectedItem = "Invoice";
				masks.Controls.Find("txtShort", true).Single().Text = "Invoice 4711";
				masks.Controls.Find("tabPage3", true).Single().Controls.OfType<TextBox>().Single().Text = "4711";
				masks.DialogResult = DialogResult.OK;
			});
		}

		// Document > Commit to the filing
		using (FormMainView main = new FormMainView())
		{
			main.Show();
			main.OpenFile(NewDocument("scan.tif", 2));
			DocumentView view = main.Controls.OfType<FlowLayoutPanel>().Single().Controls.OfType<DocumentView>().Single();
			// Sleep sits in the loop's step and DoEvents in its body, so the UI-thread work of
			// loading runs while the test waits, for up to one minute.
			for (int i = 0; i < 1200 && !view.FileHandling.IsCommitable(); i++, Thread.Sleep(50))
				Application.DoEvents();
			main.CommitDocument(view, AppStartup.Config.Filings[0], null);
			// The index file is the sign that the filing has been written.
			for (int i = 0; i < 1200 && Directory.GetFiles(Path.Combine(archive, "Invoices"), "*.index.txt").Length == 0; i++, Thread.Sleep(50))
				Application.DoEvents();
		}

		string index = Directory.GetFiles(Path.Combine(archive, "Invoices"), "*.index.txt").Single();
		Assert.Contains("Number: 4711", File.ReadAllText(index));
		// The filed PDF has the same base name as its index file.
		string pdf = index.Replace(".index.txt", ".pdf");
		GdPicturePDF filed = new GdPicturePDF();
		Assert.Equal(GdPictureStatus.OK, filed.LoadFromFile(pdf, false));
		Assert.Equal(2, filed.GetPageCount());
		Assert.Contains("/DCTDecode", Encoding.ASCII.GetString(File.ReadAllBytes(pdf)));
		filed.Dispose();

		// the archive's mask lost its keyword field: the filing's value has no field to show, and OK keeps none
		File.WriteAllText(Path.Combine(archive, "masks.txt"), "Free entry\nInvoice\n");
		AppStartup.EloBridge = new ELOWrapper();
		using (FormSetupFilings setup = new FormSetupFilings())
		{
			setup.Show();
			// OK is given without touching any field, so the filing keeps mask 1 and, as the mask
			// now has no keyword field, keeps no value.
			Answer(((Button)setup.Controls.Find("buttonSelectMask", true).Single()).PerformClick, SelectInvoices, masks => masks.DialogResult = DialogResult.OK);
		}
		Assert.Equal(1, AppStartup.Config.Filings[0].ELOSetting.mask);
		Assert.Equal(0, AppStartup.Config.Filings[0].ELOSetting.values.Count);
	}

	[Fact]
	public void DocumentIsUploadedToProFile()
	{
		string store = Path.Combine(m_Folder, "profile");
		int port = FilingServicesTests.FreePort();
		string trusted;
		Process server = FilingServicesTests.StartProFileServer(port, store, out trusted);
		try
		{
			ProFileSetting setting = new ProFileSetting { server = "127.0.0.1", port = port, tenant = "office", user = "anna" };
			setting.fields.Add(new ProFileFieldSetting { url = "DOCNO", name = "Document number", value = "4711" });
			FileHandling filing = NewFiling(FileType.PDF, FileSubType.PDFJPEGCompression, Path.Combine(m_Folder, "out", "letter.pdf"));
			filing.ProFileSettings = new List<ProFileSetting> { setting };
			// Started before the commit, which blocks this thread until the filing finishes; the
			// thread polls up to 400 x 50 ms for the dialog.
			Thread answer = AnswerPasswordDialog("secret");

			CommitToFilings(FileHandling.Create(m_Imaging, NewDocument("scan.tif", 2)), filing);

			// Join makes sure the answering thread has ended before the checks and the cleanup.
			answer.Join();
			// The server stores uploads under the tenant and ProFileWrapper.documentMainType, with
			// a name ending in the filing's file name.
			string stored = Directory.GetFiles(Path.Combine(store, "office", ProFileWrapper.documentMainType), "*letter.pdf").Single();
			Assert.StartsWith("%PDF", File.ReadAllText(stored));
			Assert.Contains("\"DOCNO\": \"4711\"", File.ReadAllText(stored + ".fields.json"));
		}
		finally
		{
			server.Kill();
			// Removes the file that StartProFileServer returned in trusted.
			File.Delete(trusted);
		}
	}

	/// <summary>Types the password into the password dialog when it shows, and confirms it.</summary>
	private static Thread AnswerPasswordDialog(string password)
	{
		Thread answer = new Thread(() =>
		{
			for (int i = 0; i < 400; i++, Thread.Sleep(50))
			{
				Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(form => form.Text == "Password" && form.Visible);
				if (dialog == null)
					continue;
				dialog.Invoke((Action)(() =>
				{
					dialog.Controls.OfType<TextBox>().Single(box => box.UseSystemPasswordChar).Text = password;
					dialog.DialogResult = DialogResult.OK;
				}));
				return;
			}
		});
		answer.Start();
		return answer;
	}

	/// <summary>Puts a new signing certificate with its private key into the user's store (mono keeps the key apart, under
	/// the hash of the certificate's signed part) and names it in the settings.</summary>
	private X509Certificate2 InstallSigningCertificate(out RSACryptoServiceProvider rsa)
	{
		// made as the program makes its own (under mono an openssl key with a short number would leave the certificate without its key)
		X509Certificate2 certificate = new X509Certificate2(CertificateFactory.CreateSelfSignedCertificate("CN=paperCMD-test", DateTime.Now.AddDays(-1), DateTime.Now.AddDays(30)), "", X509KeyStorageFlags.Exportable);
		X509Store store = new X509Store(StoreName.My, StoreLocation.CurrentUser);
		store.Open(OpenFlags.ReadWrite);
		store.Add(certificate);
		store.Close();
		byte[] raw = certificate.RawData;
		// A DER certificate opens with a 4-byte sequence header, followed by the signed part
		// (tbsCertificate), whose two-byte length sits at bytes 6 and 7; length + 4 bytes from
		// byte 4 cover that part with its header. A length of 0x02A1 takes 677 bytes.
		int length = raw[6] << 8 | raw[7];
		byte[] signedPart = raw.Skip(4).Take(length + 4).ToArray();
		// the key container the factory keeps for mono's store, removed after the test
		rsa = new RSACryptoServiceProvider(new CspParameters { KeyContainerName = string.Concat(SHA256.Create().ComputeHash(signedPart).Select(b => b.ToString("X2"))) });
		// The thumbprint chooses the certificate that signing filings use.
		AppStartup.Config.SignatureCertificateThumbPrint = certificate.Thumbprint;
		return certificate;
	}

	private static SignatureState Verify(FileHandling document)
	{
		List<SignatureState> states = new List<SignatureState>();
		document.SignatureChanged += (sender, e) => states.Add(e.SignatureState);
		document.VerifySignature();
		// Single: exactly one SignatureChanged must follow each VerifySignature.
		return states.Single();
	}

	[Fact]
	public void SignedTiffAndPdfAreVerifiedAndAChangedTiffRejected()
	{
		RSACryptoServiceProvider key;
		X509Certificate2 certificate = InstallSigningCertificate(out key);
		try
		{
			string tiff = Path.Combine(m_Folder, "out", "signed.tif"), pdf = Path.Combine(m_Folder, "out", "signed.pdf");
			CommitToFilings(FileHandling.Create(m_Imaging, NewDocument("scan.pdf", 2)), NewFiling(FileType.Tiff, FileSubType.TiffLZWCompression, tiff, sign: true),
				NewFiling(FileType.PDF, FileSubType.PDFJPEGCompression, pdf, sign: true));

			FileHandling signed = FileHandling.Create(m_Imaging, tiff);
			Assert.Equal(SignatureState.Valid, Verify(signed));
			// A verified document carries the signer's subject in ExtraText.
			Assert.Equal(certificate.Subject, signed.ExtraText);
			Assert.Equal(SignatureState.Valid, Verify(FileHandling.Create(m_Imaging, pdf)));
			// a closed document reads its file again
			signed.Stop(true);
			Assert.Equal(SignatureState.Valid, Verify(signed));

			// the document view's "show it?" and "trust it?": the signer's certificate is shown, then trusted, and showing it again keeps the trust;
			// the trust is taken back
			List<SignatureState> states = new List<SignatureState>();
			signed.SignatureChanged += (sender, e) => states.Add(e.SignatureState);
			signed.DisplayPublicCertificate();
			signed.ValidateCertificate();
			Assert.Equal(SignatureState.Valid, states.Single());
			signed.DisplayPublicCertificate();
			Func<int> trusted = () =>
			{
				X509Store store = new X509Store(StoreName.TrustedPeople, StoreLocation.CurrentUser);
				store.Open(OpenFlags.ReadOnly);
				return store.Certificates.Find(X509FindType.FindByThumbprint, certificate.Thumbprint, false).Count;
			};
			// Trust is counted by thumbprint in the user's TrustedPeople store: one after
			// ValidateCertificate and a second display, none after RemoveCertificate.
			Assert.Equal(1, trusted());
			CertificateHelper.RemoveCertificate(certificate);
			Assert.Equal(0, trusted());

			int image = m_Imaging.TiffCreateMultiPageFromFile(tiff);
			m_Imaging.TiffSelectPage(image, 2);
			// Flipping the second page and saving the file again with the same compression changes
			// the signed image data, so the signature must no longer verify.
			m_Imaging.RotateFlip(image, RotateFlipType.RotateNoneFlipX);
			m_Imaging.TiffSaveMultiPageToFile(image, tiff, TiffCompression.TiffCompressionLZW);
			m_Imaging.ReleaseGdPictureImage(image);
			Assert.Equal(SignatureState.Invalid, Verify(FileHandling.Create(m_Imaging, tiff)));
		}
		finally
		{
			X509Store store = new X509Store(StoreName.My, StoreLocation.CurrentUser);
			store.Open(OpenFlags.ReadWrite);
			store.Remove(certificate);
			store.Close();
			key.PersistKeyInCsp = false;
			key.Clear();
		}
	}

	[Fact]
	public void PagesAreRotatedDeletedAndMovedInTheirFiles()
	{
		string tiff = NewDocument("first.tif", 3), pdf = NewDocument("second.pdf", 1);
		FileHandling source = FileHandling.Create(m_Imaging, tiff), target = FileHandling.Create(m_Imaging, pdf);
		List<int> deleted = new List<int>();
		int loaded = 0;
		source.PageDeleted += (sender, e) => deleted.Add(e.PageNumber);
		// A SignatureChanged from each document is the sign that loading has ended; Interlocked is
		// used because the handlers can run on worker threads.
		source.SignatureChanged += (sender, e) => Interlocked.Increment(ref loaded);
		target.SignatureChanged += (sender, e) => Interlocked.Increment(ref loaded);
		source.Process();
		target.Process();
		WaitUntil(() => loaded == 2);
		TiffCompression compression;

		source.RotatePage(0, 90);
		// Rotating is written to the file at once: page 1 was 300 wide and is now 200, giving 200,
		// 200, 300.
		Assert.Equal(new[] { 200, 200, 300 }, PageWidths(tiff, out compression));
		target.RotatePage(0, 270);

		// DeletePages(2) removes the second page: the widths 200, 200, 300 become 200, 300, and
		// PageDeleted reports 2.
		source.DeletePages(2);
		Assert.Equal(new[] { 2 }, deleted);
		Assert.Equal(new[] { 200, 300 }, PageWidths(tiff, out compression));

		// Moves the source's second page, the 300-wide one, to the end of the one-page PDF,
		// leaving the TIFF with one page 200 wide.
		target.MoveImagesFromFile(source, 2, target.PageCount);
		// read the file once the workers have stored the page: a read while they save it fails their save (a sharing violation; mono empties the file)
		target.CommitCurrentDocSessionSilent(false);
		GdPicturePDF filed = new GdPicturePDF();
		Assert.Equal(GdPictureStatus.OK, filed.LoadFromFile(pdf, false));
		Assert.Equal(2, filed.GetPageCount());
		filed.SelectPage(1);
		Assert.Equal(270, filed.GetPageRotation());
		filed.SelectPage(2);
		// PDF sizes are in points of 1/72 inch: 216 points at 100 dpi gives 300 pixels, so the
		// moved page is 300 x 200.
		Assert.Equal(new[] { 300, 200 }, new[] { filed.GetPageWidth(), filed.GetPageHeight() }.Select(points => (int)Math.Round(points * 100 / 72)));
		filed.Dispose();
		Assert.Equal(new[] { 200 }, PageWidths(tiff, out compression));

		// the PDF's Flate streams (its page contents among them) are zlib data: they inflate and end with their checksum
		PdfDictionary[] streams = PdfReader.Open(pdf, PdfDocumentOpenMode.ReadOnly).Internals.GetAllObjects().OfType<PdfDictionary>()
			.Where(item => item.Stream != null && item.Elements.GetName("/Filter") == "/FlateDecode").ToArray();
		Assert.NotEmpty(streams);
		foreach (PdfDictionary item in streams)
		{
			byte[] data = item.Stream.Value;
			MemoryStream inflated = new MemoryStream();
			// The first 2 bytes are the zlib header and are skipped; DeflateStream stops at the
			// final block and leaves the 4-byte trailer.
			using (DeflateStream deflate = new DeflateStream(new MemoryStream(data, 2, data.Length - 2), CompressionMode.Decompress))
				deflate.CopyTo(inflated);
			// Adler-32 as zlib defines it: two sums modulo 65521 over the inflated bytes, compared
			// with the trailer read big-endian.
			uint a = 1, b = 0;
			foreach (byte x in inflated.ToArray())
			{
				a = (a + x) % 65521;
				b = (b + a) % 65521;
			}
			Assert.Equal(b << 16 | a, (uint)(data[data.Length - 4] << 24 | data[data.Length - 3] << 16 | data[data.Length - 2] << 8 | data[data.Length - 1]));
		}
	}

	[Fact]
	public void UnsupportedTypesAndTemporaryPathsAreRefused()
	{
		// EMAIL is refused as a document type, and an empty or 200-character temporary path is
		// refused as well.
		Assert.Throws<ArgumentException>(() => FileHandling.Create(m_Imaging, Path.Combine(m_Folder, "mail.eml"), FileType.EMAIL));
		Assert.Throws<ArgumentException>(() => FileHandling.TempFilePath = "");
		Assert.Throws<ArgumentException>(() => FileHandling.TempFilePath = new string('x', 200));
	}

	[Fact]
	public void FilingToAMissingEloFolderLeavesTheArchiveAlone()
	{
		string archive = Path.Combine(m_Folder, "archive");
		Environment.SetEnvironmentVariable("PAPERCMD_ELO_ARCHIVE", archive);
		AppStartup.EloBridge = new ELOWrapper();
		// A null title gives the filing no output file, so the archive setting is its only target.
		FileHandling filing = NewFiling(FileType.PDF, FileSubType.PDFJPEGCompression, null);
		// The archive has no folder 999, so this filing has nowhere to go.
		filing.EloSettings = new List<ELOSetting> { new ELOSetting { folder = 999, mask = 0, shortDesc = "Letter", additionalText = "", values = new List<string>(), xDate = "" } };

		CommitToFilings(FileHandling.Create(m_Imaging, NewDocument("scan.tif", 1)), filing);

		// Files ending in .txt are left out of the check; the archive folder must exist by this
		// point, or GetFiles throws.
		Assert.Empty(Directory.GetFiles(archive, "*", SearchOption.AllDirectories).Where(file => !file.EndsWith(".txt")));
	}
}

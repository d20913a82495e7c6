// Stand-in for GdPicture14's OCR and signature members of GdPicturePDF: OCR through Debian's tesseract
// (text per page, and an invisible text layer laid over each page), signatures read from the AcroForm and made by PDFsharp.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security.Cryptography.Pkcs;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Threading.Tasks;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using PdfSharp.Pdf.Advanced;
using PdfSharp.Pdf.Signatures;

namespace GdPicture14
{
	public partial class GdPicturePDF
	{
		/// <summary>Starts the OCR of the pages in PageRange ("*" or "1-3,5") and returns; OcrPagesProgress follows each page and
		/// OcrPagesDone the end. Language is tesseract's ("deu+eng"); DictionaryPath a tessdata folder, used when it holds the language.</summary>
		public GdPictureStatus OcrPages(string PageRange, int ThreadCount, string Language, string DictionaryPath, string CharWhitelist, float Resolution)
		{
			Dictionary<int, Bitmap> pages = new Dictionary<int, Bitmap>();
			int selected = m_Page;
			GdPictureStatus status = Do(() =>
			{
				foreach (int page in Pages(PageRange))
				{
					m_Page = page;
					// Each page is rasterised from its largest image alone, as Render does, so the
					// OCR never sees text or vector drawing on the page, unlike GdPicture, which
					// renders the page's whole content.
					pages[page] = Render(Resolution, PixelFormat.Undefined, 0);
				}
			});
			m_Page = selected;
			if (status != GdPictureStatus.OK)
				return status;
			string folder = Path.Combine(Path.GetTempPath(), "paperCMD-ocr-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			foreach (KeyValuePair<int, Bitmap> page in pages)
			{
				page.Value.Save(Path.Combine(folder, page.Key + ".png"), ImageFormat.Png);
				page.Value.Dispose();
			}
			string language = string.IsNullOrEmpty(Language) ? "eng" : Language;
			string arguments = " -l " + language + " --dpi " + (int)(Resolution > 0 ? Resolution : 300);
			if (!string.IsNullOrEmpty(DictionaryPath) && File.Exists(Path.Combine(DictionaryPath, language.Split('+')[0] + ".traineddata")))
				arguments += " --tessdata-dir \"" + DictionaryPath + "\"";
			if (!string.IsNullOrEmpty(CharWhitelist))
				arguments += " -c tessedit_char_whitelist=\"" + CharWhitelist + "\"";
			arguments += " -c textonly_pdf=1 txt pdf";
			new Thread(() => Ocr(pages.Keys.ToList(), folder, arguments, Math.Max(1, ThreadCount))) { IsBackground = true }.Start();
			return status;
		}

		private void Ocr(List<int> pages, string folder, string arguments, int threads)
		{
			GdPictureStatus result = GdPictureStatus.OK;
			int processed = 0;
			bool cancel = false;
			Parallel.ForEach(pages, new ParallelOptions { MaxDegreeOfParallelism = threads }, (page, loop) =>
			{
				string image = Path.Combine(folder, page + ".png"), output = Path.Combine(folder, page.ToString());
				GdPictureStatus status = Tesseract("\"" + image + "\" \"" + output + "\"" + arguments) && File.Exists(output + ".txt") ? GdPictureStatus.OK : GdPictureStatus.GenericError;
				lock (m_PageTexts)
				{
					if (status != GdPictureStatus.OK)
						result = status;
					OcrPagesProgress?.Invoke(status, page, ++processed, pages.Count, ref cancel);
					if (cancel)
						loop.Stop();
				}
			});
			foreach (int page in pages)
			{
				string output = Path.Combine(folder, page.ToString());
				if (!File.Exists(output + ".txt"))
					continue;
				m_PageTexts[page] = File.ReadAllText(output + ".txt");
				if (File.Exists(output + ".pdf") && m_Document != null && page <= m_Document.PageCount)
				{
					PdfPage target = m_Document.Pages[page - 1];
					XPdfForm layer = XPdfForm.FromStream(new MemoryStream(File.ReadAllBytes(output + ".pdf")));
					using (XGraphics graphics = XGraphics.FromPdfPage(target, XGraphicsPdfPageOptions.Append))
						graphics.DrawImage(layer, 0, 0, target.Width.Point, target.Height.Point);
				}
			}
			try
			{
				Directory.Delete(folder, true);
			}
			catch (IOException)
			{
			}
			OcrPagesDone?.Invoke(result);
		}

		private static bool Tesseract(string arguments)
		{
			try
			{
				ProcessStartInfo start = new ProcessStartInfo("tesseract", arguments) { UseShellExecute = false, RedirectStandardError = true, RedirectStandardOutput = true, CreateNoWindow = true };
				using (Process process = Process.Start(start))
				{
					process.StandardOutput.ReadToEnd();
					process.StandardError.ReadToEnd();
					process.WaitForExit();
					return process.ExitCode == 0;
				}
			}
			catch (System.ComponentModel.Win32Exception)
			{
				return false;
			}
		}

		private IEnumerable<int> Pages(string range)
		{
			if (string.IsNullOrWhiteSpace(range) || range.Trim() == "*")
				return Enumerable.Range(1, m_Document.PageCount);
			List<int> pages = new List<int>();
			foreach (string part in range.Split(','))
			{
				string[] bounds = part.Split('-');
				int first = int.Parse(bounds[0].Trim(), CultureInfo.InvariantCulture), last = bounds.Length > 1 ? int.Parse(bounds[1].Trim(), CultureInfo.InvariantCulture) : first;
				for (int page = first; page <= last; page++)
					if (page >= 1 && page <= m_Document.PageCount)
						pages.Add(page);
			}
			return pages;
		}

		/// <summary>The text OcrPages recognised on the selected page.</summary>
		public string GetPageText()
		{
			string text;
			m_Stat = m_Document != null ? GdPictureStatus.OK : GdPictureStatus.InvalidParameter;
			// Only text that OcrPages recognised for this page while the document stayed open is
			// returned, and an empty string otherwise, unlike GdPicture, which reads the text from
			// the page's own content.
			return m_PageTexts.TryGetValue(m_Page, out text) ? text : "";
		}

		#region Signatures

		/// <summary>Signs the document with the certificate's private key (a PKCS#7 signature over the whole file, no visible mark),
		/// writes it to the file and goes on with the signed document.</summary>
		public GdPictureStatus SignToFile(string FilePath, X509Certificate2 Certificate, string AppName)
		{
			return Do(() =>
			{
				DigitalSignatureHandler.ForDocument(m_Document, new PdfSharpDefaultSigner(Certificate, PdfMessageDigestType.SHA256), new DigitalSignatureOptions { AppName = AppName });
				AddChecksums();
				MemoryStream stream = new MemoryStream();
				m_Document.Save(stream, false);
				File.WriteAllBytes(FilePath, stream.ToArray());
				Open(stream.ToArray());
			});
		}

		/// <summary>The signed signature fields of the AcroForm (with their kids).</summary>
		private List<PdfDictionary> Signatures()
		{
			List<PdfDictionary> signatures = new List<PdfDictionary>();
			PdfDictionary form = m_Document.Internals.Catalog.Elements.GetDictionary("/AcroForm");
			Stack<PdfArray> fields = new Stack<PdfArray>();
			if (form != null && form.Elements.GetArray("/Fields") != null)
				fields.Push(form.Elements.GetArray("/Fields"));
			while (fields.Count > 0)
				foreach (PdfItem item in fields.Pop().Elements)
				{
					PdfDictionary field = (item as PdfReference)?.Value as PdfDictionary ?? item as PdfDictionary;
					if (field == null)
						continue;
					if (field.Elements.GetArray("/Kids") != null)
						fields.Push(field.Elements.GetArray("/Kids"));
					if (field.Elements.GetName("/FT") == "/Sig" && field.Elements.GetDictionary("/V") != null)
						signatures.Add(field);
				}
			return signatures;
		}

		public int GetSignatureCount()
		{
			return Query(() => Signatures().Count);
		}

		/// <summary>Removes the value of a signature field (0-based), so the document is no longer signed by it.</summary>
		public GdPictureStatus RemoveSignature(int SignatureIdx)
		{
			return Do(() => Signatures()[SignatureIdx].Elements.Remove("/V"));
		}

		/// <summary>Describes a signature (0-based): its texts, place, whether it matches the signed bytes of the file as loaded
		/// (SignatureValid) and whether its certificate chain is trusted (CertificateValid), the certificate and the signing time.</summary>
		public GdPictureStatus GetSignatureInfo(int SignatureIdx, ref string SignerName, ref string Reason, ref string Location, ref string ContactInfo, ref string FieldName,
			ref float Left, ref float Top, ref float Width, ref float Height, ref int Page, ref bool SignatureValid, ref bool CertificateValid,
			ref string CertificateIssuer, ref string CertificateSerialNumber, ref DateTime CertificateValidFrom, ref DateTime CertificateValidTo,
			ref string CertificateSubject, ref int CertificateVersion, ref DateTime SigningTime, ref PdfSignatureCertificationLevel CertificationLevel)
		{
			PdfDictionary field = Query(() => Signatures()[SignatureIdx]);
			if (field == null)
				return m_Stat;
			PdfDictionary value = field.Elements.GetDictionary("/V");
			SignerName = value.Elements.GetString("/Name");
			Reason = value.Elements.GetString("/Reason");
			Location = value.Elements.GetString("/Location");
			ContactInfo = value.Elements.GetString("/ContactInfo");
			FieldName = field.Elements.GetString("/T");
			PdfRectangle rectangle = field.Elements.GetRectangle("/Rect");
			Left = (float)rectangle.X1;
			Top = (float)rectangle.Y2;
			Width = (float)rectangle.Width;
			Height = (float)rectangle.Height;
			Page = Query(() => Enumerable.Range(0, m_Document.PageCount).Where(page => m_Document.Pages[page].Elements.GetArray("/Annots")?.Elements.Any(item => ((item as PdfReference)?.Value ?? item) == field) == true).DefaultIfEmpty(-1).First() + 1);
			DateTime signed;
			string date = value.Elements.GetString("/M");
			if (date.StartsWith("D:") && DateTime.TryParseExact(date.Substring(2, Math.Min(14, date.Length - 2)), "yyyyMMddHHmmss", CultureInfo.InvariantCulture, DateTimeStyles.AssumeLocal, out signed))
				SigningTime = signed;
			PdfArray reference = value.Elements.GetArray("/Reference");
			PdfDictionary transform = reference != null && reference.Elements.Count > 0 ? (((reference.Elements[0] as PdfReference)?.Value ?? reference.Elements[0]) as PdfDictionary)?.Elements.GetDictionary("/TransformParams") : null;
			CertificationLevel = transform != null ? (PdfSignatureCertificationLevel)transform.Elements.GetInteger("/P") : PdfSignatureCertificationLevel.NotCertified;
			SignatureValid = false;
			CertificateValid = false;
			try
			{
				PdfArray range = value.Elements.GetArray("/ByteRange");
				MemoryStream signedBytes = new MemoryStream();
				for (int i = 0; i + 1 < range.Elements.Count; i += 2)
					signedBytes.Write(m_Data, range.Elements.GetInteger(i), range.Elements.GetInteger(i + 1));
				byte[] contents = value.Elements.GetString("/Contents").Select(c => (byte)c).ToArray();
				int length = contents[1] < 0x80 ? contents[1] + 2 : 2 + (contents[1] & 0x7F) + contents.Skip(2).Take(contents[1] & 0x7F).Aggregate(0, (sum, b) => (sum << 8) | b);
				SignedCms cms = new SignedCms(new ContentInfo(signedBytes.ToArray()), true);
				cms.Decode(contents.Take(length).ToArray());
				X509Certificate2 certificate = cms.SignerInfos[0].Certificate;
				CertificateIssuer = certificate.Issuer;
				CertificateSerialNumber = certificate.SerialNumber;
				CertificateValidFrom = certificate.NotBefore;
				CertificateValidTo = certificate.NotAfter;
				CertificateSubject = certificate.Subject;
				CertificateVersion = certificate.Version;
				if (string.IsNullOrEmpty(SignerName))
					SignerName = certificate.GetNameInfo(X509NameType.SimpleName, false);
				CertificateValid = certificate.Verify();
				cms.CheckSignature(true);
				SignatureValid = true;
			}
			catch (Exception)
			{
			}
			return m_Stat = GdPictureStatus.OK;
		}

		#endregion
	}
}

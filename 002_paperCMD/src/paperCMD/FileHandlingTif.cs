/*
 * Keeps a scanned document as a multi-page TIFF that GdPicture holds as one image id,
 * m_MultiPageImageID. FinishPendingWork loads that id from disk when it is needed, and
 * CloseDocument, Commit, FlushBuffers and DeferredLoaderFunction release it. Pages are added,
 * deleted and rotated by selecting them with TiffSelectPage, then saved back with the compression
 * derived from the sub type. FlushBuffers signs the file: it writes two timestamp IPTC tags,
 * hashes them together with every page's pixel rows using SHA-1, and stores the RSA signature and
 * the certificate as two more tags. VerifySignature recomputes that same hash to check the
 * signature, and a parent document can pass cloned pages to its child documents and commit them.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;
using de.solleNix.paperCMD;

namespace paperCMD {
	/// <summary>
	/// Most methods treat m_Opened as meaning that m_MultiPageImageID holds the loaded file. When
	/// it is false they call FinishPendingWork to reopen the file, and they give up if it is still
	/// false.
	/// </summary>
	public class FileHandlingTif : FileHandling {

		#region Constructors
		/// <summary>
		/// The file type is always Tiff; the other arguments go to the base class unchanged.
		/// </summary>
		public FileHandlingTif(GdPicture14.GdPictureImaging GdPI, string FullFileName, FileSubType SubType = FileSubType.None, int Resolution = 300, int BitsPerPixel = 24, Boolean needsSignature = false, Boolean needsFulltextOCR = false, String filingName = "", int threshold = 170)
			: base(GdPI, FullFileName, FileType.Tiff, SubType, Resolution, BitsPerPixel, needsSignature, needsFulltextOCR, filingName, threshold) {
			
		}
		#endregion

		/// <summary>
		/// The exit events are set before anything is released, so storage and thumbnail threads
		/// waiting on them can stop. The image is released only while m_Opened is true, so calling
		/// this again does nothing for this document. Children are closed with their own children,
		/// and the result is always 0.
		/// </summary>
		internal override int CloseDocument(bool includeChildren = true) {
			StorageSyncEvents.ExitThreadEvent.Set();
			m_ThumbnailSyncEvents.ExitThreadEvent.Set();

			if (m_Opened) {
				m_GdPI.TiffCloseMultiPageFile(m_MultiPageImageID);
				m_GdPI.ReleaseGdPictureImage(m_MultiPageImageID);
				m_Opened = false;
			}

			if (includeChildren) {
				foreach (FileHandling child in m_ChildDocuments) {
					child.CloseDocument(true);
				}
			}
			return 0;
		}

		/// <summary>
		/// Returns -1 when the document is not ready; otherwise, including for parent documents, it
		/// returns 0 whether or not sending succeeded.
		/// </summary>
		public override int Commit(string DocFileName, List<ELOSetting> DocELOSettings, List<ProFileSetting> DocProFileSettings) {
			string filingName = null;

			base.Commit(DocFileName, DocELOSettings, DocProFileSettings);
			TotalActionCount();

			if (IsParentDocument()) {
				m_Opened = false;
				return 0;
			}

			// The title and settings are kept for a later call, and -1 tells the caller that
			// nothing was sent.
			if (!CommitReady) {
				DocumentTitle = DocFileName;
				EloSettings = DocELOSettings;
				ProFileSettings = DocProFileSettings;
				return -1;
			}

			int progress = StaticDataAccess.IntAt(10);

			filingName = m_FilingName;
			OnFileHandlingProcessingChanged(new FileHandlingProcessingChangedEventArgs(StringResolver.LookupString(35725), progress, filingName, 0));
			// The image is released before signing because FlushBuffers reopens the file from disk
			// through FinishPendingWork.
			m_GdPI.TiffCloseMultiPageFile(m_MultiPageImageID);
			m_GdPI.ReleaseGdPictureImage(m_MultiPageImageID);
			m_Opened = false;

			if (m_NeedsSignature) {
				progress += StaticDataAccess.IntAt(53);
				OnFileHandlingProcessingChanged(new FileHandlingProcessingChangedEventArgs(StringResolver.LookupString(35838), progress, filingName, 1));
				FlushBuffers();
				progress = StaticDataAccess.IntAt(71);
				OnFileHandlingProcessingChanged(new FileHandlingProcessingChangedEventArgs(StringResolver.LookupString(35835), progress, filingName, 1));
			}

			// VerifySignature reopens the file read-only when needed and raises the signature
			// event with the resulting state.
			VerifySignature();

			// Released again because VerifySignature may have reopened the file.
			m_GdPI.TiffCloseMultiPageFile(m_MultiPageImageID);
			m_GdPI.ReleaseGdPictureImage(m_MultiPageImageID);
			m_Opened = false;
			progress = StaticDataAccess.IntAt(72);
			OnFileHandlingProcessingChanged(new FileHandlingProcessingChangedEventArgs(StringResolver.LookupString(35810), progress, filingName, 1));

			// Only a non-empty list whose first entry is not null takes this branch. Every setting
			// sends the same m_TempFile, and the last setting processed is the one left in
			// m_ELOSetting.
			if (DocELOSettings != null && DocELOSettings.Count != 0 && DocELOSettings[0] != null) {
				foreach (ELOSetting setting in DocELOSettings) {
					string text = setting.additionalText;

					// The recognised text is appended straight after the setting's additional
					// text, with no separator.
					if (NeedsFulltextOcr) {
						text = text + OcrText;
					}

					int result = AppStartup.EloBridge.DocumentToELO(m_TempFile, setting.folder, setting.type, setting.mask, setting.user, setting.shortDesc, text, setting.values, setting.xDate);
					// A negative result is only traced: the loop carries on and the method still
					// returns 0.
					if (result < 0) {
						Trace.WriteLine(string.Format(paperCMD.Properties.Resources.GetString67(), m_TempFile, result));
					}

					m_ELOSetting = setting;
					m_Extension = Path.GetExtension(m_TempFile);
				}
			} else {
				SendDocument(DocFileName, filingName);
			}

			m_Opened = false;
			return 0;
		}

		/// <summary>Hands every page to the child documents (one a filing), with the text recognised on the pages
		/// where a child asks for it, and commits each child.</summary>
		public override void CommitParentToChildren(object state) {
			// Opens the file read-only. If that fails, the finished event is raised and no child
			// is committed.
			FinishPendingWork(false);

			if (!m_Opened) {
				OnFileHandlingProcessingFinished();
				return;
			}

			// OCR runs once when any child asks for it, and every child then receives the same
			// text.
			NeedsFulltextOcr = m_ChildDocuments.Exists(child => child.NeedsFulltextOcr);

			if (NeedsFulltextOcr) {
				OnFileHandlingProcessingChanged(new FileHandlingProcessingChangedEventArgs(StringResolver.LookupString(33832), StaticDataAccess.IntAt(60), "", 0));
				OcrText = RecognizeText();

				foreach (FileHandling child in m_ChildDocuments) {
					child.OcrText = OcrText;
				}
			}

			// Each child's settings are replaced by a one-entry list holding this document's
			// setting, but only when that setting exists.
			foreach (FileHandling child in m_ChildDocuments) {
				if (m_ELOSetting != null)
					child.EloSettings = new List<ELOSetting> { m_ELOSetting };
				if (m_ProFileSetting != null)
					child.ProFileSettings = new List<ProFileSetting> { m_ProFileSetting };
			}

			// Pages are numbered from 1. A page that cannot be selected is skipped, yet each page
			// that is added keeps position page - 1 from its source.
			for (int page = 1; page <= m_PageCount; page++) {
				GdPicture14.GdPictureStatus status = m_GdPI.TiffSelectPage(m_MultiPageImageID, page);

				if (status != GdPicture14.GdPictureStatus.OK) {
					Trace.WriteLine(paperCMD.Properties.Resources.GetString89() + status.ToString());
					continue;
				}

				// Page 1 comes from m_FirstPageOriginalCopy when one is held; every other page
				// comes from the selected page of the multi-page image.
				int pageImageID = (page == 1 && m_FirstPageOriginalCopy != 0) ? m_FirstPageOriginalCopy : m_MultiPageImageID;

				foreach (FileHandling child in m_ChildDocuments) {
					// Waits while the child's storage queue holds more than
					// StaticDataAccess.IntAt(7) entries. When the handle at index 1 of
					// RemovedAndExitEventArray fires, the waiting stops, but the page is still
					// cloned and added.
					while (child.StorageQueue.Count > StaticDataAccess.IntAt(7)) {
						if (WaitHandle.WaitAny(child.StorageSyncEvents.RemovedAndExitEventArray) == 1) {
							break;
						}
					}

					// Each child receives a separate clone rather than the shared page image. A
					// failed clone, which returns 0, is left out for that child.
					int clonedImageID = m_GdPI.CreateClonedGdPictureImage(pageImageID);

					if (clonedImageID > 0) {
						child.AddImages(new int[] { clonedImageID }, true, page - 1, false, false);
					}
				}
			}

			// The copy of page 1 is released only after every child has received its clone.
			if (m_FirstPageOriginalCopy != 0) {
				m_GdPI.ReleaseGdPictureImage(m_FirstPageOriginalCopy);
			}

			// Only this document is closed here, because the children still have to commit.
			CloseDocument(false);

			CommitChildren();
		}

		/// <summary>The text of all pages, recognised as a PDF document of them is.</summary>
		private string RecognizeText() {
			// Initial capacity of the builder comes from StaticDataAccess.IntAt(74).
			StringBuilder text = new StringBuilder(StaticDataAccess.IntAt(74));

			using (GdPicture14.GdPicturePDF pdf = new GdPicture14.GdPicturePDF()) {
				pdf.NewPDF(GdPicture14.PdfConformance.PDF);

				// OCR runs through GdPicturePDF, so every TIFF page is first copied, uncompressed,
				// into an in-memory PDF.
				for (int page = 1; page <= m_PageCount; page++) {
					m_GdPI.TiffSelectPage(m_MultiPageImageID, page);
					pdf.AppendPageFromGdPictureImage(m_MultiPageImageID, GdPicture14.PdfAdvancedImageCompression.PdfAdvancedImageCompressionNone);
				}

				((EventWaitHandle)m_OCRCompletedEvent[0]).Reset();
				// The completion event was reset just before, so the wait below blocks until a
				// handle in m_OCRCompletedEvent is signalled after this run starts. The handler
				// stays attached only for this run.
				pdf.OcrPagesDone += OnTaskFinished;
				pdf.OcrPages(StringResolver.LookupString(33812), 1, OCRLanguageToStringConverter.ConvertBack(AppStartup.Config.OCRSetting.GetOcrLanguage()), Path.Combine(System.Windows.Forms.Application.StartupPath, StringResolver.LookupString(33810)), "", m_Resolution);
				WaitHandle.WaitAny(m_OCRCompletedEvent);
				pdf.OcrPagesDone -= OnTaskFinished;

				// Page texts are joined with no separator, and a page that cannot be selected adds
				// nothing.
				for (int page = 1; page <= pdf.GetPageCount(); page++) {
					if (pdf.SelectPage(page) == GdPicture14.GdPictureStatus.OK) {
						text.Append(pdf.GetPageText());
					}
				}
			}

			return text.ToString();
		}

		internal override void OpenFile(string fileName) {
			// Only marks the document as opened; no image is loaded here.
			m_Opened = true;
		}

		/// <summary>
		/// Runs on the DeferredLoader thread that Process starts, after a pause of
		/// StaticDataAccess.IntAt(75) milliseconds.
		/// </summary>
		protected override void DeferredLoaderFunction() {
			Thread.Sleep(StaticDataAccess.IntAt(75));

			// A single-page document passes ImageID as it is, without selecting or cloning a page.
			if (m_PageCount == 1) {
				int[] images = { ImageID };
				AddImages(images, false, -1, true, false);

				m_Opened = false;
				VerifySignature();
				return;
			}

			// Each page is cloned and handed to AddImages at position i - 1. For example, page 3
			// of 5 goes in at index 2.
			for (int i = 1; i <= m_PageCount; i++) {
				GdPicture14.GdPictureStatus status = m_GdPI.TiffSelectPage(m_MultiPageImageID, i);

				if (status == GdPicture14.GdPictureStatus.OK) {
					// Same queue limit as for child documents. Here the exit signal closes the
					// image and returns at once, without verifying the signature.
					while (StorageQueue.Count > StaticDataAccess.IntAt(7)) {
						if (WaitHandle.WaitAny(StorageSyncEvents.RemovedAndExitEventArray) == 1) {
							m_GdPI.TiffCloseMultiPageFile(m_MultiPageImageID);
							m_GdPI.ReleaseGdPictureImage(m_MultiPageImageID);
							m_Opened = false;
							return;
						}
					}

					int clonedImageID = m_GdPI.CreateClonedGdPictureImage(m_MultiPageImageID);
					if (clonedImageID == 0) {
						Trace.WriteLine(paperCMD.Properties.Resources.GetString87() + m_GdPI.GetStat().ToString());
					} else
						AddImages(new int[] { clonedImageID }, false, i - 1, true, false);
				} else {
					Trace.WriteLine(paperCMD.Properties.Resources.GetString89() + m_GdPI.GetStat().ToString());
				}
			}

			// The multi-page image is released only after every page has been cloned.
			m_GdPI.TiffCloseMultiPageFile(m_MultiPageImageID);

			if (m_MultiPageImageID != 0) {
				GdPicture14.GdPictureStatus releaseStatus = m_GdPI.ReleaseGdPictureImage(m_MultiPageImageID);
				if (releaseStatus != GdPicture14.GdPictureStatus.OK) {
					Trace.WriteLine(string.Format(paperCMD.Properties.Resources.GetString94(), m_Name, releaseStatus.ToString()));
				} else {
					// After a successful release the id is replaced by its value in ImageIdMap, or
					// by 0 when it is not there. FinishPendingWork registers the id with 0, so the
					// field normally ends up as 0.
					ImageIdMap.TryGetValue(m_MultiPageImageID, out m_MultiPageImageID);
				}
			}

			m_Opened = false;
			VerifySignature();
			// Clears the exit signal once a full load has finished.
			StorageSyncEvents.ExitThreadEvent.Reset();
		}

		/// <summary>
		/// Raises the deleting event, then deletes the temp file and the document file. Any error
		/// from either deletion is ignored, and the page count is set to 0.
		/// </summary>
		internal override void DeleteDocument() {
			OnDocumentDeleting();
			m_GdPI.TiffCloseMultiPageFile(m_MultiPageImageID);

			try {
				if (m_TempFile.Length > 0)
					File.Delete(m_TempFile);
			} catch { }

			try {
				string fileName = Path.Combine(m_Directory, m_Name + m_Extension);
				if (fileName.Length > 0)
					File.Delete(fileName);
			} catch { }

			m_PageCount = 0;
		}

		/// <summary>
		/// Pages are deleted from the last one back to the first, so lower page numbers still point
		/// at the same pages. For example, firstPage 2 with count 3 deletes pages 4, 3 and 2. The
		/// loop stops at the first failure.
		/// </summary>
		internal override int DeletePages(int firstPage, int count = 1) {
			int page = firstPage + count - 1;
			GdPicture14.GdPictureStatus status = GdPicture14.GdPictureStatus.OK;

			if (!m_Opened) {
				FinishPendingWork(true);

				if (!m_Opened)
					return 0;
			}

			if (m_Type == FileType.Tiff) {
				while ((page >= firstPage) && (status == GdPicture14.GdPictureStatus.OK)) {
					status = m_GdPI.TiffSelectPage(m_MultiPageImageID, page);

					if (status == GdPicture14.GdPictureStatus.OK) {
						status = m_GdPI.TiffDeletePage(m_MultiPageImageID, page);

						if (status == GdPicture14.GdPictureStatus.OK) {
							m_PageCount--;

							OnPageDeleted(new PageDeletedEventArgs(page));
						} else {
							Trace.WriteLine(paperCMD.Properties.Resources.GetString65() + status.ToString());
						}
					} else {
						Trace.WriteLine(paperCMD.Properties.Resources.GetString89() + status.ToString());
					}

					page--;
				}

				SaveToTempFile();
			}

			// The original path is built before m_Directory and m_Name are pointed at the temp
			// file.
			String originalPath = Path.Combine(m_Directory, m_Name + m_Extension);

			m_Directory = Path.GetDirectoryName(m_TempFile);
			m_Name = Path.GetFileNameWithoutExtension(m_TempFile);
			File.Delete(originalPath);

			// Null settings make Commit send the document through SendDocument under the original
			// path, provided the document is ready.
			if (m_PageCount > 0)
				Commit(originalPath, null, null);

			return 0;
		}

		/// <summary>
		/// PageNumber starts at 1. The clone of that page is returned, or 0 on failure, and is also
		/// stored in m_BufferImages at index PageNumber - 1. The array is sized from PageCount the
		/// first time it is used.
		/// </summary>
		public override int GetPageImageID(int PageNumber) {
			int imageID = 0;

			if (!m_Opened) {
				FinishPendingWork(true);

				if (!m_Opened)
					return 0;
			}

			GdPicture14.GdPictureStatus status = m_GdPI.TiffSelectPage(m_MultiPageImageID, PageNumber);

			if (status == GdPicture14.GdPictureStatus.OK) {
				imageID = m_GdPI.CreateClonedGdPictureImage(m_MultiPageImageID);

				if (imageID == 0) {
					Trace.WriteLine(paperCMD.Properties.Resources.GetString87() + m_GdPI.GetStat().ToString());
				}
			} else {
				Trace.WriteLine(paperCMD.Properties.Resources.GetString89() + status.ToString());
			}

			if (m_BufferImages == null) {
				m_BufferImages = new BufferedImage[PageCount];
			}

			// The slot is overwritten even when cloning failed, in which case it holds ImageID 0.
			m_BufferImages[PageNumber - 1] = default(BufferedImage);
			m_BufferImages[PageNumber - 1].ImageID = imageID;
			m_BufferImages[PageNumber - 1].Index = PageNumber;

			return imageID;
		}

		/// <summary>
		/// Loads the whole multi-page image into the viewer and then shows the requested page; page
		/// 1 uses the kept original copy when one exists.
		/// </summary>
		public override bool LoadPageViewer(GdPicture14.GdViewer Viewer, int PageNumber) {
			if (!m_Opened) {
				FinishPendingWork(true);

				if (!m_Opened)
					return false;
			}

			int imageID = m_MultiPageImageID;

			if (PageNumber == 1 && m_FirstPageOriginalCopy != 0) {
				imageID = m_FirstPageOriginalCopy;
			}

			GdPicture14.GdPictureStatus status = Viewer.DisplayFromGdPictureImage(imageID);

			if (status != GdPicture14.GdPictureStatus.OK) {
				Trace.WriteLine(string.Format(paperCMD.Properties.Resources.GetString66(), PageNumber) + status.ToString());
				return false;
			}

			Viewer.DisplayPage(PageNumber);
			return true;
		}

		/// <summary>
		/// Announces the document, opens it read-only, and starts the background loader only if the
		/// file could be opened.
		/// </summary>
		public override void Process() {
			OnFileHandlingChanged(new FileHandlingChangedEventArgs(PageCount, Name, Directory));

			FinishPendingWork(false);

			if (m_Opened) {
				DeferredLoader.Start();
			}
		}

		/// <summary>
		/// PageNum starts at 0: it selects page PageNum + 1, while the thumbnail event is given
		/// PageNum. Only 90, 180 and 270 rotate the page; any other value leaves the status OK, so
		/// the thumbnail is still rebuilt and the file saved.
		/// </summary>
		public override int RotatePage(int PageNum, int DegreesClockwise) {
			int thumbnailID = 0;

			if (!m_Opened) {
				FinishPendingWork(true);

				if (!m_Opened)
					return 0;
			}

			GdPicture14.GdPictureStatus status = m_GdPI.TiffSelectPage(m_MultiPageImageID, PageNum + 1);

			if (status != GdPicture14.GdPictureStatus.OK) {
				Trace.WriteLine(paperCMD.Properties.Resources.GetString88() + status.ToString());
			} else {
				if (DegreesClockwise == 90) {
					status = m_GdPI.Rotate(m_MultiPageImageID, RotateFlipType.Rotate90FlipNone);
				}
				if (DegreesClockwise == 180) {
					status = m_GdPI.Rotate(m_MultiPageImageID, RotateFlipType.Rotate180FlipNone);
				}
				if (DegreesClockwise == 270) {
					status = m_GdPI.Rotate(m_MultiPageImageID, RotateFlipType.Rotate270FlipNone);
				}

				if (status != GdPicture14.GdPictureStatus.OK) {
					Trace.WriteLine(paperCMD.Properties.Resources.GetString65() + status.ToString());
				} else {
					// The thumbnail size comes from StaticDataAccess.IntAt(35) and IntAt(24), with
					// the two values swapped when the page is wider than it is tall.
					if (m_GdPI.GetWidth(m_MultiPageImageID) <= m_GdPI.GetHeight(m_MultiPageImageID)) {
						thumbnailID = m_GdPI.CreateThumbnail(m_MultiPageImageID, StaticDataAccess.IntAt(35), StaticDataAccess.IntAt(24));
					} else {
						thumbnailID = m_GdPI.CreateThumbnail(m_MultiPageImageID, StaticDataAccess.IntAt(24), StaticDataAccess.IntAt(35));
					}

					// Thumbnails are registered in ImageIdMap with 1, while FinishPendingWork
					// registers the multi-page image with 0.
					ImageIdMap[thumbnailID] = 1;

					if (thumbnailID == 0) {
						Trace.WriteLine(paperCMD.Properties.Resources.GetString92() + m_GdPI.GetStat().ToString());
					}

					OnThumbnailChanged(new RefreshThumbnailEventArgs(thumbnailID, PageNum, false));
				}
			}

			// Writes to the document file only when the image is open.
			SaveChanges();
			return 0;
		}

		/// <summary>
		/// Returns without signing when no certificate is found or no image is held. Otherwise the
		/// image is reopened for writing, stamped with timestamp tags, hashed and signed, and then
		/// saved and released.
		/// </summary>
		internal override void FlushBuffers() {
			m_Cert = CertificateHelper.LoadSigningCertificate();

			if (m_Cert == null)
				return;

			if (m_MultiPageImageID == 0)
				return;

			if (m_Opened) {
				m_GdPI.TiffCloseMultiPageFile(m_MultiPageImageID);
				m_GdPI.ReleaseGdPictureImage(m_MultiPageImageID);
				m_Opened = false;
			}

			FinishPendingWork(true);

			// Without a temp file, the current image is first written to the document file and
			// then loaded again, so the signing below works on the saved file.
			if (m_TempFile == null) {
				if (m_PageCount > 1) {
					m_GdPI.TiffSaveMultiPageToFile(m_MultiPageImageID, Path.Combine(m_Directory, m_Name) + m_Extension, GetTiffCompression());
				} else {
					m_GdPI.SaveAsTIFF(m_MultiPageImageID, Path.Combine(m_Directory, m_Name) + m_Extension, GetTiffCompression());
				}

				m_GdPI.TiffCloseMultiPageFile(m_MultiPageImageID);
				m_GdPI.ReleaseGdPictureImage(m_MultiPageImageID);
				FinishPendingWork(true);
			}

			DateTime now = DateTime.Now;
			// Both timestamp tags are written before hashing, because ComputeImageHash reads them
			// back. Their text is therefore part of what is signed and what VerifySignature
			// checks.
			m_GdPI.IPTCAddTag(m_MultiPageImageID, (GdPicture14.IPTCTags)StaticDataAccess.IntAt(68), now.ToString(StringResolver.LookupString(35816)));

			now = DateTime.Now;
			m_GdPI.IPTCAddTag(m_MultiPageImageID, (GdPicture14.IPTCTags)StaticDataAccess.IntAt(69), now.ToString(StringResolver.LookupString(35782)));

			byte[] hash = ComputeImageHash(m_MultiPageImageID);
			// ComputeImageHash can leave the last page selected, so page 1 is selected again
			// before the signature tags are written and the file saved.
			m_GdPI.TiffSelectPage(m_MultiPageImageID, 1);

			RSACryptoServiceProvider rsa = (RSACryptoServiceProvider)m_Cert.PrivateKey;
			string oid = CryptoConfig.MapNameToOID(StringResolver.LookupString(35788));
			// The hash is the SHA-1 value from ComputeImageHash. The signature and certificate
			// tags are added after it and are not part of what it covers.
			byte[] signature = rsa.SignHash(hash, oid);

			// ISO-8859-1 keeps every byte of the binary values; Encoding.Default is UTF-8 under mono.
			string signatureText = Encoding.GetEncoding(28591).GetString(signature);
			m_GdPI.IPTCAddTag(m_MultiPageImageID, (GdPicture14.IPTCTags)StaticDataAccess.IntAt(77), signatureText);

			// X509ContentType.Cert exports only the public certificate, without the private key.
			byte[] certData = m_Cert.Export(X509ContentType.Cert);
			string certText = Encoding.GetEncoding(28591).GetString(certData);
			m_GdPI.IPTCAddTag(m_MultiPageImageID, (GdPicture14.IPTCTags)StaticDataAccess.IntAt(78), certText);

			m_GdPI.TiffSaveMultiPageToFile(m_MultiPageImageID, Path.Combine(m_Directory, m_Name) + m_Extension, GetTiffCompression());
			m_GdPI.ReleaseGdPictureImage(m_MultiPageImageID);
			m_Opened = false;
		}

		#region Private functions

		/// <summary>
		/// Feeds the bytes of the two timestamp tags into one SHA-1 run, skipping any tag that is
		/// absent, and then every scan line of every page in order. The last row of the last page
		/// goes through TransformFinalBlock, so sha.Hash is only ready once all data has been fed.
		/// </summary>
		private byte[] ComputeImageHash(int imageID) {
			byte[] hash;

			using (SHA1Managed sha = new SHA1Managed()) {
				byte[] tagData = ReadIptcData(imageID, (GdPicture14.IPTCTags)StaticDataAccess.IntAt(68));
				if (tagData != null) {
					byte[] output = new byte[tagData.Length];
					sha.TransformBlock(tagData, 0, tagData.Length, output, 0);
				}

				tagData = ReadIptcData(imageID, (GdPicture14.IPTCTags)StaticDataAccess.IntAt(69));
				if (tagData != null) {
					byte[] output = new byte[tagData.Length];
					sha.TransformBlock(tagData, 0, tagData.Length, output, 0);
				}

				// Single-page images are not reselected; pages run from 1 to m_PageCount.
				for (int page = 1; page < m_PageCount + 1; page++) {
					if (m_PageCount > 1) {
						m_GdPI.TiffSelectPage(imageID, page);
					}

					IntPtr[] rows = m_GdPI.GetScanLines(imageID);
					int stride = m_GdPI.GetStride(imageID);

					// A negative stride is made positive so it can be used as the number of bytes
					// copied from each row.
					if (stride < 0) {
						stride *= -1;
					}

					byte[] row = new byte[stride];
					byte[] output = new byte[stride];

					for (int index = 0; index < rows.Length; index++) {
						Marshal.Copy(rows[index], row, 0, stride);

						// For example, with 2 pages of 100 rows each, 199 rows use TransformBlock
						// and the 200th uses TransformFinalBlock.
						if (index == rows.Length - 1 && page == m_PageCount) {
							sha.TransformFinalBlock(row, 0, stride);
						} else {
							sha.TransformBlock(row, 0, stride, output, 0);
						}
					}
				}

				hash = sha.Hash;
			}

			return hash;
		}

		/// <summary>
		/// IPTC entries are indexed from 1 to IPTCCount. The value of the first entry with the
		/// given tag is returned, and null means the tag is absent.
		/// </summary>
		private byte[] ReadIptcData(int imageID, GdPicture14.IPTCTags tag) {
			byte[] data = null;
			int count = m_GdPI.IPTCCount(imageID);

			for (int index = 1; index < count + 1; index++) {
				if (m_GdPI.IPTCGetID(imageID, index) == tag) {
					data = new byte[m_GdPI.IPTCGetLength(imageID, index)];
					m_GdPI.IPTCGetValue(imageID, index, ref data);
					return data;
				}
			}

			return null;
		}

		/// <summary>
		/// Same search as ReadIptcData, but it returns the value as text, or "" when the tag is
		/// absent.
		/// </summary>
		private string ReadIptcString(int imageID, GdPicture14.IPTCTags tag) {
			int count = m_GdPI.IPTCCount(imageID);

			for (int index = 1; index < count + 1; index++) {
				if (m_GdPI.IPTCGetID(imageID, index) == tag) {
					return m_GdPI.IPTCGetValueString(imageID, index);
				}
			}

			return "";
		}

		#endregion Private functions

		/// <summary>
		/// Reopens the file for writing when needed. A resolution equal to
		/// StaticDataAccess.FloatAt(0) is replaced by the horizontal resolution of the incoming
		/// image.
		/// </summary>
		internal override void AddImage(int imageID, int position = -1, bool insert = false) {
			GdPicture14.GdPictureStatus status = GdPicture14.GdPictureStatus.OK;

			if (!m_Opened) {
				FinishPendingWork(true);
			}

			if (m_Resolution == StaticDataAccess.FloatAt(0)) {
				m_Resolution = m_GdPI.GetHorizontalResolution(imageID);
			}

			GdPicture14.TiffCompression compression = GetTiffCompression();

			// 1-bit images always use CCITT4, whatever the sub type says.
			if (m_GdPI.GetBitDepth(imageID) == 1) {
				compression = GdPicture14.TiffCompression.CompressionCCITT4;
			}

			// The first image becomes the document's image itself rather than a copy, and is saved
			// straight to the document file.
			if (m_MultiPageImageID == 0) {
				m_MultiPageImageID = imageID;

				status = m_GdPI.SaveAsTIFF(m_MultiPageImageID, Path.Combine(m_Directory, m_Name) + m_Extension, compression);
				m_Opened = true;

				if (status != GdPicture14.GdPictureStatus.OK) {
					Trace.WriteLine(string.Format(paperCMD.Properties.Resources.GetString95(), Path.Combine(m_Directory, m_Name + m_Extension), status.ToString()));
				}
				return;
			}

			// position starts at 0. A value of -1 or less, or one past the last page, appends the
			// image. Otherwise it is inserted at page position + 1, or, when insert is false,
			// replaces that page. For example, position 2 replaces page 3.
			if (position <= -1 || position + 1 > m_GdPI.TiffGetPageCount(m_MultiPageImageID)) {
				status = m_GdPI.TiffAppendPageFromGdPictureImage(m_MultiPageImageID, imageID, compression);

				if (status != GdPicture14.GdPictureStatus.OK) {
					Trace.WriteLine(string.Format(paperCMD.Properties.Resources.GetString95(), Path.Combine(m_Directory, m_Name + m_Extension), status.ToString()));
				}
			} else if (insert) {
				status = m_GdPI.TiffInsertPageFromGdPictureImage(m_MultiPageImageID, position + 1, imageID);

				if (status != GdPicture14.GdPictureStatus.OK) {
					Trace.WriteLine(string.Format(paperCMD.Properties.Resources.GetString95(), Path.Combine(m_Directory, m_Name + m_Extension), status.ToString()));
				}
			} else {
				m_GdPI.TiffDeletePage(m_MultiPageImageID, position + 1);
				m_GdPI.TiffInsertPageFromGdPictureImage(m_MultiPageImageID, position + 1, imageID);
			}
		}

		/// <summary>
		/// When the document file is missing, only the type is guessed and nothing is opened.
		/// </summary>
		internal override void FinishPendingWork(bool openForWrite = false) {
			string fileName = Path.Combine(m_Directory, m_Name) + m_Extension;

			if (!File.Exists(fileName)) {
				m_Type = GuessFileType();
				return;
			}

			m_Type = FileType.Tiff;

			// The same openForWrite flag sets the write mode and opens the file. A failure to open
			// is traced only for read-only opens.
			m_GdPI.TiffOpenMultiPageForWrite(openForWrite);
			m_MultiPageImageID = m_GdPI.TiffCreateMultiPageFromFile(Path.Combine(m_Directory, m_Name) + m_Extension, openForWrite);
			ImageIdMap[m_MultiPageImageID] = 0;

			if (m_MultiPageImageID == 0) {
				if (!openForWrite) {
					Trace.WriteLine(paperCMD.Properties.Resources.GetString93() + m_GdPI.GetStat().ToString());
				}
			} else {
				// The four compression checks run in order, so the last one that matches decides
				// m_SubType.
				if (StaticDataAccess.IntAt(3) == (int)m_GdPI.GetTiffCompression(m_MultiPageImageID)) {
					m_SubType = (FileSubType)StaticDataAccess.IntAt(3);
				}
				if (StaticDataAccess.IntAt(5) == (int)m_GdPI.GetTiffCompression(m_MultiPageImageID)) {
					m_SubType = (FileSubType)StaticDataAccess.IntAt(2);
				}
				if (StaticDataAccess.IntAt(10) == (int)m_GdPI.GetTiffCompression(m_MultiPageImageID)) {
					m_SubType = (FileSubType)StaticDataAccess.IntAt(7);
				}
				if (StaticDataAccess.IntAt(1) == (int)m_GdPI.GetTiffCompression(m_MultiPageImageID)) {
					m_SubType = (FileSubType)StaticDataAccess.IntAt(10);
				}

				m_PageCount = m_GdPI.TiffGetPageCount(m_MultiPageImageID);

				// A file that is not multi-page and reports 0 pages is counted as one page.
				if (m_PageCount == 0) {
					if (!m_GdPI.TiffIsMultiPage(m_MultiPageImageID)) {
						m_PageCount = 1;
					}
				}

				if (m_PageCount > 1) {
					if (m_SubType == (FileSubType)StaticDataAccess.IntAt(2) || m_SubType == (FileSubType)StaticDataAccess.IntAt(3)) {
						m_SubType = (FileSubType)StaticDataAccess.IntAt(1);
					}
				}

				m_Resolution = m_GdPI.GetHorizontalResolution(m_MultiPageImageID);
				m_BitsPerPixel = m_GdPI.GetBitDepth(m_MultiPageImageID);
				m_Opened = true;
			}

			m_Type = GuessFileType();
		}

		/// <summary>The first page of a TIFF file as an image of its own (0 when the file cannot be read).</summary>
		internal static int LoadFirstImage(GdPicture14.GdPictureImaging gdPI, string fileName) {
			// The multi-page image is released after cloning page 1, leaving only the clone for
			// the caller to release.
			int multiPageImageID = gdPI.TiffCreateMultiPageFromFile(fileName);

			if (multiPageImageID == 0)
				return 0;

			gdPI.TiffSelectPage(multiPageImageID, 1);
			int imageID = gdPI.CreateClonedGdPictureImage(multiPageImageID);
			gdPI.ReleaseGdPictureImage(multiPageImageID);
			return imageID;
		}

		/// <summary>The TIFF compression of the document's sub type.</summary>
		private GdPicture14.TiffCompression GetTiffCompression() {
			// Any other sub type, including None, uses automatic compression.
			switch (m_SubType) {
				case FileSubType.TiffJPEGCompression:
					return GdPicture14.TiffCompression.TiffCompressionJPEG;
				case FileSubType.TiffLZWCompression:
					return GdPicture14.TiffCompression.TiffCompressionLZW;
				case FileSubType.TiffCCITT4Compression:
					return GdPicture14.TiffCompression.CompressionCCITT4;
				case FileSubType.TiffUncompressed:
					return GdPicture14.TiffCompression.TiffCompressionNONE;
				default:
					return GdPicture14.TiffCompression.TiffCompressionAUTO;
			}
		}

		/// <summary>
		/// Each call creates a new temp file name and points m_TempFile at it; the previous temp
		/// file is not deleted here.
		/// </summary>
		protected override void SaveToTempFile() {
			m_TempFile = GetTempFileName(m_Extension);
			m_GdPI.TiffSaveMultiPageToFile(m_MultiPageImageID, m_TempFile, GetTiffCompression());
		}

		/// <summary>
		/// Does nothing while the document is not open, and a failed save is only traced.
		/// </summary>
		internal override void SaveChanges() {
			if (!m_Opened)
				return;

			GdPicture14.GdPictureStatus status = m_GdPI.TiffSaveMultiPageToFile(m_MultiPageImageID, Path.Combine(m_Directory, m_Name) + m_Extension, GetTiffCompression());

			if (status != GdPicture14.GdPictureStatus.OK) {
				Trace.WriteLine(string.Format(paperCMD.Properties.Resources.GetString95(), Path.Combine(m_Directory, m_Name + m_Extension), status.ToString()));
			}
		}

		/// <summary>
		/// Overwrites both signature tags with empty text instead of removing them. The file is
		/// then saved and verified again, so listeners receive the new state.
		/// </summary>
		public override void ClearSignatures() {
			if (!m_Opened) {
				FinishPendingWork(true);

				if (!m_Opened)
					return;
			}

			m_GdPI.IPTCAddTag(m_MultiPageImageID, (GdPicture14.IPTCTags)StaticDataAccess.IntAt(77), "");
			m_GdPI.IPTCAddTag(m_MultiPageImageID, (GdPicture14.IPTCTags)StaticDataAccess.IntAt(78), "");
			SaveChanges();
			VerifySignature();
		}

		/// <summary>
		/// Opens the file read-only when needed. The state is None when either tag is missing, when
		/// the signature length differs from StaticDataAccess.IntAt(79), or when the certificate
		/// bytes cannot be parsed.
		/// </summary>
		public override void VerifySignature() {
			byte[] hash = null;

			if (!m_Opened) {
				FinishPendingWork(false);

				if (!m_Opened)
					return;
			}

			byte[] signature = ReadIptcData(m_MultiPageImageID, (GdPicture14.IPTCTags)StaticDataAccess.IntAt(77));
			byte[] certData = ReadIptcData(m_MultiPageImageID, (GdPicture14.IPTCTags)StaticDataAccess.IntAt(78));

			if (signature == null || certData == null) {
				OnSignatureChanged(new UpdateSignatureEventArgs(SignatureState.None, false));
				return;
			}

			if (StaticDataAccess.IntAt(79) != signature.Length) {
				OnSignatureChanged(new UpdateSignatureEventArgs(SignatureState.None, false));
				return;
			}

			try {
				m_Cert = new X509Certificate2(certData);
			} catch (CryptographicException) {
				OnSignatureChanged(new UpdateSignatureEventArgs(SignatureState.None, false));
				return;
			}

			// From here on the certificate parsed, so storage is no longer flagged and the display
			// properties are filled from it, whether or not the hash matches.
			NeedsStorage = false;

			ExtraText = m_Cert.Subject;
			PrimaryText = "";
			SecondaryText = "";
			TertiaryText = "";
			Caption = ReadIptcString(m_MultiPageImageID, (GdPicture14.IPTCTags)StaticDataAccess.IntAt(68));
			LastActionText = m_Cert.Issuer;
			LastActionNote = m_Cert.SerialNumber;
			CreatedAt = m_Cert.NotBefore;
			ModifiedAt = m_Cert.NotAfter;
			ArchiveName = m_Cert.Subject;
			ArchiveIndex = m_Cert.Version;
			// X509Certificate2.Verify checks the certificate chain and is independent of the image
			// hash; its result is reported only with a valid signature.
			IsLocked = m_Cert.Verify();

			// Recomputes the same hash FlushBuffers signed, covering both timestamp tags and every
			// page's rows. Any change to the pixels or tags makes VerifyHash return false.
			hash = ComputeImageHash(m_MultiPageImageID);

			using (RSACryptoServiceProvider rsa = (RSACryptoServiceProvider)m_Cert.PublicKey.Key) {
				string oid = CryptoConfig.MapNameToOID(StringResolver.LookupString(35785));
				IsEnabled = rsa.VerifyHash(hash, oid, signature);
			}

			if (IsEnabled) {
				OnSignatureChanged(new UpdateSignatureEventArgs(SignatureState.Valid, IsLocked));
				return;
			}

			OnSignatureChanged(new UpdateSignatureEventArgs(SignatureState.Invalid, false));
		}
	}
}

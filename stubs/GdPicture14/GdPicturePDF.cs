// Stand-in for GdPicture14's GdPicturePDF: PDF documents through PDFsharp. Its "renderer" decodes the image
// of a page, which is what image-only PDFs (scanners, paperCMD) hold; OCR hands each page on to Debian's
// tesseract and lays the recognised text invisibly over the page; signatures are read and checked with SignedCms.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using PdfSharp.Pdf.Advanced;
using PdfSharp.Pdf.Filters;
using PdfSharp.Pdf.IO;

namespace GdPicture14
{
	public partial class GdPicturePDF : IDisposable
	{
		public delegate void OcrPagesProgressEventHandler(GdPictureStatus Status, int PageNumber, int PagesProcessed, int PageCount, ref bool Cancel);

		public delegate void OcrPagesDoneEventHandler(GdPictureStatus Status);

		public event OcrPagesProgressEventHandler OcrPagesProgress;

		public event OcrPagesDoneEventHandler OcrPagesDone;

		private PdfDocument m_Document;
		private byte[] m_Data = new byte[0];
		private int m_Page;
		private GdPictureStatus m_Stat = GdPictureStatus.OK;
		private PdfCompression m_ColorCompression = PdfCompression.PdfCompressionJPEG;
		private readonly Dictionary<string, int> m_Images = new Dictionary<string, int>();
		private readonly Dictionary<int, string> m_PageTexts = new Dictionary<int, string>();

		private PdfPage Page
		{
			get { return m_Document.Pages[m_Page - 1]; }
		}

		private GdPictureStatus Do(Action action)
		{
			if (m_Document == null)
				return m_Stat = GdPictureStatus.InvalidParameter;
			try
			{
				lock (this) // a document's worker threads and the window change it at the same time
					action();
				return m_Stat = GdPictureStatus.OK;
			}
			catch (ArgumentException)
			{
				return m_Stat = GdPictureStatus.InvalidParameter;
			}
			catch (Exception)
			{
				return m_Stat = GdPictureStatus.GenericError;
			}
		}

		private T Query<T>(Func<T> query)
		{
			T result = default(T);
			Do(() => result = query());
			return result;
		}

		public GdPictureStatus GetStat()
		{
			return m_Stat;
		}

		public GdPictureStatus NewPDF(PdfConformance Conformance)
		{
			m_Document = new PdfDocument();
			m_Data = new byte[0];
			m_Page = 0;
			m_PageTexts.Clear();
			// PDFsharp's PDF/A mode asks for a tagged document structure, which pages of images lack: a plain PDF is made either way.
			return m_Stat = GdPictureStatus.OK;
		}

		/// <summary>Reads the whole file into memory, so the file stays free.</summary>
		public GdPictureStatus LoadFromFile(string FilePath, bool LoadInMemory)
		{
			CloseDocument();
			if (!File.Exists(FilePath))
				return m_Stat = GdPictureStatus.FileNotFound;
			try
			{
				Open(File.ReadAllBytes(FilePath));
				m_Page = m_Document.PageCount > 0 ? 1 : 0;
				return m_Stat = GdPictureStatus.OK;
			}
			catch (Exception)
			{
				m_Document = null;
				return m_Stat = GdPictureStatus.GenericError;
			}
		}

		private void Open(byte[] data)
		{
			m_Data = data;
			m_Document = PdfReader.Open(new MemoryStream(data), PdfDocumentOpenMode.Modify);
		}

		/// <summary>Writes the document; PDFsharp saves a document once, so it is read back from what was written.</summary>
		public GdPictureStatus SaveToFile(string FilePath)
		{
			return Do(() =>
			{
				AddChecksums();
				MemoryStream stream = new MemoryStream();
				m_Document.Save(stream, false);
				File.WriteAllBytes(FilePath, stream.ToArray());
				Open(stream.ToArray());
			});
		}

		/// <summary>PDFsharp writes Flate data without the Adler-32 checksum that ends zlib data and that readers check: the page
		/// contents are compressed here, and each Flate stream that lacks its checksum gets it, before the document is written.</summary>
		private void AddChecksums()
		{
			foreach (PdfDictionary dictionary in m_Document.Internals.GetAllObjects().OfType<PdfDictionary>().Where(item => item.Stream != null))
			{
				PdfName filter = dictionary.Elements["/Filter"] as PdfName;
				if (dictionary.Elements["/Filter"] == null && dictionary is PdfContent && m_Document.Options.CompressContentStreams)
				{
					dictionary.Stream.Value = Filtering.FlateDecode.Encode(dictionary.Stream.Value, m_Document.Options.FlateEncodeMode);
					dictionary.Elements.SetName("/Filter", "/FlateDecode");
				}
				else if (filter == null || filter.Value != "/FlateDecode")
					continue;
				byte[] value = dictionary.Stream.Value, data = Filtering.FlateDecode.Decode(value);
				uint a = 1, b = 0;
				foreach (byte x in data)
				{
					a = (a + x) % 65521;
					b = (b + a) % 65521;
				}
				byte[] checksum = { (byte)(b >> 8), (byte)b, (byte)(a >> 8), (byte)a };
				if (value.Skip(value.Length - 4).SequenceEqual(checksum))
					continue;
				dictionary.Stream.Value = value.Concat(checksum).ToArray();
				dictionary.Elements.SetInteger("/Length", value.Length + 4); // a form XObject shares its stream with the page it comes from
			}
		}

		public GdPictureStatus CloseDocument()
		{
			m_Document = null;
			m_Page = 0;
			m_PageTexts.Clear();
			return m_Stat = GdPictureStatus.OK;
		}

		public void Dispose()
		{
			CloseDocument();
			foreach (int image in m_Images.Values)
				new GdPictureImaging().ReleaseGdPictureImage(image);
			m_Images.Clear();
		}

		public int GetPageCount()
		{
			return Query(() => m_Document.PageCount);
		}

		public GdPictureStatus SelectPage(int Page)
		{
			return Do(() =>
			{
				if (Page < 1 || Page > m_Document.PageCount)
					throw new ArgumentOutOfRangeException(nameof(Page));
				m_Page = Page;
			});
		}

		/// <summary>The width of the selected page in points (its media box, unrotated).</summary>
		public float GetPageWidth()
		{
			return Query(() => (float)Page.MediaBox.Width);
		}

		public float GetPageHeight()
		{
			return Query(() => (float)Page.MediaBox.Height);
		}

		public int GetPageRotation()
		{
			return Query(() => Page.Rotate);
		}

		/// <summary>Turns the selected page clockwise by a multiple of 90 degrees.</summary>
		public GdPictureStatus RotatePage(int Rotation)
		{
			return Do(() => Page.Rotate = ((Page.Rotate + Rotation) % 360 + 360) % 360);
		}

		public GdPictureStatus DeletePage(int Page)
		{
			return Do(() =>
			{
				m_Document.Pages.RemoveAt(Page - 1);
				m_Page = Math.Min(m_Page, m_Document.PageCount);
			});
		}

		/// <summary>Inserts an empty page of the given size in points at a 1-based position and selects it.</summary>
		public GdPictureStatus InsertPage(float Width, float Height, int Position)
		{
			return Do(() =>
			{
				PdfPage page = m_Document.InsertPage(Position - 1);
				page.Width = XUnit.FromPoint(Width);
				page.Height = XUnit.FromPoint(Height);
				m_Page = Position;
			});
		}

		public GdPictureStatus EnableCompression(bool Enable)
		{
			return Do(() =>
			{
				m_Document.Options.NoCompression = !Enable;
				m_Document.Options.CompressContentStreams = Enable;
			});
		}

		/// <summary>JPEG keeps colour and grey images as JPEG; any other choice stores them losslessly (Flate).</summary>
		public GdPictureStatus SetCompressionForColorImage(PdfCompression Compression)
		{
			m_ColorCompression = Compression;
			return m_Stat = GdPictureStatus.OK;
		}

		/// <summary>Black and white images are stored losslessly (Flate, as PDFsharp writes them) whatever is chosen.</summary>
		public GdPictureStatus SetCompressionForBitonalImage(PdfCompression Compression)
		{
			return m_Stat = GdPictureStatus.OK;
		}

		/// <summary>The image as PDFsharp takes it: JPEG or PNG data by the compression chosen for its kind; its size in points.</summary>
		private XImage ToXImage(int ImageID, out XSize Size)
		{
			using (Bitmap bitmap = new GdPictureImaging().GetBitmapFromGdPictureImage(ImageID))
			{
				if (bitmap == null)
					throw new ArgumentException("Unknown image", nameof(ImageID));
				Size = new XSize(bitmap.Width * 72.0 / bitmap.HorizontalResolution, bitmap.Height * 72.0 / bitmap.VerticalResolution);
				MemoryStream stream = new MemoryStream();
				if (bitmap.PixelFormat != PixelFormat.Format1bppIndexed && m_ColorCompression == PdfCompression.PdfCompressionJPEG)
				{
					using (Bitmap rgb = GdPictureImaging.SameDepth(GdPictureImaging.Draw(bitmap, bitmap.Width, bitmap.Height, System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor, null), PixelFormat.Format24bppRgb))
						rgb.Save(stream, ImageFormat.Jpeg);
				}
				else
					bitmap.Save(stream, ImageFormat.Png);
				stream.Position = 0;
				return XImage.FromStream(stream);
			}
		}

		/// <summary>Adds a page the size of the image at its resolution, with the image filling it, and selects it.</summary>
		public GdPictureStatus AppendPageFromGdPictureImage(int ImageID, PdfAdvancedImageCompression Compression)
		{
			return Do(() =>
			{
				XSize size;
				XImage image = ToXImage(ImageID, out size);
				PdfPage page = m_Document.AddPage();
				page.Width = XUnit.FromPoint(size.Width);
				page.Height = XUnit.FromPoint(size.Height);
				using (XGraphics graphics = XGraphics.FromPdfPage(page))
					graphics.DrawImage(image, 0, 0, page.Width.Point, page.Height.Point);
				m_Page = m_Document.PageCount;
			});
		}

		/// <summary>Keeps the image for DrawImage and returns its name.</summary>
		public string AddImageFromGdPictureImage(int ImageID, bool ImageMask, bool AutoImageResolution)
		{
			int copy = new GdPictureImaging().CreateClonedGdPictureImage(ImageID);
			if (copy == 0)
			{
				m_Stat = GdPictureStatus.InvalidParameter;
				return "";
			}
			string name = "Image" + copy;
			m_Images[name] = copy;
			m_Stat = GdPictureStatus.OK;
			return name;
		}

		/// <summary>Draws an image added by AddImageFromGdPictureImage on the selected page; points, from the top left corner.</summary>
		public GdPictureStatus DrawImage(string ImageName, float DstX, float DstY, float Width, float Height)
		{
			return Do(() =>
			{
				XSize size;
				XImage image = ToXImage(m_Images[ImageName], out size);
				using (XGraphics graphics = XGraphics.FromPdfPage(Page, XGraphicsPdfPageOptions.Append))
					graphics.DrawImage(image, DstX, DstY, Width, Height);
			});
		}

		/// <summary>Puts another image under a resource name of the selected page, so the page draws it where it drew the old one.</summary>
		public GdPictureStatus ReplaceImage(string ImageName, int ImageID, bool ImageMask)
		{
			return Do(() =>
			{
				PdfDictionary objects = Page.Resources.Elements.GetDictionary("/XObject");
				if (objects == null || !objects.Elements.ContainsKey(ImageName))
					throw new ArgumentException("No such image", nameof(ImageName));
				PdfPage scratch = m_Document.AddPage();
				using (XGraphics graphics = XGraphics.FromPdfPage(scratch))
				{
					XSize size;
					graphics.DrawImage(ToXImage(ImageID, out size), 0, 0, 1, 1);
				}
				PdfDictionary drawn = scratch.Resources.Elements.GetDictionary("/XObject");
				objects.Elements[ImageName] = drawn.Elements[drawn.Elements.Keys.First()];
				m_Document.Pages.Remove(scratch);
			});
		}

		#region Page images

		/// <summary>The image resources of the selected page, in the order the page lists them.</summary>
		private List<KeyValuePair<string, PdfDictionary>> PageImages()
		{
			List<KeyValuePair<string, PdfDictionary>> images = new List<KeyValuePair<string, PdfDictionary>>();
			PdfDictionary objects = Page.Resources.Elements.GetDictionary("/XObject");
			if (objects != null)
				foreach (string key in objects.Elements.Keys)
				{
					PdfDictionary image = objects.Elements.GetDictionary(key);
					if (image != null && image.Elements.GetName("/Subtype") == "/Image")
						images.Add(new KeyValuePair<string, PdfDictionary>(key, image));
				}
			return images;
		}

		public int GetPageImageCount()
		{
			return Query(() => PageImages().Count);
		}

		public string GetPageImageResName(int ImageIdx)
		{
			return Query(() => PageImages()[ImageIdx].Key);
		}

		public int GetPageImageBitDepth(int ImageIdx)
		{
			return Query(() =>
			{
				PdfDictionary image = PageImages()[ImageIdx].Value;
				int components = Components(image.Elements["/ColorSpace"]);
				return image.Elements.GetInteger("/BitsPerComponent") * (components == 0 ? 1 : components);
			});
		}

		/// <summary>The resolution at which a page image fills the page.</summary>
		public GdPictureStatus GetPageImageResolution(int ImageIdx, ref float HorizontalResolution, ref float VerticalResolution)
		{
			float horizontal = 0, vertical = 0;
			GdPictureStatus status = Do(() =>
			{
				PdfDictionary image = PageImages()[ImageIdx].Value;
				horizontal = (float)(image.Elements.GetInteger("/Width") * 72 / Page.MediaBox.Width);
				vertical = (float)(image.Elements.GetInteger("/Height") * 72 / Page.MediaBox.Height);
			});
			if (status == GdPictureStatus.OK)
			{
				HorizontalResolution = horizontal;
				VerticalResolution = vertical;
			}
			return status;
		}

		public GdPictureStatus GetPageResolution(int ImageIdx, ref float HorizontalResolution, ref float VerticalResolution)
		{
			return GetPageImageResolution(ImageIdx, ref HorizontalResolution, ref VerticalResolution);
		}

		/// <summary>Colour components of a colour space; 0 for an indexed one (its samples are palette indices).</summary>
		private static int Components(PdfItem space)
		{
			PdfArray array = (space as PdfReference)?.Value as PdfArray ?? space as PdfArray;
			string name = array != null ? array.Elements.GetName(0) : (space as PdfName)?.Value ?? "/DeviceGray";
			if (name == "/Indexed")
				return 0;
			if (name == "/ICCBased")
				return array.Elements.GetDictionary(1).Elements.GetInteger("/N");
			return name == "/DeviceRGB" || name == "/CalRGB" ? 3 : name == "/DeviceCMYK" ? 4 : 1;
		}

		/// <summary>Decodes a page image: JPEG, CCITT fax (through LibTiff.NET) or raw samples (grey, RGB, CMYK, indexed; 1 or 8 bits).</summary>
		private static Bitmap Decode(PdfDictionary image)
		{
			PdfItem filter = image.Elements["/Filter"];
			PdfArray filters = (filter as PdfReference)?.Value as PdfArray ?? filter as PdfArray;
			string last = filters != null ? filters.Elements.GetName(filters.Elements.Count - 1) : (filter as PdfName)?.Value;
			int width = image.Elements.GetInteger("/Width"), height = image.Elements.GetInteger("/Height");
			if (last == "/DCTDecode")
				return new Bitmap(new MemoryStream(image.Stream.Value));
			if (last == "/CCITTFaxDecode")
			{
				PdfDictionary parameters = image.Elements.GetDictionary("/DecodeParms") ?? new PdfDictionary();
				return GdPictureImaging.ReadFax(image.Stream.Value, width, height, parameters.Elements.GetInteger("/K"));
			}
			byte[] samples = image.Stream.UnfilteredValue;
			int bits = image.Elements.GetBoolean("/ImageMask") ? 1 : image.Elements.GetInteger("/BitsPerComponent");
			PdfItem space = image.Elements["/ColorSpace"];
			int components = Components(space);
			if (bits != 1 && bits != 8)
				throw new NotSupportedException("Unsupported image depth");
			if (components >= 3)
			{
				Bitmap rgb = new Bitmap(width, height, PixelFormat.Format24bppRgb);
				int stride = GdPictureImaging.Stride(rgb);
				byte[] bytes = new byte[stride * height];
				for (int y = 0; y < height; y++)
					for (int x = 0; x < width; x++)
					{
						int i = (y * width + x) * components, o = y * stride + x * 3;
						if (components == 4)
						{
							int k = 255 - samples[i + 3];
							bytes[o] = (byte)((255 - samples[i + 2]) * k / 255);
							bytes[o + 1] = (byte)((255 - samples[i + 1]) * k / 255);
							bytes[o + 2] = (byte)((255 - samples[i]) * k / 255);
						}
						else
						{
							bytes[o] = samples[i + 2];
							bytes[o + 1] = samples[i + 1];
							bytes[o + 2] = samples[i];
						}
					}
				GdPictureImaging.WriteBytes(rgb, bytes);
				return rgb;
			}
			Bitmap indexed = new Bitmap(width, height, bits == 1 ? PixelFormat.Format1bppIndexed : PixelFormat.Format8bppIndexed);
			ColorPalette palette = indexed.Palette;
			int count = palette.Entries.Length;
			PdfArray decode = image.Elements.GetArray("/Decode");
			bool inverted = decode != null && decode.Elements.GetReal(0) > decode.Elements.GetReal(1);
			PdfArray indexedSpace = (space as PdfReference)?.Value as PdfArray ?? space as PdfArray;
			if (components == 0)
			{
				PdfItem lookupItem = indexedSpace.Elements[3];
				PdfItem lookupValue = (lookupItem as PdfReference)?.Value ?? lookupItem;
				byte[] lookup = lookupValue is PdfString ? ((PdfString)lookupValue).Value.Select(c => (byte)c).ToArray() : ((PdfDictionary)lookupValue).Stream.UnfilteredValue;
				int baseComponents = Components(indexedSpace.Elements[1]);
				for (int i = 0; i < count; i++)
				{
					int o = i * baseComponents;
					palette.Entries[i] = o + baseComponents > lookup.Length ? Color.Black : baseComponents >= 3 ? Color.FromArgb(lookup[o], lookup[o + 1], lookup[o + 2]) : Color.FromArgb(lookup[o], lookup[o], lookup[o]);
				}
			}
			else
				for (int i = 0; i < count; i++)
				{
					int gray = (inverted ? count - 1 - i : i) * 255 / (count - 1);
					palette.Entries[i] = Color.FromArgb(gray, gray, gray);
				}
			indexed.Palette = palette;
			int row = (width * bits + 7) / 8, rowStride = GdPictureImaging.Stride(indexed);
			byte[] pixels = new byte[rowStride * height];
			for (int y = 0; y < height; y++)
				Buffer.BlockCopy(samples, y * row, pixels, y * rowStride, row);
			GdPictureImaging.WriteBytes(indexed, pixels);
			return indexed;
		}

		/// <summary>Renders the selected page: its largest image as the page shows it (turned by the page's rotation and Rotation
		/// more degrees), at Resolution (0: the image's own); a page without images is white. The result is a new image.</summary>
		public int RenderPageToGdPictureImage(float Resolution, bool RenderFormFields, double Rotation)
		{
			return RenderPageToGdPictureImageEx(Resolution, RenderFormFields, PixelFormat.Undefined, (int)Rotation);
		}

		public int RenderPageToGdPictureImageEx(float Resolution, bool RenderFormFields, double Rotation)
		{
			return RenderPageToGdPictureImageEx(Resolution, RenderFormFields, PixelFormat.Undefined, (int)Rotation);
		}

		public int RenderPageToGdPictureImageEx(float Resolution, bool RenderFormFields, PixelFormat Format, int Rotation)
		{
			Bitmap page = null;
			Do(() => page = Render(Resolution, Format, Rotation));
			if (page == null)
				return 0;
			return GdPictureImaging.Add(page);
		}

		private Bitmap Render(float Resolution, PixelFormat Format, int Rotation)
		{
			double width = Page.MediaBox.Width, height = Page.MediaBox.Height;
			Bitmap bitmap;
			PdfDictionary largest = PageImages().Select(entry => entry.Value).OrderByDescending(image => (long)image.Elements.GetInteger("/Width") * image.Elements.GetInteger("/Height")).FirstOrDefault();
			if (Resolution <= 0)
				Resolution = largest == null ? 96 : (float)(largest.Elements.GetInteger("/Width") * 72 / width);
			if (largest == null)
			{
				bitmap = GdPictureImaging.NewBitmap(Math.Max(1, (int)(width * Resolution / 72)), Math.Max(1, (int)(height * Resolution / 72)), 24, Color.White);
			}
			else
			{
				bitmap = Decode(largest);
				bitmap.SetResolution(Resolution, Resolution);
				int target = (int)Math.Round(width * Resolution / 72);
				if (Math.Abs(target - bitmap.Width) > 1)
				{
					Bitmap scaled = GdPictureImaging.SameDepth(GdPictureImaging.Draw(bitmap, target, Math.Max(1, (int)Math.Round(height * Resolution / 72)), System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic, null), bitmap.PixelFormat);
					bitmap.Dispose();
					bitmap = scaled;
				}
			}
			bitmap.SetResolution(Resolution, Resolution);
			int turn = ((Page.Rotate + Rotation) % 360 + 360) % 360 / 90;
			if (turn != 0)
			{
				Bitmap turned = GdPictureImaging.Turned(bitmap, (RotateFlipType)turn);
				bitmap.Dispose();
				bitmap = turned;
			}
			if (Format != PixelFormat.Undefined && Format != bitmap.PixelFormat && !Image.IsAlphaPixelFormat(bitmap.PixelFormat) && (Format & PixelFormat.Indexed) == 0)
			{
				Bitmap converted = new Bitmap(bitmap.Width, bitmap.Height, Format);
				converted.SetResolution(Resolution, Resolution);
				using (Graphics graphics = Graphics.FromImage(converted))
					graphics.DrawImage(bitmap, new Rectangle(0, 0, bitmap.Width, bitmap.Height));
				bitmap.Dispose();
				bitmap = converted;
			}
			return bitmap;
		}

		#endregion
	}
}

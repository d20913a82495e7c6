// Stand-in for GdPicture14's TIFF and IPTC members of GdPictureImaging: multi-page TIFF files read and
// written through LibTiff.NET (libgdiplus cannot write them), IPTC-IIM data kept in the RichTIFF IPTC tag.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Text;
using BitMiracle.LibTiff.Classic;

namespace GdPicture14
{
	public partial class GdPictureImaging
	{
		private bool m_OpenForWrite;

		static GdPictureImaging()
		{
			Tiff.SetErrorHandler(new QuietTiffErrors());
		}

		private class QuietTiffErrors : TiffErrorHandler
		{
			public override void WarningHandler(Tiff tif, string method, string format, params object[] args)
			{
			}

			public override void WarningHandlerExt(Tiff tif, object clientData, string method, string format, params object[] args)
			{
			}
		}

		/// <summary>Saves the selected page as a TIFF file; page edits of this image then go to that file.</summary>
		public GdPictureStatus SaveAsTIFF(int ImageID, string FilePath, TiffCompression Compression)
		{
			return Do(ImageID, p =>
			{
				WriteTiff(FilePath, "w", new[] { p.Pages[p.Current] }, Compression, p.Iptc);
				p.File = FilePath;
				p.WriteThrough = true;
			});
		}

		public GdPictureStatus TiffOpenMultiPageForWrite(bool OpenForWrite)
		{
			m_OpenForWrite = OpenForWrite;
			return m_Stat = GdPictureStatus.OK;
		}

		/// <summary>Reads every page of a TIFF file; opened for write, page edits go back to the file.</summary>
		public int TiffCreateMultiPageFromFile(string FilePath, bool LoadInMemory = false)
		{
			// LoadInMemory is ignored in this stub. In GdPicture it decides whether the whole file
			// is read into memory, which releases the file, or the file stays open and is read as
			// needed.
			int id = CreateGdPictureImageFromFile(FilePath);
			if (id != 0)
				Get(id).WriteThrough = m_OpenForWrite;
			return id;
		}

		public GdPictureStatus TiffSelectPage(int ImageID, int Page)
		{
			return SelectPage(ImageID, Page);
		}

		public int TiffGetPageCount(int ImageID)
		{
			return GetPageCount(ImageID);
		}

		public bool TiffIsMultiPage(int ImageID)
		{
			return GetPageCount(ImageID) > 1;
		}

		public TiffCompression GetTiffCompression(int ImageID)
		{
			return Query(ImageID, p => p.Pages[p.Current].Compression);
		}

		public GdPictureStatus TiffAppendPageFromGdPictureImage(int ImageID, int PageImageID, TiffCompression Compression)
		{
			Picture source = Get(PageImageID);
			if (source == null)
				return m_Stat = GdPictureStatus.InvalidParameter;
			return Do(ImageID, p =>
			{
				Page page = new Page { Bitmap = Copy(source.Bitmap), Compression = Compression };
				p.Pages.Add(page);
				if (p.WriteThrough && p.File != null)
					WriteTiff(p.File, "a", new[] { page }, Compression, null);
				else
					p.Modified = true;
			});
		}

		public GdPictureStatus TiffInsertPageFromGdPictureImage(int ImageID, int Position, int PageImageID)
		{
			Picture source = Get(PageImageID);
			if (source == null)
				return m_Stat = GdPictureStatus.InvalidParameter;
			return Do(ImageID, p =>
			{
				p.Pages.Insert(Math.Max(0, Math.Min(Position - 1, p.Pages.Count)), new Page { Bitmap = Copy(source.Bitmap), Compression = source.Pages[source.Current].Compression });
				WriteThrough(p);
			});
		}

		public GdPictureStatus TiffDeletePage(int ImageID, int Page)
		{
			return Do(ImageID, p =>
			{
				if (Page < 1 || Page > p.Pages.Count || p.Pages.Count == 1)
					throw new ArgumentOutOfRangeException(nameof(Page));
				p.Pages[Page - 1].Bitmap.Dispose();
				p.Pages.RemoveAt(Page - 1);
				p.Current = Math.Min(p.Current, p.Pages.Count - 1);
				WriteThrough(p);
			});
		}

		private static void WriteThrough(Picture p)
		{
			if (p.WriteThrough && p.File != null)
				WriteTiff(p.File, "w", p.Pages, null, p.Iptc);
			else
				p.Modified = true;
		}

		/// <summary>Saves all pages. An image unchanged since it was read keeps its encoded pages (when their compression is
		/// the one asked for, or AUTO is asked): only its IPTC data is rewritten, so its pixels read back the same.</summary>
		public GdPictureStatus TiffSaveMultiPageToFile(int ImageID, string FilePath, TiffCompression Compression)
		{
			return Do(ImageID, p =>
			{
				if (!p.Modified && p.File != null && System.IO.File.Exists(p.File) && (Compression == TiffCompression.TiffCompressionAUTO || p.Pages.All(page => page.Compression == Effective(page.Bitmap, Compression))))
				{
					if (!string.Equals(Path.GetFullPath(p.File), Path.GetFullPath(FilePath)))
						System.IO.File.Copy(p.File, FilePath, true);
					using (Tiff tiff = Tiff.Open(FilePath, "r+"))
					{
						SetIptc(tiff, p.Iptc);
						tiff.RewriteDirectory();
					}
				}
				else
				{
					WriteTiff(FilePath, "w", p.Pages, Compression, p.Iptc);
					foreach (Page page in p.Pages)
						page.Compression = Effective(page.Bitmap, Compression);
				}
				p.File = FilePath;
				p.Modified = false;
			});
		}

		public GdPictureStatus TiffCloseMultiPageFile(int ImageID)
		{
			return Do(ImageID, p => p.WriteThrough = false);
		}

		#region IPTC

		/// <summary>Sets an IPTC dataset (replacing one with the same number); the text is stored one byte a character (ISO-8859-1,
		/// as Windows' ANSI code page would; mono's default encoding is UTF-8, which would not give back binary values).</summary>
		public GdPictureStatus IPTCAddTag(int ImageID, IPTCTags Tag, string Value)
		{
			return Do(ImageID, p =>
			{
				p.Iptc.RemoveAll(entry => entry.Key == Tag);
				p.Iptc.Add(new KeyValuePair<IPTCTags, byte[]>(Tag, Encoding.GetEncoding(28591).GetBytes(Value)));
			});
		}

		public int IPTCCount(int ImageID)
		{
			return Query(ImageID, p => p.Iptc.Count);
		}

		/// <summary>The dataset number at a 1-based index.</summary>
		public IPTCTags IPTCGetID(int ImageID, int Index)
		{
			return Query(ImageID, p => p.Iptc[Index - 1].Key);
		}

		public int IPTCGetLength(int ImageID, int Index)
		{
			return Query(ImageID, p => p.Iptc[Index - 1].Value.Length);
		}

		/// <summary>The dataset's bytes; the array is replaced by one of the dataset's length.</summary>
		public GdPictureStatus IPTCGetValue(int ImageID, int Index, ref byte[] Value)
		{
			byte[] value = Query(ImageID, p => (byte[])p.Iptc[Index - 1].Value.Clone());
			if (value != null)
				Value = value;
			return m_Stat;
		}

		public string IPTCGetValueString(int ImageID, int Index)
		{
			return Query(ImageID, p => Encoding.GetEncoding(28591).GetString(p.Iptc[Index - 1].Value));
		}

		public int GetIPTCTagCount(int ImageID)
		{
			return IPTCCount(ImageID);
		}

		public IPTCTags GetIPTCTag(int ImageID, int Index)
		{
			return IPTCGetID(ImageID, Index);
		}

		public GdPictureStatus GetIPTCTag(int ImageID, int Index, ref byte[] Value)
		{
			return IPTCGetValue(ImageID, Index, ref Value);
		}

		public int GetIPTCTagSize(int ImageID, int Index)
		{
			return IPTCGetLength(ImageID, Index);
		}

		public string GetIPTCTagAsString(int ImageID, int Index)
		{
			return IPTCGetValueString(ImageID, Index);
		}

		/// <summary>IPTC-IIM datasets of record 2: 0x1C, record, dataset, big-endian length, data; padded to whole LONGs for the tag.</summary>
		private static void SetIptc(Tiff tiff, List<KeyValuePair<IPTCTags, byte[]>> iptc)
		{
			if (iptc.Count == 0)
				return;
			MemoryStream data = new MemoryStream();
			foreach (KeyValuePair<IPTCTags, byte[]> entry in iptc)
			{
				data.Write(new byte[] { 0x1C, 2, (byte)entry.Key }, 0, 3);
				int length = entry.Value.Length;
				if (length < 0x8000)
					data.Write(new byte[] { (byte)(length >> 8), (byte)length }, 0, 2);
				else
					data.Write(new byte[] { 0x80, 4, (byte)(length >> 24), (byte)(length >> 16), (byte)(length >> 8), (byte)length }, 0, 6);
				data.Write(entry.Value, 0, length);
			}
			while (data.Length % 4 != 0)
				data.WriteByte(0);
			tiff.SetField(TiffTag.RICHTIFFIPTC, (int)data.Length / 4, data.ToArray());
		}

		private static List<KeyValuePair<IPTCTags, byte[]>> GetIptc(Tiff tiff)
		{
			List<KeyValuePair<IPTCTags, byte[]>> iptc = new List<KeyValuePair<IPTCTags, byte[]>>();
			FieldValue[] field = tiff.GetField(TiffTag.RICHTIFFIPTC);
			if (field == null || field.Length < 2)
				return iptc;
			byte[] data = field[1].GetBytes();
			int pos = 0;
			while (pos + 5 <= data.Length && data[pos] == 0x1C)
			{
				IPTCTags tag = (IPTCTags)data[pos + 2];
				int length = (data[pos + 3] << 8) | data[pos + 4];
				pos += 5;
				if ((length & 0x8000) != 0)
				{
					int size = length & 0x7FFF;
					length = 0;
					for (int i = 0; i < size; i++)
						length = (length << 8) | data[pos++];
				}
				if (pos + length > data.Length)
					break;
				byte[] value = new byte[length];
				Buffer.BlockCopy(data, pos, value, 0, length);
				iptc.Add(new KeyValuePair<IPTCTags, byte[]>(tag, value));
				pos += length;
			}
			return iptc;
		}

		#endregion

		#region TIFF reading and writing

		/// <summary>The compression a page is written with: AUTO is CCITT G4 for black and white and JPEG otherwise;
		/// CCITT needs 1 bpp, JPEG needs grey or RGB without a palette or alpha (LZW stands in).</summary>
		private static TiffCompression Effective(Bitmap bitmap, TiffCompression compression)
		{
			bool bilevel = bitmap.PixelFormat == PixelFormat.Format1bppIndexed;
			bool jpegable = bitmap.PixelFormat == PixelFormat.Format24bppRgb || (bitmap.PixelFormat == PixelFormat.Format8bppIndexed && IsGrayPalette(bitmap));
			if (compression == TiffCompression.TiffCompressionAUTO)
				return bilevel ? TiffCompression.CompressionCCITT4 : jpegable ? TiffCompression.TiffCompressionJPEG : TiffCompression.TiffCompressionLZW;
			if (compression == TiffCompression.CompressionCCITT4 && !bilevel)
				return TiffCompression.TiffCompressionLZW;
			if (compression == TiffCompression.TiffCompressionJPEG && !jpegable)
				return bilevel ? TiffCompression.CompressionCCITT4 : TiffCompression.TiffCompressionLZW;
			return compression;
		}

		private static bool IsGrayPalette(Bitmap bitmap)
		{
			Color[] entries = bitmap.Palette.Entries;
			for (int i = 0; i < entries.Length; i++)
				if (entries[i].R != i || entries[i].G != i || entries[i].B != i)
					return false;
			return entries.Length == 256;
		}

		/// <summary>Writes pages ("w": a new file, "a": appended), each with the given compression or, when null, its own.</summary>
		private static void WriteTiff(string path, string mode, IEnumerable<Page> pages, TiffCompression? compression, List<KeyValuePair<IPTCTags, byte[]>> iptc)
		{
			using (Tiff tiff = Tiff.Open(path, mode))
			{
				if (tiff == null)
					throw new IOException("Cannot write " + path);
				foreach (Page page in pages)
				{
					Bitmap bitmap = page.Bitmap;
					PixelFormat format = bitmap.PixelFormat;
					if (format != PixelFormat.Format1bppIndexed && format != PixelFormat.Format8bppIndexed && format != PixelFormat.Format24bppRgb && format != PixelFormat.Format32bppArgb)
						bitmap = SameDepth(Draw(bitmap, bitmap.Width, bitmap.Height, System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor, null), Image.IsAlphaPixelFormat(format) ? PixelFormat.Format32bppArgb : PixelFormat.Format24bppRgb);
					TiffCompression effective = Effective(bitmap, compression ?? page.Compression);
					WriteDirectory(tiff, bitmap, effective, iptc);
					iptc = null;
					if (bitmap != page.Bitmap)
						bitmap.Dispose();
				}
			}
		}

		private static void WriteDirectory(Tiff tiff, Bitmap bitmap, TiffCompression compression, List<KeyValuePair<IPTCTags, byte[]>> iptc)
		{
			int samples = bitmap.PixelFormat == PixelFormat.Format24bppRgb ? 3 : bitmap.PixelFormat == PixelFormat.Format32bppArgb ? 4 : 1;
			tiff.SetField(TiffTag.SUBFILETYPE, FileType.PAGE);
			tiff.SetField(TiffTag.IMAGEWIDTH, bitmap.Width);
			tiff.SetField(TiffTag.IMAGELENGTH, bitmap.Height);
			tiff.SetField(TiffTag.BITSPERSAMPLE, bitmap.PixelFormat == PixelFormat.Format1bppIndexed ? 1 : 8);
			tiff.SetField(TiffTag.SAMPLESPERPIXEL, samples);
			tiff.SetField(TiffTag.PLANARCONFIG, PlanarConfig.CONTIG);
			tiff.SetField(TiffTag.COMPRESSION, (Compression)(int)compression);
			tiff.SetField(TiffTag.XRESOLUTION, (double)bitmap.HorizontalResolution);
			tiff.SetField(TiffTag.YRESOLUTION, (double)bitmap.VerticalResolution);
			tiff.SetField(TiffTag.RESOLUTIONUNIT, ResUnit.INCH);
			if (samples == 1)
			{
				Color[] palette = bitmap.Palette.Entries;
				if (bitmap.PixelFormat == PixelFormat.Format1bppIndexed)
					tiff.SetField(TiffTag.PHOTOMETRIC, palette[0].GetBrightness() < palette[1].GetBrightness() ? Photometric.MINISBLACK : Photometric.MINISWHITE);
				else if (IsGrayPalette(bitmap))
					tiff.SetField(TiffTag.PHOTOMETRIC, Photometric.MINISBLACK);
				else
				{
					tiff.SetField(TiffTag.PHOTOMETRIC, Photometric.PALETTE);
					short[] red = new short[256], green = new short[256], blue = new short[256];
					for (int i = 0; i < palette.Length && i < 256; i++)
					{
						red[i] = (short)(palette[i].R * 257);
						green[i] = (short)(palette[i].G * 257);
						blue[i] = (short)(palette[i].B * 257);
					}
					tiff.SetField(TiffTag.COLORMAP, red, green, blue);
				}
			}
			else
				tiff.SetField(TiffTag.PHOTOMETRIC, Photometric.RGB);
			if (samples == 4)
				tiff.SetField(TiffTag.EXTRASAMPLES, 1, new short[] { (short)ExtraSample.UNASSALPHA });
			tiff.SetField(TiffTag.ROWSPERSTRIP, compression == TiffCompression.CompressionCCITT4 ? bitmap.Height : tiff.DefaultStripSize(0));
			if (iptc != null)
				SetIptc(tiff, iptc);
			byte[] bytes = ReadBytes(bitmap);
			int stride = Stride(bitmap), row = (bitmap.Width * Image.GetPixelFormatSize(bitmap.PixelFormat) + 7) / 8;
			byte[] line = new byte[row];
			for (int y = 0; y < bitmap.Height; y++)
			{
				Buffer.BlockCopy(bytes, y * stride, line, 0, row);
				if (samples > 1)
					SwapRedBlue(line, samples);
				tiff.WriteScanline(line, y);
			}
			tiff.WriteDirectory();
		}

		private static void SwapRedBlue(byte[] line, int samples)
		{
			for (int i = 0; i + 2 < line.Length; i += samples)
			{
				byte swap = line[i];
				line[i] = line[i + 2];
				line[i + 2] = swap;
			}
		}

		private static Picture ReadTiff(byte[] data)
		{
			Picture picture = new Picture();
			using (Tiff tiff = Tiff.ClientOpen("tiff", "r", new MemoryStream(data), new TiffStream()))
			{
				if (tiff == null)
					throw new IOException("Not a TIFF file");
				picture.Iptc = GetIptc(tiff);
				do
					picture.Pages.Add(ReadDirectory(tiff));
				while (tiff.ReadDirectory());
			}
			return picture;
		}

		/// <summary>Reads a page keeping its bit depth (1 bpp, 8 bpp grey or palette, RGB, RGBA); other layouts come as 32 bpp.</summary>
		private static Page ReadDirectory(Tiff tiff)
		{
			int width = tiff.GetField(TiffTag.IMAGEWIDTH)[0].ToInt(), height = tiff.GetField(TiffTag.IMAGELENGTH)[0].ToInt();
			int bits = Field(tiff, TiffTag.BITSPERSAMPLE, 1), samples = Field(tiff, TiffTag.SAMPLESPERPIXEL, 1);
			Photometric photometric = (Photometric)Field(tiff, TiffTag.PHOTOMETRIC, 0);
			Compression compression = (Compression)Field(tiff, TiffTag.COMPRESSION, 1);
			if (compression == Compression.JPEG && photometric == Photometric.YCBCR)
			{
				tiff.SetField(TiffTag.JPEGCOLORMODE, JpegColorMode.RGB);
				photometric = Photometric.RGB;
			}
			bool plain = !tiff.IsTiled() && Field(tiff, TiffTag.PLANARCONFIG, 1) == (int)PlanarConfig.CONTIG
				&& ((bits == 1 && samples == 1 && photometric <= Photometric.MINISBLACK)
				|| (bits == 8 && samples == 1 && (photometric <= Photometric.MINISBLACK || photometric == Photometric.PALETTE))
				|| (bits == 8 && (samples == 3 || samples == 4) && photometric == Photometric.RGB));
			Bitmap bitmap;
			if (plain)
			{
				bitmap = new Bitmap(width, height, bits == 1 ? PixelFormat.Format1bppIndexed : samples == 1 ? PixelFormat.Format8bppIndexed : samples == 3 ? PixelFormat.Format24bppRgb : PixelFormat.Format32bppArgb);
				if (samples == 1)
				{
					ColorPalette palette = bitmap.Palette;
					int last = palette.Entries.Length - 1;
					FieldValue[] map = photometric == Photometric.PALETTE ? tiff.GetField(TiffTag.COLORMAP) : null;
					for (int i = 0; i <= last; i++)
					{
						int gray = (photometric == Photometric.MINISWHITE ? last - i : i) * 255 / last;
						palette.Entries[i] = map == null ? Color.FromArgb(gray, gray, gray) : Color.FromArgb(map[0].ToShortArray()[i] >> 8 & 0xFF, map[1].ToShortArray()[i] >> 8 & 0xFF, map[2].ToShortArray()[i] >> 8 & 0xFF);
					}
					bitmap.Palette = palette;
				}
				int stride = Stride(bitmap), row = (width * bits * samples + 7) / 8;
				byte[] bytes = new byte[stride * height], line = new byte[Math.Max(row, tiff.ScanlineSize())];
				for (int y = 0; y < height; y++)
				{
					tiff.ReadScanline(line, y);
					if (samples > 1)
						SwapRedBlue(line, samples);
					Buffer.BlockCopy(line, 0, bytes, y * stride, row);
				}
				WriteBytes(bitmap, bytes);
			}
			else
			{
				int[] raster = new int[width * height];
				if (!tiff.ReadRGBAImageOriented(width, height, raster, Orientation.TOPLEFT))
					throw new IOException("Unsupported TIFF page");
				bitmap = new Bitmap(width, height, PixelFormat.Format32bppArgb);
				byte[] bytes = new byte[width * height * 4];
				for (int i = 0; i < raster.Length; i++)
				{
					bytes[i * 4] = (byte)(raster[i] >> 16);
					bytes[i * 4 + 1] = (byte)(raster[i] >> 8);
					bytes[i * 4 + 2] = (byte)raster[i];
					bytes[i * 4 + 3] = (byte)(raster[i] >> 24);
				}
				WriteBytes(bitmap, bytes);
			}
			FieldValue[] xres = tiff.GetField(TiffTag.XRESOLUTION), yres = tiff.GetField(TiffTag.YRESOLUTION);
			float unit = Field(tiff, TiffTag.RESOLUTIONUNIT, (int)ResUnit.INCH) == (int)ResUnit.CENTIMETER ? 2.54f : 1f;
			if (xres != null && xres[0].ToFloat() > 0)
				bitmap.SetResolution(xres[0].ToFloat() * unit, (yres != null && yres[0].ToFloat() > 0 ? yres[0].ToFloat() : xres[0].ToFloat()) * unit);
			return new Page { Bitmap = bitmap, Compression = (TiffCompression)(int)compression };
		}

		/// <summary>Decodes CCITT fax data (K &lt; 0: G4, else G3) by wrapping it as the single strip of a TIFF.</summary>
		internal static Bitmap ReadFax(byte[] data, int width, int height, int k)
		{
			MemoryStream stream = new MemoryStream();
			using (Tiff tiff = Tiff.ClientOpen("fax", "w", stream, new TiffStream()))
			{
				tiff.SetField(TiffTag.IMAGEWIDTH, width);
				tiff.SetField(TiffTag.IMAGELENGTH, height);
				tiff.SetField(TiffTag.BITSPERSAMPLE, 1);
				tiff.SetField(TiffTag.SAMPLESPERPIXEL, 1);
				tiff.SetField(TiffTag.PHOTOMETRIC, Photometric.MINISWHITE);
				tiff.SetField(TiffTag.COMPRESSION, k < 0 ? Compression.CCITTFAX4 : Compression.CCITTFAX3);
				if (k > 0)
					tiff.SetField(TiffTag.GROUP3OPTIONS, Group3Opt.ENCODING2D);
				tiff.SetField(TiffTag.ROWSPERSTRIP, height);
				tiff.WriteRawStrip(0, data, data.Length);
				tiff.WriteDirectory();
			}
			return ReadTiff(stream.ToArray()).Pages[0].Bitmap;
		}

		private static int Field(Tiff tiff, TiffTag tag, int fallback)
		{
			FieldValue[] value = tiff.GetField(tag) ?? tiff.GetFieldDefaulted(tag);
			return value == null ? fallback : value[0].ToInt();
		}

		#endregion
	}
}

// Stand-in for GdPicture14's GdPictureImaging: images held in memory by int id (shared by all instances,
// as the SDK's handles are), each a list of System.Drawing pages with one page selected.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;

namespace GdPicture14
{
	public partial class GdPictureImaging
	{
		internal class Page
		{
			public Bitmap Bitmap;
			public TiffCompression Compression = TiffCompression.TiffCompressionAUTO;
		}

		internal class Picture
		{
			public List<Page> Pages = new List<Page>();
			public int Current;
			/// <summary>The TIFF file this image was read from or saved to; page edits are written through to it.</summary>
			public string File;
			public bool WriteThrough;
			/// <summary>Pixels or pages changed since the image was read from File.</summary>
			public bool Modified;
			public List<KeyValuePair<IPTCTags, byte[]>> Iptc = new List<KeyValuePair<IPTCTags, byte[]>>();
			public IntPtr ScanLines;

			public Bitmap Bitmap
			{
				get { return Pages[Current].Bitmap; }
				set { Pages[Current].Bitmap = value; Modified = true; }
			}
		}

		private static readonly ConcurrentDictionary<int, Picture> s_Pictures = new ConcurrentDictionary<int, Picture>();
		private static int s_LastID;
		private GdPictureStatus m_Stat = GdPictureStatus.OK;

		internal static Picture Get(int ImageID)
		{
			Picture picture;
			return s_Pictures.TryGetValue(ImageID, out picture) ? picture : null;
		}

		internal static int Add(Picture picture)
		{
			// libgdiplus gives new bitmaps 0 dpi, which it refuses to copy; such pages count as 96 dpi.
			foreach (Page page in picture.Pages)
				if (page.Bitmap.HorizontalResolution <= 0 || page.Bitmap.VerticalResolution <= 0)
					page.Bitmap.SetResolution(96, 96);
			int id = Interlocked.Increment(ref s_LastID);
			s_Pictures[id] = picture;
			return id;
		}

		internal static int Add(Bitmap bitmap)
		{
			Picture picture = new Picture();
			picture.Pages.Add(new Page { Bitmap = bitmap });
			return Add(picture);
		}

		/// <summary>Runs an action on an image and keeps its status; an unknown id or a failing action gives an error status.</summary>
		private GdPictureStatus Do(int ImageID, Action<Picture> action)
		{
			Picture picture = Get(ImageID);
			if (picture == null)
				return m_Stat = GdPictureStatus.InvalidParameter;
			try
			{
				lock (picture)
					action(picture);
				return m_Stat = GdPictureStatus.OK;
			}
			catch (FileNotFoundException)
			{
				return m_Stat = GdPictureStatus.FileNotFound;
			}
			catch (Exception)
			{
				return m_Stat = GdPictureStatus.GenericError;
			}
		}

		private T Query<T>(int ImageID, Func<Picture, T> query)
		{
			T result = default(T);
			Do(ImageID, picture => result = query(picture));
			return result;
		}

		private int Create(Func<Picture> create)
		{
			try
			{
				int id = Add(create());
				m_Stat = GdPictureStatus.OK;
				return id;
			}
			catch (FileNotFoundException)
			{
				m_Stat = GdPictureStatus.FileNotFound;
			}
			catch (Exception)
			{
				m_Stat = GdPictureStatus.GenericError;
			}
			return 0;
		}

		private int Create(Func<Bitmap> create)
		{
			return Create(() =>
			{
				Picture picture = new Picture();
				picture.Pages.Add(new Page { Bitmap = create() });
				return picture;
			});
		}

		public GdPictureStatus GetStat()
		{
			return m_Stat;
		}

		public int CreateGdPictureImageFromFile(string FilePath, bool DirectAccess = false)
		{
			// DirectAccess is ignored in this stub, which always reads the whole file into memory
			// before building the pages, unlike GdPicture, which uses the flag to choose whether
			// the file is accessed directly.
			return Create(() => Load(FilePath));
		}

		/// <summary>Reads a TIFF (all pages, through LibTiff.NET) or any other image System.Drawing reads.</summary>
		internal static Picture Load(string FilePath)
		{
			byte[] data = System.IO.File.ReadAllBytes(FilePath);
			Picture picture;
			if (data.Length > 4 && ((data[0] == 'I' && data[1] == 'I') || (data[0] == 'M' && data[1] == 'M')))
			{
				picture = ReadTiff(data);
				picture.File = FilePath;
			}
			else
			{
				picture = new Picture();
				picture.Pages.Add(new Page { Bitmap = new Bitmap(new MemoryStream(data)) });
			}
			return picture;
		}

		public int CreateNewGdPictureImage(int Width, int Height, short BitDepth, Color BackColor)
		{
			return Create(() => NewBitmap(Width, Height, BitDepth, BackColor));
		}

		/// <summary>A bitmap of 1, 8 (grey), 24 or 32 bits filled with a colour, byte by byte: libgdiplus keeps a bitmap
		/// that was drawn on premultiplied, which loses colour under low alpha.</summary>
		internal static Bitmap NewBitmap(int Width, int Height, int BitDepth, Color BackColor)
		{
			PixelFormat format = BitDepth == 1 ? PixelFormat.Format1bppIndexed : BitDepth == 8 ? PixelFormat.Format8bppIndexed : BitDepth == 24 ? PixelFormat.Format24bppRgb : PixelFormat.Format32bppArgb;
			Bitmap bitmap = new Bitmap(Width, Height, format);
			int gray = Luminance(BackColor.R, BackColor.G, BackColor.B), step = Math.Max(1, Image.GetPixelFormatSize(format) / 8);
			byte[] pixel = BitDepth == 1 ? new[] { (byte)(gray >= 128 ? 0xFF : 0) } : BitDepth == 8 ? new[] { (byte)gray } : new[] { BackColor.B, BackColor.G, BackColor.R, BackColor.A };
			if (BitDepth <= 8)
				SetGrayPalette(bitmap);
			int stride = Stride(bitmap);
			byte[] bytes = new byte[stride * Height];
			for (int y = 0; y < Height; y++)
				for (int x = 0; x + step <= stride; x += step)
					Buffer.BlockCopy(pixel, 0, bytes, y * stride + x, step);
			WriteBytes(bitmap, bytes);
			return bitmap;
		}

		/// <summary>A new single-page image holding a copy of the selected page.</summary>
		public int CreateClonedGdPictureImage(int ImageID)
		{
			Picture picture = Get(ImageID);
			if (picture == null)
			{
				m_Stat = GdPictureStatus.InvalidParameter;
				return 0;
			}
			lock (picture)
				return Create(() => Copy(picture.Bitmap));
		}

		public GdPictureStatus ReleaseGdPictureImage(int ImageID)
		{
			Picture picture;
			if (!s_Pictures.TryRemove(ImageID, out picture))
				return m_Stat = GdPictureStatus.InvalidParameter;
			lock (picture)
			{
				foreach (Page page in picture.Pages)
					page.Bitmap.Dispose();
				if (picture.ScanLines != IntPtr.Zero)
					Marshal.FreeHGlobal(picture.ScanLines);
			}
			return m_Stat = GdPictureStatus.OK;
		}

		public int GetWidth(int ImageID)
		{
			return Query(ImageID, p => p.Bitmap.Width);
		}

		public int GetHeight(int ImageID)
		{
			return Query(ImageID, p => p.Bitmap.Height);
		}

		public int GetBitDepth(int ImageID)
		{
			return Query(ImageID, p => Image.GetPixelFormatSize(p.Bitmap.PixelFormat));
		}

		public int GetBitsPerPixel(int ImageID)
		{
			return GetBitDepth(ImageID);
		}

		public float GetHorizontalResolution(int ImageID)
		{
			return Query(ImageID, p => p.Bitmap.HorizontalResolution);
		}

		public GdPictureStatus SetHorizontalResolution(int ImageID, float Resolution)
		{
			return Do(ImageID, p => p.Bitmap.SetResolution(Resolution, p.Bitmap.VerticalResolution));
		}

		public GdPictureStatus SetVerticalResolution(int ImageID, float Resolution)
		{
			return Do(ImageID, p => p.Bitmap.SetResolution(p.Bitmap.HorizontalResolution, Resolution));
		}

		public int GetStride(int ImageID)
		{
			return Query(ImageID, p => Stride(p.Bitmap));
		}

		/// <summary>Pointers to the rows of the selected page (a copy that stays valid until the next call or the release).</summary>
		public IntPtr[] GetScanLines(int ImageID)
		{
			return Query(ImageID, p =>
			{
				byte[] bytes = ReadBytes(p.Bitmap);
				if (p.ScanLines != IntPtr.Zero)
					Marshal.FreeHGlobal(p.ScanLines);
				p.ScanLines = Marshal.AllocHGlobal(Math.Max(1, bytes.Length));
				Marshal.Copy(bytes, 0, p.ScanLines, bytes.Length);
				IntPtr[] rows = new IntPtr[p.Bitmap.Height];
				int stride = Stride(p.Bitmap);
				for (int y = 0; y < rows.Length; y++)
					rows[y] = p.ScanLines + y * stride;
				return rows;
			});
		}

		/// <summary>The pixels of an area, row after row, each row (Width * bits per pixel + 7) / 8 bytes in memory order.</summary>
		public GdPictureStatus GetPixelArrayByte(int ImageID, ref byte[] Pixels, int Left, int Top, int Width, int Height)
		{
			byte[] result = Pixels;
			GdPictureStatus status = Do(ImageID, p =>
			{
				int bits = Image.GetPixelFormatSize(p.Bitmap.PixelFormat), stride = Stride(p.Bitmap), row = (Width * bits + 7) / 8;
				byte[] bytes = ReadBytes(p.Bitmap);
				if (result == null || result.Length < row * Height)
					result = new byte[row * Height];
				for (int y = 0; y < Height; y++)
					Buffer.BlockCopy(bytes, (Top + y) * stride + Left * bits / 8, result, y * row, row);
			});
			Pixels = result;
			return status;
		}

		public GdPictureStatus SetPixelArrayByte(int ImageID, byte[] Pixels, int Left, int Top, int Width, int Height)
		{
			return Do(ImageID, p =>
			{
				int bits = Image.GetPixelFormatSize(p.Bitmap.PixelFormat), stride = Stride(p.Bitmap), row = (Width * bits + 7) / 8;
				byte[] bytes = ReadBytes(p.Bitmap);
				for (int y = 0; y < Height; y++)
					Buffer.BlockCopy(Pixels, y * row, bytes, (Top + y) * stride + Left * bits / 8, row);
				WriteBytes(p.Bitmap, bytes);
				p.Modified = true;
			});
		}

		public Bitmap GetBitmapFromGdPictureImage(int ImageID)
		{
			return Query(ImageID, p => Copy(p.Bitmap));
		}

		public int GetPageCount(int ImageID)
		{
			return Query(ImageID, p => p.Pages.Count);
		}

		public GdPictureStatus SelectPage(int ImageID, int Page)
		{
			Picture picture = Get(ImageID);
			if (picture == null || Page < 1 || Page > picture.Pages.Count)
				return m_Stat = GdPictureStatus.InvalidParameter;
			picture.Current = Page - 1;
			return m_Stat = GdPictureStatus.OK;
		}

		public GdPictureStatus Rotate(int ImageID, RotateFlipType Rotation)
		{
			return RotateFlip(ImageID, Rotation);
		}

		public GdPictureStatus RotateFlip(int ImageID, RotateFlipType Rotation)
		{
			return Do(ImageID, p =>
			{
				Bitmap source = p.Bitmap;
				p.Bitmap = Turned(source, Rotation);
				source.Dispose();
			});
		}

		/// <summary>Scales the selected page by a percentage, keeping its bit depth.</summary>
		public GdPictureStatus Scale(int ImageID, float ScalePercent, InterpolationMode Interpolation)
		{
			return Do(ImageID, p =>
			{
				Bitmap source = p.Bitmap;
				int width = Math.Max(1, (int)Math.Round(source.Width * ScalePercent / 100)), height = Math.Max(1, (int)Math.Round(source.Height * ScalePercent / 100));
				Bitmap scaled = Draw(source, width, height, Interpolation, null);
				p.Bitmap = SameDepth(scaled, source.PixelFormat);
				source.Dispose();
			});
		}

		public GdPictureStatus ConvertTo1Bpp(int ImageID, byte Threshold)
		{
			return Do(ImageID, p =>
			{
				Bitmap source = p.Bitmap;
				p.Bitmap = ToIndexed(source, PixelFormat.Format1bppIndexed, Threshold);
				source.Dispose();
			});
		}

		public GdPictureStatus ConvertTo8BppGrayScale(int ImageID)
		{
			return Do(ImageID, p =>
			{
				Bitmap source = p.Bitmap;
				p.Bitmap = ToIndexed(source, PixelFormat.Format8bppIndexed, 0);
				source.Dispose();
			});
		}

		/// <summary>A new image: the selected page scaled to fit Width x Height.</summary>
		public int CreateThumbnail(int ImageID, int Width, int Height)
		{
			Picture picture = Get(ImageID);
			if (picture == null || Width < 1 || Height < 1)
			{
				m_Stat = GdPictureStatus.InvalidParameter;
				return 0;
			}
			lock (picture)
				return Create(() =>
				{
					Bitmap source = picture.Bitmap;
					double scale = Math.Min((double)Width / source.Width, (double)Height / source.Height);
					return Draw(source, Math.Max(1, (int)(source.Width * scale)), Math.Max(1, (int)(source.Height * scale)), InterpolationMode.HighQualityBilinear, null);
				});
		}

		/// <summary>A page is blank when less than 0.02 % of it (margins aside) is ink: dark or clearly coloured pixels.</summary>
		public bool IsBlank(int ImageID)
		{
			return Query(ImageID, p =>
			{
				Bitmap bitmap = p.Bitmap;
				byte[] bgra = ReadBytes32(bitmap);
				int marginX = bitmap.Width / 40, marginY = bitmap.Height / 40, ink = 0, count = 0;
				for (int y = marginY; y < bitmap.Height - marginY; y++)
					for (int x = marginX; x < bitmap.Width - marginX; x++, count++)
					{
						int i = (y * bitmap.Width + x) * 4;
						byte b = bgra[i], g = bgra[i + 1], r = bgra[i + 2];
						if (Luminance(r, g, b) < 200 || Math.Max(r, Math.Max(g, b)) - Math.Min(r, Math.Min(g, b)) > 60)
							ink++;
					}
				return ink <= count * 0.0002;
			});
		}

		/// <summary>Straightens the selected page: the angle (within 10 degrees) at which the dark pixels line up in the most distinct rows.</summary>
		public GdPictureStatus AutoDeskew(int ImageID)
		{
			return Do(ImageID, p =>
			{
				Bitmap source = p.Bitmap;
				byte[] bgra = ReadBytes32(source);
				int step = Math.Max(1, Math.Max(source.Width, source.Height) / 800);
				List<Point> dark = new List<Point>();
				for (int y = 0; y < source.Height; y += step)
					for (int x = 0; x < source.Width; x += step)
					{
						int i = (y * source.Width + x) * 4;
						if (Luminance(bgra[i + 2], bgra[i + 1], bgra[i]) < 128)
							dark.Add(new Point(x / step, y / step));
					}
				if (dark.Count < 20)
					return;
				int size = (source.Width + source.Height) / step + 2;
				double best = 0, bestScore = -1;
				for (double angle = -10; angle <= 10; angle += 0.2)
				{
					double sin = Math.Sin(angle * Math.PI / 180), cos = Math.Cos(angle * Math.PI / 180), score = 0;
					int[] rows = new int[2 * size];
					foreach (Point point in dark)
						rows[(int)(point.Y * cos - point.X * sin) + size]++;
					foreach (int n in rows)
						score += (double)n * n;
					if (score > bestScore + 1e-9 || (Math.Abs(score - bestScore) < 1e-9 && Math.Abs(angle) < Math.Abs(best)))
					{
						bestScore = score;
						best = angle;
					}
				}
				if (Math.Abs(best) < 0.1)
					return;
				Bitmap rotated = Draw(source, source.Width, source.Height, InterpolationMode.HighQualityBilinear, graphics =>
				{
					graphics.Clear(Color.White);
					graphics.TranslateTransform(source.Width / 2f, source.Height / 2f);
					graphics.RotateTransform((float)-best);
					graphics.TranslateTransform(-source.Width / 2f, -source.Height / 2f);
				});
				p.Bitmap = SameDepth(rotated, source.PixelFormat);
				source.Dispose();
			});
		}

		#region Pixel helpers

		internal static int Luminance(int r, int g, int b)
		{
			return (r * 299 + g * 587 + b * 114) / 1000;
		}

		internal static int Stride(Bitmap bitmap)
		{
			return (bitmap.Width * Image.GetPixelFormatSize(bitmap.PixelFormat) + 31) / 32 * 4;
		}

		internal static byte[] ReadBytes(Bitmap bitmap)
		{
			BitmapData data = bitmap.LockBits(new Rectangle(0, 0, bitmap.Width, bitmap.Height), ImageLockMode.ReadOnly, bitmap.PixelFormat);
			try
			{
				int stride = Stride(bitmap);
				byte[] bytes = new byte[stride * bitmap.Height];
				for (int y = 0; y < bitmap.Height; y++)
					Marshal.Copy(data.Scan0 + y * data.Stride, bytes, y * stride, stride);
				return bytes;
			}
			finally
			{
				bitmap.UnlockBits(data);
			}
		}

		internal static void WriteBytes(Bitmap bitmap, byte[] bytes)
		{
			BitmapData data = bitmap.LockBits(new Rectangle(0, 0, bitmap.Width, bitmap.Height), ImageLockMode.WriteOnly, bitmap.PixelFormat);
			try
			{
				int stride = Stride(bitmap);
				for (int y = 0; y < bitmap.Height; y++)
					Marshal.Copy(bytes, y * stride, data.Scan0 + y * data.Stride, stride);
			}
			finally
			{
				bitmap.UnlockBits(data);
			}
		}

		/// <summary>The pixels as 32 bpp BGRA, Width * 4 bytes a row.</summary>
		internal static byte[] ReadBytes32(Bitmap bitmap)
		{
			if (bitmap.PixelFormat == PixelFormat.Format32bppArgb)
				return ReadBytes(bitmap);
			using (Bitmap copy = Draw(bitmap, bitmap.Width, bitmap.Height, InterpolationMode.NearestNeighbor, null))
				return ReadBytes(copy);
		}

		internal static void SetGrayPalette(Bitmap bitmap)
		{
			ColorPalette palette = bitmap.Palette;
			int last = palette.Entries.Length - 1;
			for (int i = 0; i <= last; i++)
				palette.Entries[i] = Color.FromArgb(i * 255 / last, i * 255 / last, i * 255 / last);
			bitmap.Palette = palette;
		}

		internal static Bitmap Copy(Bitmap bitmap)
		{
			Bitmap copy = bitmap.Clone(new Rectangle(0, 0, bitmap.Width, bitmap.Height), bitmap.PixelFormat);
			copy.SetResolution(bitmap.HorizontalResolution, bitmap.VerticalResolution);
			return copy;
		}

		/// <summary>Draws a bitmap into a new 32 bpp bitmap of the given size with the same resolution.</summary>
		internal static Bitmap Draw(Bitmap source, int width, int height, InterpolationMode interpolation, Action<Graphics> prepare)
		{
			Bitmap target = new Bitmap(width, height, PixelFormat.Format32bppArgb);
			target.SetResolution(source.HorizontalResolution, source.VerticalResolution);
			using (Graphics graphics = Graphics.FromImage(target))
			{
				graphics.InterpolationMode = interpolation;
				graphics.PixelOffsetMode = PixelOffsetMode.Half;
				if (prepare == null)
					graphics.CompositingMode = CompositingMode.SourceCopy;
				else
					prepare(graphics);
				graphics.DrawImage(source, new Rectangle(0, 0, width, height), 0, 0, source.Width, source.Height, GraphicsUnit.Pixel);
			}
			return target;
		}

		/// <summary>A 32 bpp bitmap brought to 1 bpp, 8 bpp grey, 24 bpp (any other format) or left at 32 bpp.</summary>
		internal static Bitmap SameDepth(Bitmap bitmap, PixelFormat format)
		{
			if (format == PixelFormat.Format1bppIndexed || format == PixelFormat.Format8bppIndexed)
			{
				Bitmap indexed = ToIndexed(bitmap, format, 128);
				bitmap.Dispose();
				return indexed;
			}
			if (format == PixelFormat.Format32bppArgb)
				return bitmap;
			Bitmap copy = new Bitmap(bitmap.Width, bitmap.Height, PixelFormat.Format24bppRgb);
			copy.SetResolution(bitmap.HorizontalResolution, bitmap.VerticalResolution);
			using (Graphics graphics = Graphics.FromImage(copy))
				graphics.DrawImage(bitmap, new Rectangle(0, 0, bitmap.Width, bitmap.Height), 0, 0, bitmap.Width, bitmap.Height, GraphicsUnit.Pixel);
			bitmap.Dispose();
			return copy;
		}

		/// <summary>A turned (clockwise) and flipped copy, made pixel by pixel: libgdiplus's RotateFlip crashes on some bitmaps.</summary>
		internal static Bitmap Turned(Bitmap source, RotateFlipType rotation)
		{
			int turns = (int)rotation & 3, width = source.Width, height = source.Height, bits = Image.GetPixelFormatSize(source.PixelFormat), size = bits / 8;
			bool flip = (int)rotation >= 4;
			int newWidth = turns % 2 == 1 ? height : width, newHeight = turns % 2 == 1 ? width : height;
			Bitmap target = new Bitmap(newWidth, newHeight, source.PixelFormat);
			if (bits <= 8)
				target.Palette = source.Palette;
			if (turns % 2 == 1)
				target.SetResolution(source.VerticalResolution, source.HorizontalResolution);
			else
				target.SetResolution(source.HorizontalResolution, source.VerticalResolution);
			byte[] from = ReadBytes(source), to = new byte[Stride(target) * newHeight];
			int fromStride = Stride(source), toStride = Stride(target);
			for (int y = 0; y < height; y++)
				for (int x = 0; x < width; x++)
				{
					int nx = turns == 0 ? x : turns == 1 ? height - 1 - y : turns == 2 ? width - 1 - x : y;
					int ny = turns == 0 ? y : turns == 1 ? x : turns == 2 ? height - 1 - y : width - 1 - x;
					if (flip)
						nx = newWidth - 1 - nx;
					if (bits == 1)
					{
						if ((from[y * fromStride + x / 8] & (0x80 >> (x % 8))) != 0)
							to[ny * toStride + nx / 8] |= (byte)(0x80 >> (nx % 8));
					}
					else
						for (int i = 0; i < size; i++)
							to[ny * toStride + nx * size + i] = from[y * fromStride + x * size + i];
				}
			WriteBytes(target, to);
			return target;
		}

		/// <summary>Black and white by a luminance threshold, or 8 bpp grey.</summary>
		internal static Bitmap ToIndexed(Bitmap source, PixelFormat format, int threshold)
		{
			byte[] bgra = ReadBytes32(source);
			Bitmap target = new Bitmap(source.Width, source.Height, format);
			target.SetResolution(source.HorizontalResolution, source.VerticalResolution);
			SetGrayPalette(target);
			int stride = Stride(target);
			byte[] bytes = new byte[stride * source.Height];
			for (int y = 0; y < source.Height; y++)
				for (int x = 0; x < source.Width; x++)
				{
					int i = (y * source.Width + x) * 4, gray = Luminance(bgra[i + 2], bgra[i + 1], bgra[i]);
					if (format == PixelFormat.Format8bppIndexed)
						bytes[y * stride + x] = (byte)gray;
					else if (gray >= threshold)
						bytes[y * stride + x / 8] |= (byte)(0x80 >> (x % 8));
				}
			WriteBytes(target, bytes);
			return target;
		}

		#endregion
	}
}

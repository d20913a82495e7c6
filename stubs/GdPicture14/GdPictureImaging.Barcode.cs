// Stand-in for GdPicture14's 1D barcode reader of GdPictureImaging: hands the page on to ZXing.Net.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using ZXing;

namespace GdPicture14
{
	public partial class GdPictureImaging
	{
		private static readonly Dictionary<Barcode1DReaderType, BarcodeFormat> s_Symbologies = new Dictionary<Barcode1DReaderType, BarcodeFormat>
		{
			{ Barcode1DReaderType.Barcode1DReaderCode39, BarcodeFormat.CODE_39 },
			{ Barcode1DReaderType.Barcode1DReaderCode93, BarcodeFormat.CODE_93 },
			{ Barcode1DReaderType.Barcode1DReaderCode128, BarcodeFormat.CODE_128 },
			{ Barcode1DReaderType.Barcode1DReaderEAN13, BarcodeFormat.EAN_13 },
			{ Barcode1DReaderType.Barcode1DReaderEAN8, BarcodeFormat.EAN_8 },
			{ Barcode1DReaderType.Barcode1DReaderUPCA, BarcodeFormat.UPC_A },
			{ Barcode1DReaderType.Barcode1DReaderUPCE, BarcodeFormat.UPC_E },
			{ Barcode1DReaderType.Barcode1DReaderInterleaved2of5, BarcodeFormat.ITF },
			{ Barcode1DReaderType.Barcode1DReaderCodabar, BarcodeFormat.CODABAR }
		};

		private Result[] m_Barcodes = new Result[0];

		/// <summary>Reads the 1D barcodes of the given types (None: all types) on the selected page, or inside Area when it is not empty.</summary>
		public GdPictureStatus Barcode1DReaderDoScan(int ImageID, Barcode1DReaderType Types, Rectangle Area = default(Rectangle))
		{
			Result[] found = null;
			GdPictureStatus status = Do(ImageID, p =>
			{
				Bitmap page = p.Bitmap;
				Rectangle area = Area.IsEmpty ? new Rectangle(0, 0, page.Width, page.Height) : Rectangle.Intersect(Area, new Rectangle(0, 0, page.Width, page.Height));
				byte[] bgra = ReadBytes32(page), pixels = new byte[area.Width * area.Height * 4];
				for (int y = 0; y < area.Height; y++)
					Buffer.BlockCopy(bgra, ((area.Top + y) * page.Width + area.Left) * 4, pixels, y * area.Width * 4, area.Width * 4);
				BarcodeReaderGeneric reader = new BarcodeReaderGeneric { AutoRotate = true };
				reader.Options.TryHarder = true;
				reader.Options.PossibleFormats = s_Symbologies.Where(entry => Types == Barcode1DReaderType.Barcode1DReaderNone || (Types & entry.Key) != 0).Select(entry => entry.Value).ToList();
				found = reader.DecodeMultiple(new RGBLuminanceSource(pixels, area.Width, area.Height, RGBLuminanceSource.BitmapFormat.BGRA32)) ?? new Result[0];
			});
			m_Barcodes = found ?? new Result[0];
			return status;
		}

		public int Barcode1DReaderGetBarcodeCount()
		{
			return m_Barcodes.Length;
		}

		/// <summary>The value of the barcode at a 1-based index.</summary>
		public string Barcode1DReaderGetBarcodeValue(int Index)
		{
			return m_Barcodes[Index - 1].Text;
		}

		public Barcode1DReaderType Barcode1DReaderGetBarcodeType(int Index)
		{
			return s_Symbologies.First(entry => entry.Value == m_Barcodes[Index - 1].BarcodeFormat).Key;
		}

		public void Barcode1DReaderClear()
		{
			m_Barcodes = new Result[0];
		}
	}
}

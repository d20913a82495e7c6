// Stand-in for GdPicture14's enums and the document-format helper: the values paperCMD names or casts.
using System.IO;

namespace GdPicture14
{
	/// <summary>TIFF compressions; the values are the TIFF Compression tag's codes, TiffCompressionAUTO picks per page.</summary>
	public enum TiffCompression
	{
		TiffCompressionAUTO = 0,
		TiffCompressionNONE = 1,
		CompressionCCITT4 = 4,
		TiffCompressionLZW = 5,
		TiffCompressionJPEG = 7
	}

	/// <summary>Image compressions inside a PDF.</summary>
	public enum PdfCompression
	{
		PdfCompressionNone = 0,
		PdfCompressionFlate = 1,
		PdfCompressionCCITT4 = 2,
		PdfCompressionJPEG = 3,
		PdfCompressionJBIG2 = 4,
		PdfCompressionJPEG2000 = 5
	}

	public enum PdfConformance
	{
		PDF = 0,
		PDF_A_1b = 1
	}

	public enum PdfAdvancedImageCompression
	{
		PdfAdvancedImageCompressionNone = 0
	}

	/// <summary>The DocMDP permission of a certifying signature (PDF reference, 8.7.2).</summary>
	public enum PdfSignatureCertificationLevel
	{
		NotCertified = 0,
		NoChanges = 1,
		FormFilling = 2,
		FormFillingAndAnnotations = 3
	}

	/// <summary>IPTC-IIM record 2 dataset numbers; any dataset number (1-255) may be cast.</summary>
	public enum IPTCTags
	{
		DateCreated = 55,
		TimeCreated = 60
	}

	public enum DocumentFormat
	{
		DocumentFormatUNKNOWN = 0,
		DocumentFormatTIFF = 5,
		DocumentFormatPDF = 100
	}

	public static class GdPictureDocumentUtilities
	{
		/// <summary>The format of a file by its first bytes: TIFF, PDF or unknown.</summary>
		public static DocumentFormat GetDocumentFormat(string FilePath)
		{
			byte[] head = new byte[5];
			try
			{
				using (FileStream stream = File.OpenRead(FilePath))
					stream.Read(head, 0, head.Length);
			}
			catch (IOException)
			{
				return DocumentFormat.DocumentFormatUNKNOWN;
			}
			if ((head[0] == 'I' && head[1] == 'I' && head[2] == 42 && head[3] == 0) || (head[0] == 'M' && head[1] == 'M' && head[2] == 0 && head[3] == 42))
				return DocumentFormat.DocumentFormatTIFF;
			if (head[0] == '%' && head[1] == 'P' && head[2] == 'D' && head[3] == 'F')
				return DocumentFormat.DocumentFormatPDF;
			return DocumentFormat.DocumentFormatUNKNOWN;
		}
	}

	/// <summary>TWAIN session states, numbered as in the TWAIN specification.</summary>
	public enum TwainStatus
	{
		TWAIN_PRESESSION = 1,
		TWAIN_SM_LOADED = 2,
		TWAIN_SM_OPEN = 3,
		TWAIN_SOURCE_OPEN = 4
	}

	public enum TwainResultCode
	{
		TWRC_SUCCESS = 0,
		TWRC_FAILURE = 1
	}

	public enum TwainConditionCode
	{
		TWCC_SUCCESS = 0,
		TWCC_NODS = 3
	}

	/// <summary>The 1D barcode symbologies the reader looks for (flags, ZXing.Net decodes them).</summary>
	[System.Flags]
	public enum Barcode1DReaderType
	{
		Barcode1DReaderNone = 0,
		Barcode1DReaderCode39 = 1,
		Barcode1DReaderCode93 = 2,
		Barcode1DReaderCode128 = 4,
		Barcode1DReaderEAN13 = 8,
		Barcode1DReaderEAN8 = 16,
		Barcode1DReaderUPCA = 32,
		Barcode1DReaderUPCE = 64,
		Barcode1DReaderInterleaved2of5 = 128,
		Barcode1DReaderCodabar = 256
	}

	public enum DisplayQuality
	{
		DisplayQualityAutomatic
	}

	public enum MouseButton
	{
		MouseButtonLeft,
		MouseButtonRight
	}

	public enum PageDisplayMode
	{
		SinglePageView
	}

	public enum TextAlignment
	{
		TextAlignmentNear,
		TextAlignmentCenter,
		TextAlignmentFar
	}

	public enum ThumbnailAlignment
	{
		ThumbnailAlignmentVertical,
		ThumbnailAlignmentHorizontal
	}

	public enum ViewerDocumentAlignment
	{
		DocumentAlignmentMiddleCenter
	}

	public enum ViewerDocumentPosition
	{
		DocumentPositionMiddleCenter
	}

	public enum ViewerMouseMode
	{
		MouseModePan,
		MouseModeAreaSelection
	}

	public enum ViewerMouseWheelMode
	{
		MouseWheelModeZoom,
		MouseWheelModeVerticalScroll
	}

	public enum ViewerZoomMode
	{
		ZoomModeCustom,
		ZoomModeFitToViewer,
		ZoomModeWidthViewer
	}

	/// <summary>How a region is laid over the page: MASKPEN tints the page with the region's colour.</summary>
	public enum ForegroundMixMode
	{
		ForegroundMixModeMASKPEN
	}
}

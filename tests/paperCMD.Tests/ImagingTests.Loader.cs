using System.Drawing;
using System.IO;
using GdPicture14;
using paperCMD;
using Xunit;

// Opening a file for its first page. Left out of the build (see paperCMD.Tests.csproj) until
// ImageLoader compiles: it calls FileHandlingTif.LoadFirstImage, which comes with the documents issue.
public partial class ImagingTests
{
	/// <summary>A file of two pages, 300 x 200 and 120 x 160 pixels at 100 dpi, made through the stand-in.</summary>
	private string TwoPageFile(string extension)
	{
		// The first page differs from the second in size and depth (300 x 200 at 24 bits, 120 x
		// 160 at 1 bit), so a width and height of 300 x 200 show it was the first page that
		// loaded.
		int first = m_Imaging.CreateNewGdPictureImage(300, 200, 24, Color.LightBlue);
		int second = m_Imaging.CreateNewGdPictureImage(120, 160, 1, Color.White);
		foreach (int page in new[] { first, second })
		{
			m_Imaging.SetHorizontalResolution(page, 100);
			m_Imaging.SetVerticalResolution(page, 100);
		}
		string file = Path.Combine(m_Folder, "two pages" + extension);
		// Lower-cased so that ".PDF" also takes the PDF branch, as the third test case needs.
		if (extension.ToLowerInvariant() == ".pdf")
		{
			GdPicturePDF pdf = new GdPicturePDF();
			pdf.NewPDF(PdfConformance.PDF);
			pdf.AppendPageFromGdPictureImage(first, PdfAdvancedImageCompression.PdfAdvancedImageCompressionNone);
			pdf.AppendPageFromGdPictureImage(second, PdfAdvancedImageCompression.PdfAdvancedImageCompressionNone);
			Assert.Equal(GdPictureStatus.OK, pdf.SaveToFile(file));
			pdf.Dispose();
		}
		else
		{
			m_Imaging.SaveAsTIFF(first, file, TiffCompression.TiffCompressionLZW);
			Assert.Equal(GdPictureStatus.OK, m_Imaging.TiffAppendPageFromGdPictureImage(first, second, TiffCompression.CompressionCCITT4));
			// The multi-page file is closed through the first image before either image is
			// released.
			m_Imaging.TiffCloseMultiPageFile(first);
		}
		m_Imaging.ReleaseGdPictureImage(first);
		m_Imaging.ReleaseGdPictureImage(second);
		return file;
	}

	[Theory]
	[InlineData(".tif")]
	[InlineData(".pdf")]
	[InlineData(".PDF")]
	public void LoadFirstImageGivesTheFirstPage(string extension)
	{
		// ".PDF" checks that the loader does not depend on the case of the extension.
		int image = ImageLoader.LoadFirstImage(TwoPageFile(extension), m_Imaging);
		Assert.NotEqual(0, image);
		Assert.Equal(300, m_Imaging.GetWidth(image));
		Assert.Equal(200, m_Imaging.GetHeight(image));
		m_Imaging.ReleaseGdPictureImage(image);
	}
}

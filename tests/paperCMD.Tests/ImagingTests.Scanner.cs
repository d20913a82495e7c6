/*
 * Checks ScannerController against a folder of page images named by the scanner folder variable.
 * Each ScanSinglePage call returns the next page as an image ID, ScannerOpened reports the source
 * name, and an exhausted folder gives 0. With the variable unset, the call gives 0 and raises
 * ErrorOpenScanner.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using GdPicture14;
using paperCMD;
using Xunit;

// Scanning through ScannerController. Left out of the build (see paperCMD.Tests.csproj) until
// TwainExpress.cs compiles: its messages come from paperCMD.Properties.Resources (the helpers issue).
public partial class ImagingTests
{
	[Fact]
	public void ScanSinglePageTakesThePagesOfTheScannerFolderInOrder()
	{
		string scanner = Path.Combine(m_Folder, "scanner");
		Directory.CreateDirectory(scanner);
		// The two pages differ in width (210 and 297), so the width of each returned image shows
		// which file it came from and so the order.
		using (Bitmap page = new Bitmap(210, 297))
			page.Save(Path.Combine(scanner, "page1.png"), ImageFormat.Png);
		using (Bitmap page = new Bitmap(297, 210))
			page.Save(Path.Combine(scanner, "page2.png"), ImageFormat.Png);
		// Kept so finally can put it back, as environment variables are process-wide.
		string previous = Environment.GetEnvironmentVariable(GdPictureImaging.ScannerFolderVariable);
		try
		{
			Environment.SetEnvironmentVariable(GdPictureImaging.ScannerFolderVariable, scanner);
			ScannerController controller = new ScannerController("");
			string opened = null;
			controller.ScannerOpened += (sender, e) => opened = e.TwainSource;
			int first = controller.ScanSinglePage();
			Assert.Equal(210, m_Imaging.GetWidth(first));
			Assert.Equal(GdPictureImaging.ScannerSourceName, opened);
			int second = controller.ScanSinglePage();
			Assert.Equal(297, m_Imaging.GetWidth(second));
			// Only two files exist, so the third call gets no page and returns 0.
			Assert.Equal(0, controller.ScanSinglePage());
			m_Imaging.ReleaseGdPictureImage(first);
			m_Imaging.ReleaseGdPictureImage(second);

			// No scanner folder: no scanner, reported as an error opening it.
			Environment.SetEnvironmentVariable(GdPictureImaging.ScannerFolderVariable, null);
			string error = null;
			controller.ErrorOpenScanner += (sender, e) => error = e.Message;
			Assert.Equal(0, controller.ScanSinglePage());
			Assert.NotNull(error);
		}
		finally
		{
			Environment.SetEnvironmentVariable(GdPictureImaging.ScannerFolderVariable, previous);
		}
	}
}

using System;
using System.Drawing;
using System.IO;
using de.solleNix.paperCMD;
using de.solleNix.paperCMD.HCL;
using GdPicture14;
using Xunit;

// The image work of paperCMD through its own classes, on the GdPicture14 stand-in.
public partial class ImagingTests : IDisposable
{
	/// <summary>
	/// xUnit makes one instance per test, so each test gets its own folder. Dispose deletes it with
	/// everything in it.
	/// </summary>
	private readonly string m_Folder = Path.Combine(Path.GetTempPath(), "paperCMD-imaging-" + Guid.NewGuid().ToString("N"));
	private readonly GdPictureImaging m_Imaging = new GdPictureImaging();

	public ImagingTests()
	{
		Directory.CreateDirectory(m_Folder);
	}

	public void Dispose()
	{
		Directory.Delete(m_Folder, true);
	}

	/// <summary>
	/// This asks the table about all 2^24 colours at index r &lt;&lt; 16 | g &lt;&lt; 8 | b. For
	/// example (1, 2, 3) goes to 0x010203. That gives 16,777,216 entries per call.
	/// </summary>
	private static bool[] Colors(RGBfromHCLAccelerator accel)
	{
		bool[] colors = new bool[256 * 256 * 256];
		for (int r = 0; r < 256; r++)
			for (int g = 0; g < 256; g++)
				for (int b = 0; b < 256; b++)
					colors[(r << 16) | (g << 8) | b] = accel.getSimilarRGB((byte)r, (byte)g, (byte)b);
		return colors;
	}

	[Fact]
	public void MarkerColourTableSurvivesItsImageFile()
	{
		// The rainbow sets bits in every byte of the table, those kept in the image's alpha channel too.
		RGBfromHCLAccelerator saved = new RGBfromHCLAccelerator();
		saved.GenerateRainbow(40);
		ImageProcessor processor = new ImageProcessor(m_Imaging);
		string file = Path.Combine(m_Folder, "RGBfromHCL.png");
		int savedId = saved.SaveToFile(processor, file, 0);
		Assert.NotEqual(0, savedId);
		processor.ReleaseImage(savedId);

		RGBfromHCLAccelerator loaded = new RGBfromHCLAccelerator();
		int loadedId = loaded.LoadFromFile(processor, file);
		Assert.NotEqual(0, loadedId);
		processor.ReleaseImage(loadedId);
		// Every colour is compared, so a bit lost anywhere in the file shows.
		Assert.Equal(Colors(saved), Colors(loaded));

		// An image that is not a colour table is refused.
		int page = processor.CreateNewPictureImage(100, 50, 32, Color.White);
		// A plain white page is written under the table's file name.
		processor.SaveAsTIFF(page, file);
		processor.ReleaseImage(page);
		Assert.Equal(0, new RGBfromHCLAccelerator().LoadFromFile(processor, file));
	}
}

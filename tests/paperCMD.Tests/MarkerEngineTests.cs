/*
 * Draws pages with coloured rectangles as marker strokes, or with a Code 128 barcode, loads them
 * as images, runs PaperCOMMAND's marker detection or barcode reading on them and checks the
 * PageResult. The last test checks a reference validator on given text. Page and Stroke build the
 * image, and Detect wraps it in a PaperCMDSetting with the given colours, filling one PageResult
 * across all requested marker types. The red marker colour is static and gets its table in the
 * first instance's constructor, so later tests reuse it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using de.solleNix.paperCMD;
using GdPicture14;
using paperCMD;
using Xunit;

// The marker engine as the program drives it: pages drawn here, read by PaperCOMMAND on the GdPicture14 stand-in.
public class MarkerEngineTests : IDisposable
{
	/// <summary>
	/// Neither colour is the pure red of s_Red, so detection has to accept a near red through the
	/// colour's table, while the blue lies far from it.
	/// </summary>
	private static readonly Color Red = Color.FromArgb(245, 8, 8);
	private static readonly Color Blue = Color.FromArgb(20, 40, 230);
	private static ColorDefinition s_Red;

	private readonly string m_Folder = Path.Combine(Path.GetTempPath(), "paperCMD-marker-" + Guid.NewGuid().ToString("N"));
	private readonly GdPictureImaging m_Imaging = new GdPictureImaging();
	private readonly ImageProcessor m_Processor;

	public MarkerEngineTests()
	{
		Directory.CreateDirectory(m_Folder);
		m_Processor = new ImageProcessor(m_Imaging);
		// xUnit makes a new instance per test, so this check builds the table only once for the
		// whole class.
		if (s_Red == null)
		{
			// a marker colour without its table image gets its table built, as at the program's start
			s_Red = new ColorDefinition(Color.FromArgb(255, 0, 0));
			s_Red.GetKeyImage(m_Processor, m_Folder);
		}
	}

	public void Dispose()
	{
		Directory.Delete(m_Folder, true);
	}

	// A white 1000 x 1400 page with strokes (centre, length, thickness, angle, colour), loaded from a PNG file.
	private int Page(params object[][] strokes)
	{
		string file = Path.Combine(m_Folder, Guid.NewGuid().ToString("N") + ".png");
		using (Bitmap page = new Bitmap(1000, 1400))
		{
			using (Graphics g = Graphics.FromImage(page))
			{
				g.Clear(Color.White);
				foreach (object[] s in strokes)
				{
					// Without the reset, the translation and rotation of earlier strokes would add
					// up.
					g.ResetTransform();
					g.TranslateTransform((int)s[0], (int)s[1]);
					g.RotateTransform((int)s[4]);
					// The rectangle is centred on the origin, so after the transforms it sits
					// centred on (x, y) with its length along the rotated axis. For example,
					// Stroke(760, 700, 400, 30, -30, Red) covers -200..200 by -15..15 around (760,
					// 700).
					g.FillRectangle(new SolidBrush((Color)s[5]), -(int)s[2] / 2, -(int)s[3] / 2, (int)s[2], (int)s[3]);
				}
			}
			page.Save(file);
		}
		return m_Imaging.CreateGdPictureImageFromFile(file);
	}

	/// <summary>
	/// The element order must match the indexes Page reads, and the values are boxed as int and
	/// Color so its casts succeed.
	/// </summary>
	private static object[] Stroke(int x, int y, int length, int thickness, int angle, Color color)
	{
		return new object[] { x, y, length, thickness, angle, color };
	}

	// The detection values of a batch; Area[type].MarkerColor null takes the valid colour nearest a stroke's colour.
	private PageResult Detect(int imageId, List<ColorDefinition> colors, ColorDefinition markerColor, bool eraseMarker, params byte[] markerTypes)
	{
		AreaConfig areaConfig = default(AreaConfig);
		areaConfig.Area = new MarkerConfig[StaticDataAccess.IntAt(6)];
		areaConfig.Area[StaticDataAccess.IntAt(45)].MarkerColor = markerColor;
		PaperCMDSetting setting = new PaperCMDSetting(colors, 1000, 100, 60, 10, 3, areaConfig, eraseMarker, false, 0.5f, null);
		PaperCOMMAND command = new PaperCOMMAND(m_Processor, imageId, setting);
		PageResult result = new PageResult();
		foreach (byte markerType in markerTypes)
		{
			command.DetectMarker(markerType, ref result);
		}
		return result;
	}

	[Fact]
	public void RedStrokeIsFoundWithItsColourAndArea()
	{
		// a longer blue stroke beside it would be taken if it counted as red
		int page = Page(Stroke(760, 700, 400, 30, -30, Red), Stroke(300, 1100, 600, 30, 0, Blue));
		PageResult result = Detect(page, new List<ColorDefinition> { s_Red }, s_Red, false, 100);

		MarkerStroke stroke = result.Markers[100];
		Assert.Equal(5, stroke.Area); // the right one of the middle row of the nine areas
		Assert.Equal(Red, Color.FromArgb(result.GetR(100), result.GetG(100), result.GetB(100)));
		// The 400 px stroke must measure within 4 px, and its 30 px thickness within -2 to +3 px.
		Assert.InRange(stroke.Length, 396, 404);
		Assert.InRange(stroke.Thickness, 28, 33);
	}

	[Fact]
	public void BlueStrokeIsNotTakenForRed()
	{
		int page = Page(Stroke(500, 700, 400, 30, 0, Blue));
		PageResult result = Detect(page, new List<ColorDefinition> { s_Red }, null, false, 100);
		Assert.Empty(result.Markers);
	}

	[Fact]
	public void StrokesOutsideTheLengthOrThicknessLimitsAreRejected()
	{
		// Per the test's name, each red stroke breaks a length or thickness limit: 60 px long, 90
		// px thick, or 1100 px long and vertical.
		int page = Page(Stroke(300, 300, 60, 20, 0, Red), Stroke(500, 800, 400, 90, 0, Red), Stroke(900, 700, 1100, 40, 90, Red));
		PageResult result = Detect(page, new List<ColorDefinition> { s_Red }, s_Red, false, 100);
		Assert.Empty(result.Markers);
	}

	[Fact]
	public void EraseMarkerWhitensTheStroke()
	{
		int page = Page(Stroke(500, 300, 400, 30, 10, Red), Stroke(500, 1000, 400, 30, 0, Blue));
		Detect(page, new List<ColorDefinition> { s_Red }, s_Red, true, 100);

		using (Bitmap erased = m_Imaging.GetBitmapFromGdPictureImage(page))
		{
			Assert.Equal(Color.White.ToArgb(), erased.GetPixel(500, 300).ToArgb());
			// (690, 333) lies about 193 px along the 10° stroke from (500, 300) and under 1 px off
			// its axis, so the erase must reach the end of a rotated stroke.
			Assert.Equal(Color.White.ToArgb(), erased.GetPixel(690, 333).ToArgb());
			Assert.Equal(Blue.ToArgb(), erased.GetPixel(500, 1000).ToArgb());
		}
	}

	[Fact]
	public void CalibrationGivesEachMarkerTheColourOfItsStroke()
	{
		// RunMarkerDetectionTest: the marker colours without tables and a background whose table is a rainbow
		ColorDefinition background = new ColorDefinition();
		background.Accel.GenerateRainbow(5);
		List<ColorDefinition> colors = new List<ColorDefinition> { new ColorDefinition(Color.FromArgb(255, 128, 128)), new ColorDefinition(Color.FromArgb(128, 128, 255)), new ColorDefinition(Color.FromArgb(128, 255, 128)), background };
		int page = Page(Stroke(500, 300, 400, 30, 0, Blue), Stroke(500, 900, 400, 30, 0, Red));
		PageResult result = Detect(page, colors, null, false, 100, 101, 102);

		// With no marker colour set, each reported colour is that of the stroke found: red for
		// type 100 and blue for type 101, even though blue is drawn first.
		Assert.Equal(Red, Color.FromArgb(result.GetR(100), result.GetG(100), result.GetB(100)));
		Assert.Equal(Blue, Color.FromArgb(result.GetR(101), result.GetG(101), result.GetB(101)));
		Assert.False(result.Markers.ContainsKey(102));
	}

	[Fact]
	public void BarcodeOfTheAreaIsReadAndIsThePagesReference()
	{
		string file = Path.Combine(m_Folder, "barcode.png");
		ZXing.BarcodeWriter writer = new ZXing.BarcodeWriter { Format = ZXing.BarcodeFormat.CODE_128 };
		writer.Options.Width = 500;
		writer.Options.Height = 120;
		using (Bitmap page = new Bitmap(1000, 1400))
		using (Graphics g = Graphics.FromImage(page))
		using (Bitmap code = writer.Write("REF-4711"))
		{
			g.Clear(Color.White);
			g.DrawImage(code, 400, 600, code.Width, code.Height);
			page.Save(file);
		}
		// A null setting is passed, and the barcode read below still works without one.
		PaperCOMMAND command = new PaperCOMMAND(m_Processor, m_Imaging.CreateGdPictureImageFromFile(file), null);
		PageResult result = new PageResult();
		command.ReadBarcodes(4, new BarCodeSetting { Type = Barcode1DReaderType.Barcode1DReaderCode128 }, ref result);

		// The barcode is stored under the area number given to ReadBarcodes.
		Assert.Equal(new KeyValuePair<int, string>(4, "REF-4711"), Assert.Single(result.Barcodes));
		Assert.Equal("REF-4711", new PasstroughDocumentReferenceValidator().ExtractValue(result));
	}

	[Fact]
	public void RegexValidatorFindsTheReferenceInTheOcrText()
	{
		DocumentReferenceValidationSetting setting = new DocumentReferenceValidationSetting { OCRValidationType = OCRValidator.Regex, CustomValidator = @"INV-\d{4}" };
		DocumentReferenceValidator validator = DocumentReferenceValidator.Create(setting);
		Assert.IsType<RegexDocumentReferenceValidator>(validator);

		PageResult page = new PageResult { OcrText = "Invoice inv-2024 of 3 May" };
		Assert.True(validator.Validate(page));
		// The pattern is uppercase and the text lowercase, yet it matches and the text is returned
		// as found, so the match ignores case.
		Assert.Equal("inv-2024", validator.ExtractValue(page));
		Assert.False(validator.Validate(new PageResult { OcrText = "Invoice of 3 May" }));
	}
}

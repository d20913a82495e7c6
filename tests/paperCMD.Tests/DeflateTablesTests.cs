/*
 * Checks the program's own Inflater against the framework's DeflateStream, together with the
 * constants EmbeddedData serves, the colour accelerator and the fit of a rectangle by rotating
 * calipers. Pack writes raw deflate with the framework's encoder, and Unpack reads it back through
 * Inflater into a byte array. A round trip through both is therefore a check that the two agree.
 * Hand-made and damaged streams check single block kinds and the errors Inflater raises.
 */
using System;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Linq;
using de.solleNix.paperCMD;
using de.solleNix.paperCMD.HCL;
using Xunit;

public class DeflateTablesTests
{
	private static byte[] Unpack(byte[] packed)
	{
		using (Stream unpacked = Inflater.Decompress(new MemoryStream(packed)))
		{
			MemoryStream copy = new MemoryStream();
			unpacked.CopyTo(copy);
			return copy.ToArray();
		}
	}

	private static byte[] Pack(byte[] data, CompressionLevel level)
	{
		MemoryStream packed = new MemoryStream();
		// Disposing the DeflateStream writes the final block, so ToArray comes after the using
		// block; leaveOpen keeps packed usable after that.
		using (DeflateStream deflate = new DeflateStream(packed, level, true))
		{
			deflate.Write(data, 0, data.Length);
		}
		return packed.ToArray();
	}

	[Fact]
	public void InflaterUnpacksStoredFixedAndDynamicBlocks()
	{
		// Stored: random bytes do not compress; fixed: a short text; dynamic: a long repetitive text.
		Random random = new Random(7);
		byte[] noise = new byte[70000];
		random.NextBytes(noise);
		byte[] shortText = System.Text.Encoding.ASCII.GetBytes("paperCMD paperCMD");
		byte[] longText = new byte[50000];
		for (int i = 0; i < longText.Length; i++)
		{
			// Cycles through the 29 characters of the phrase and adds 0, 1 or 2, changing every
			// 997 bytes: i = 0 gives 'm', i = 997 gives the phrase's character at 997 % 29 plus 1.
			longText[i] = (byte)("marker stroke, barcode, area "[i % 29] + (i / 997) % 3);
		}
		foreach (byte[] data in new[] { noise, shortText, longText })
		{
			// The Optimal encoder chooses the block kinds itself; the three inputs lead it to
			// different kinds.
			Assert.Equal(data, Unpack(Pack(data, CompressionLevel.Optimal)));
		}
		// A block of each kind by hand: stored "ab", fixed "a" (BFINAL, BTYPE=01).
		Assert.Equal(new byte[] { 0x61, 0x62 }, Unpack(new byte[] { 0x01, 0x02, 0x00, 0xFD, 0xFF, 0x61, 0x62 }));
		Assert.Equal(new byte[] { 0x61 }, Unpack(new byte[] { 0x4B, 0x04, 0x00 }));
	}

	[Fact]
	public void InflaterRejectsCorruptStreams()
	{
		// Each of the three damaged inputs must raise InvalidDataException, the last being the
		// first half of a valid stream of 1000 zero bytes, rather than yield short output.
		Assert.Throws<InvalidDataException>(() => Unpack(new byte[] { 0x07 }));
		Assert.Throws<InvalidDataException>(() => Unpack(new byte[] { 0x01, 0x02, 0x00, 0x00, 0x00, 0x61, 0x62 }));
		byte[] packed = Pack(new byte[1000], CompressionLevel.Optimal);
		Assert.Throws<InvalidDataException>(() => Unpack(packed.Take(packed.Length / 2).ToArray()));
	}

	[Fact]
	public void EmbeddedDataServesTheTablesOfItsCallers()
	{
		// Value 12 must be 256 * 256 * 256 / 8 = 2,097,152, and must equal the product of values
		// 16 and 17 times 4.
		Assert.Equal(256 * 256 * 256 / 8, EmbeddedData.GetIntValue(12));
		Assert.Equal(EmbeddedData.GetIntValue(12), EmbeddedData.GetIntValue(16) * EmbeddedData.GetIntValue(17) * 4);
		// Degrees per radian, compared to 10 decimal places.
		Assert.Equal(180 / Math.PI, EmbeddedData.GetDoubleValue(3), 10);
		Assert.Equal(90f, EmbeddedData.GetFloatValue(2));
	}

	[Fact]
	public void AcceleratorForRedAcceptsRedsOnly()
	{
		RGBfromHCLAccelerator accel = new RGBfromHCLAccelerator();
		int lastProgress = -1;
		// The last progress reported must lie between 90 and 100, which shows the progress
		// callback ran to the end of the build.
		accel.GenerateFromRGB(Color.FromArgb(255, 0, 0), 20, p => lastProgress = p, 5);
		Assert.InRange(lastProgress, 90, 100);
		Assert.True(accel.getSimilarRGB(255, 0, 0));
		Assert.True(accel.getSimilarRGB(Color.FromArgb(245, 8, 8)));
		Assert.True(accel.getSimilarRGB(255, 60, 60));
		Assert.False(accel.getSimilarRGB(0, 0, 255));
		Assert.False(accel.getSimilarRGB(0, 0, 0));
		Assert.False(accel.getSimilarRGB(255, 255, 255));
		Assert.False(accel.getSimilarRGB(128, 128, 128));
		Assert.False(accel.getSimilarRGB(0, 200, 0));
	}

	[Fact]
	public void RotatingCalipersMeasureARotatedRectangle()
	{
		// A 100 x 20 rectangle turned by 30 degrees, its corners in hull order.
		double a = Math.PI / 6;
		// Turns (x, y) by 30 degrees about (200, 200) and rounds to whole pixels: corner(100, 0)
		// lands at (287, 250), so the measured sides may be off by about a pixel, hence the
		// ranges.
		Func<double, double, Point> corner = (x, y) => new Point(
			(int)Math.Round(200 + x * Math.Cos(a) - y * Math.Sin(a)),
			(int)Math.Round(200 + x * Math.Sin(a) + y * Math.Cos(a)));
		Point[] hull = { corner(0, 0), corner(0, 20), corner(100, 20), corner(100, 0) };
		RotatingCalipers calipers = new RotatingCalipers(hull, hull.Length);
		Point[] rect;
		calipers.GetSmallestRect(out rect);
		float width, height, angle;
		calipers.GetGeometry(out width, out height, out angle);
		Assert.Equal(4, rect.Length);
		Assert.InRange(width, 19f, 21f);
		Assert.InRange(height, 99f, 101f);
		// The angle of a side to the x axis, folded into a quadrant.
		Assert.True(Math.Abs(angle % 90 - 30) < 1.5 || Math.Abs(angle % 90 - 60) < 1.5, "angle " + angle);
	}
}

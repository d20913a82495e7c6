using System;
using System.IO;
using paperCMD;
using Xunit;

// The program's start: the first start writes the default settings beside the exe (with the marker colours' tables as images),
// the next start reads them back as they were.
public class StartTests
{
	// xunit runs a shadow copy of paperCMD.exe: it gets the images shipped beside the exe, which a start copies when
	// the program data lacks them; returns the exe's folder
	internal static string ShipImages()
	{
		string exeFolder = Path.GetDirectoryName(typeof(AppStartup).Assembly.Location);
		Directory.CreateDirectory(Path.Combine(exeFolder, "images"));
		// Overwriting lets a rerun copy over images already there instead of failing.
		foreach (string image in Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "images")))
			File.Copy(image, Path.Combine(exeFolder, "images", Path.GetFileName(image)), true);
		return exeFolder;
	}

	[Fact]
	public void FirstStartWritesDefaultSettingsThatTheNextStartReads()
	{
		string settings = Path.Combine(ShipImages(), "paperCMDgd.Settings.xml");
		string data = FilingServicesTests.NewFolder();
		string xdgDataHome = Environment.GetEnvironmentVariable("XDG_DATA_HOME");
		// The start looks for program data under XDG_DATA_HOME, so a fresh folder here keeps the
		// copied images out of the real data.
		Environment.SetEnvironmentVariable("XDG_DATA_HOME", data);
		try
		{
			// Without the settings file, this start counts as a first start.
			File.Delete(settings);
			AppStartup.Config = null; // other tests leave their settings behind

			AppStartup.Start();
			Assert.True(File.Exists(settings));
			Assert.Same(AppStartup.Config.Settings[0], AppStartup.BatchConfig);
			Assert.True(File.Exists(Path.Combine(data, "solleNix", "images", "HCL", "RGBfromHCL.png")));
			Assert.True(File.Exists(Path.Combine(data, "solleNix", "images", "rotation", "270_x.gif")));

			// This start reads back the file the first one wrote.
			AppStartup.Start();
			Assert.Equal("default", AppStartup.BatchConfig.SettingName);
			Assert.Equal(3, AppStartup.BatchConfig.MarkerColors.Count);
			Assert.All(AppStartup.BatchConfig.MarkerColors, color => Assert.NotEqual(0, color.AccelImageID));
		}
		finally
		{
			// A null value removes the variable again.
			Environment.SetEnvironmentVariable("XDG_DATA_HOME", xdgDataHome);
			Directory.Delete(data, true);
		}
	}
}

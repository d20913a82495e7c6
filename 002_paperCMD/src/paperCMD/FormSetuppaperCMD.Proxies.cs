using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using de.solleNix.paperCMD;
using de.solleNix.paperCMD.HCL;
using de.solleNix.paperCMD.UI.Blinking;
using GdPicture14;
using paperCMD;
using PresentationControls;

// The calls that FormSetuppaperCMD and its designer make through proxies, each handing on to one member.

// Colours of the designer: the page and its areas white, their texts black, the frames in the colour of the dialog.
internal static class SelfHolder056
{
	internal static Color dmc() { return Color.White; }
}

internal static class SelfHolder134
{
	internal static Color dsd() { return Color.Black; }
}

internal static class SelfHolder135
{
	internal static Color dsf() { return SystemColors.Control; }
}

internal static class SelfHolder185
{
	internal static Color dwb() { return SystemColors.WindowText; }
}

internal static class SelfHolder198
{
	internal static FlatButtonAppearance dxb(Button button) { return button.FlatAppearance; }
}

internal static class InstanceHolder443
{
	internal static void gko(FlatButtonAppearance appearance, Color color) { appearance.BorderColor = color; }
}

internal static class InstanceHolder448
{
	internal static Color gky() { return Color.White; }
}

// Blinking: the controls that blink after one, the colour, the start.
internal static class InstanceHolder305
{
	internal static void fzw(BlinkButton button, Queue<IBlinkingControl> queue) { button.BlinkQueue = queue; }
}

internal static class InstanceHolder457
{
	internal static void glq(CheckBoxComboBox comboBox, Queue<IBlinkingControl> queue) { comboBox.BlinkQueue = queue; }
}

internal static class InstanceHolder458
{
	internal static void gls(BlinkingTextBox textBox, Queue<IBlinkingControl> queue) { textBox.BlinkQueue = queue; }
}

internal static class InstanceHolder306
{
	internal static Color fzy() { return Color.Orange; }
}

internal static class InstanceHolder307
{
	internal static void gaa(BlinkButton button, int times, Color color) { button.Blink(times, color); }
}

// Calibration: the marker engine on the scanned page, shown in a page view.
internal static class InstanceHolder373
{
	internal static void gfe(FormPageView pageView) { pageView.Close(); }
}

internal static class InstanceHolder374
{
	internal static Color gfg(int alpha, Color color) { return Color.FromArgb(alpha, color); }
}

internal static class InstanceHolder375
{
	internal static List<ColorDefinition> gfi() { return new List<ColorDefinition>(AppStartup.BatchConfig.MarkerColors); }
}

internal static class InstanceHolder376
{
	internal static ColorDefinition gfk() { return new ColorDefinition(); }
}

internal static class InstanceHolder377
{
	internal static void gfm(RGBfromHCLAccelerator accel, int greyDistance) { accel.GenerateRainbow(greyDistance); }
}

internal static class InstanceHolder378
{
	internal static void gfo(List<ColorDefinition> colors, ColorDefinition color) { colors.Add(color); }
}

internal static class InstanceHolder379
{
	internal static ImageProcessor gfq(GdPictureImaging imaging) { return new ImageProcessor(imaging); }
}

internal static class InstanceHolder380
{
	internal static int gfs(ImageProcessor processor, int imageId) { return processor.GetHeight(imageId); }
}

internal static class InstanceHolder381
{
	internal static PaperCMDSetting gfu(List<ColorDefinition> colors, float maxLength, float minLength, float maxThickness, float minThickness, float aspectRatio, AreaConfig areaConfig, bool eraseMarker, bool writeLog, float minFillRatio, IOCRSetting ocrSetting)
	{
		return new PaperCMDSetting(colors, maxLength, minLength, maxThickness, minThickness, aspectRatio, areaConfig, eraseMarker, writeLog, minFillRatio, ocrSetting);
	}
}

internal static class InstanceHolder382
{
	internal static PaperCOMMAND gfw(ImageProcessor processor, int imageId, PaperCMDSetting setting) { return new PaperCOMMAND(processor, imageId, setting); }
}

internal static class InstanceHolder383
{
	internal static PageResult gfy() { return new PageResult(); }
}

internal static class InstanceHolder384
{
	internal static void gga(PageResult pageResult) { pageResult.Clear(); }
}

internal static class InstanceHolder385
{
	internal static void ggc(PaperCOMMAND command, byte markerType, ref PageResult pageResult) { command.DetectMarker(markerType, ref pageResult); }
}

internal static class InstanceHolder386
{
	internal static void gge(FormPageView pageView, bool showInTaskbar) { pageView.ShowInTaskbar = showInTaskbar; }
}

internal static class InstanceHolder387
{
	internal static int ggg(PageResult pageResult, byte markerType) { return pageResult.GetR(markerType); }
}

internal static class InstanceHolder388
{
	internal static int ggi(PageResult pageResult, byte markerType) { return pageResult.GetG(markerType); }
}

internal static class InstanceHolder389
{
	internal static int ggk(PageResult pageResult, byte markerType) { return pageResult.GetB(markerType); }
}

internal static class InstanceHolder390
{
	internal static ColorDefinition ggm(Color color) { return new ColorDefinition(color); }
}

// The program-data folder that keeps the marker document: LocalApplicationData/solleNix.
internal static class InstanceHolder392
{
	internal static System.Environment.SpecialFolder ggq() { return System.Environment.SpecialFolder.LocalApplicationData; }
}

internal static class InstanceHolder393
{
	internal static string ggs(System.Environment.SpecialFolder folder) { return System.Environment.GetFolderPath(folder); }
}

internal static class InstanceHolder394
{
	internal static string ggu(string path) { return Path.Combine(path, paperCMD.Properties.Resources.CompanyFolderName); }
}

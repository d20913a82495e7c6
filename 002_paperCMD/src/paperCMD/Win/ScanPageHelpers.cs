using GdPicture14;
using paperCMD;

// The page steps of FormScan's scan loops and its proxy, each handing on to one member.
internal static class PageChecker
{
	internal static bool DetectEmptyPage(GdPictureImaging imaging, int imageId) { return imaging.IsBlank(imageId); }
}

internal static class ImageReleaser
{
	internal static void DeleteCurrentPage(GdPictureImaging imaging, int imageId) { imaging.ReleaseGdPictureImage(imageId); }
}

internal static class ImageWriter
{
	internal static void DeskewImage(GdPictureImaging imaging, int imageId) { imaging.AutoDeskew(imageId); }
}

internal static class SelfHolder227
{
	internal static void Invoke(FormScan form) { form.Show(); }
}

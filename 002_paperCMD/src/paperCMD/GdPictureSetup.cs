using GdPicture14;

namespace paperCMD
{
  /// <summary>
  /// Sets up the imaging SDK for the scanner code.
  /// </summary>
  internal static class GdPictureSetup
  {
    /// <summary>
    /// The imaging object the TWAIN calls go through. The stand-in SDK needs no licence key.
    /// </summary>
    internal static GdPictureImaging InitializeGdPicture()
    {
      // Each call returns a new instance.
      return new GdPictureImaging();
    }
  }
}

/*
 * Declares the image operations behind integer image IDs: the two Create methods hand out an ID,
 * the other methods read or write that image by it, and ReleaseImage ends its use.
 */
namespace de.solleNix.paperCMD
{
    using System.Drawing;
    using GdPicture14;

    /// <summary>
    /// The image operations RGBfromHCLAccelerator needs to keep its colour table as an image.
    /// </summary>
    public interface IImageProcessor
    {
        int CreatePictureImageFromFile(string FileName);

        int CreateNewPictureImage(int Width, int Height, short BitDepth, Color BackColor);

        int GetWidth(int ImageID);

        int GetHeight(int ImageID);

        int GetBitDepth(int ImageID);

        /// <summary>
        /// Pixels is by ref: DetectMarker passes null and reads the array afterwards.
        /// </summary>
        GdPictureStatus GetPixelArrayByte(int ImageID, ref byte[] Pixels, int Left, int Top, int Width, int Height);

        GdPictureStatus SetPixelArrayByte(int ImageID, byte[] Pixels, int Left, int Top, int Width, int Height);

        GdPictureStatus SaveAsTIFF(int ImageID, string FileName);

        void ReleaseImage(int ImageID);
    }
}

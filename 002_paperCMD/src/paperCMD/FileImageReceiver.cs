/*
 * Adds each received image to a FileHandling, one after another.
 */
using paperCMD;

internal sealed class FileImageReceiver : DocumentProcessor
{
    private FileHandling fileHandling;
    private int imageIndex;

    public FileImageReceiver(FileHandling fileHandling, int imageIndex = -1)
        : base(null, null, false)
    {
        this.fileHandling = fileHandling;
        this.imageIndex = imageIndex;
    }

    public override void ReceiveImage(int imageId)
    {
        // Inserts after imageIndex, then advances it; with the default -1, images land at 0, 1, 2.
        fileHandling.AddImages(new int[] { imageId }, true, imageIndex + 1, true, true);
        imageIndex += 1;
    }
}

/*
 * Returns an image identifier for the first page of a file. Names ending in .pdf (in any case) are
 * rendered from a PDF that is opened and disposed within the call, without using the passed
 * imaging object. All other names go with that object to the TIFF loader.
 */
using System;
using System.Drawing.Imaging;
using System.IO;
using GdPicture14;

namespace paperCMD
{
    public static class ImageLoader
    {
        public static int LoadFirstImage(string imageFileName, GdPictureImaging gdp)
        {
            var extension = Path.GetExtension(imageFileName);

            if (string.Equals(extension, ".pdf", StringComparison.OrdinalIgnoreCase))
                return LoadFirstImageOfMultipageImagePdf(imageFileName);

            return LoadFirstImageFromTiff(imageFileName, gdp);
        }

        private static int LoadFirstImageFromTiff(string file, GdPictureImaging gdp)
        {
            return FileHandlingTif.LoadFirstImage(gdp, file);
        }

        private static int LoadFirstImageOfMultipageImagePdf(string file)
        {
            var pdf = new GdPicturePDF();

            try
            {
                // A load failure throws, and the finally block still disposes the PDF.
                if (pdf.LoadFromFile(file, false) != GdPictureStatus.OK)
                    throw new OperationCanceledException($"Error loading file '{file}'");

                var pageCount = pdf.GetPageCount();
                int pageNumber = 1;

                while (pageNumber <= pageCount)
                {
                    // The body either returns or breaks on its first pass, so only page 1 is ever
                    // tried. A failed selection, or a PDF with no pages, leads to the return of 0.
                    if (pdf.SelectPage(pageNumber++) != GdPictureStatus.OK)
                    {
                        pdf.CloseDocument();
                        break;
                    }

                    float dpix = 0;
                    float dpiy = 0;

                    // When the page resolution can't be read, 300 is used as the render DPI.
                    var status = pdf.GetPageResolution(0, ref dpix, ref dpiy);
                    if (status != GdPictureStatus.OK)
                        dpix = 300;

                    return pdf.RenderPageToGdPictureImageEx(dpix, false, PixelFormat.Format32bppPArgb, 0);
                }
            }
            finally
            {
                if (pdf != null)
                    pdf.Dispose();
            }

            return 0;
        }
    }
}

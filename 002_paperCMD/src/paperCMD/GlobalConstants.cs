using de.solleNix.paperCMD;
using System;
using System.Drawing;


namespace paperCMD
{
    /// <summary>Specifies page result processing states</summary>
    public struct BufferedImage
    {
        /// <summary>Position inside the collection</summary>
        public int Index;
        /// <summary>Unique identifier of the page inside the GdPicture document</summary>
        public int ImageID;
        /// <summary>Indicator whether the page was deleted from the result document (Blank page, Barcode page)</summary>
        public bool MustBeStored;
        public bool NeedsThumbnail;
        /// <summary>Indicator whether the page was newly created by the application (Blank page inserted after barcode page)</summary>
        public bool Insert;
    }
    /// <summary>File encoding</summary>
    public enum FileSubType
    {
        /// <summary>
        /// None is 0, the value of any unset field. The TIFF members after it take 1 to 5.
        /// </summary>
        None,
        /// <summary>Tiff container with automatically compression,  black &amp; white = CCITT G4, color/grayscale = JPEG</summary>
        TiffAutoCompression,
        /// <summary>Tiff container with JPEG compression (Algorithm ISO/IEC 10918 Sequential Huffman)</summary>
        TiffJPEGCompression,
        /// <summary>Tiff container with LZW compression (Algorithm from Lempel-Ziv-Welch for data compression)</summary>
        TiffLZWCompression,
        /// <summary>Tiff container with CCITT G4 compression (ITU-T Facsimile specification)</summary>
        TiffCCITT4Compression,
        /// <summary>Tiff container with no compression</summary>
        TiffUncompressed,
        /// <summary>PDF (JPEG images will not be converted for PDF/A compatibility compression format)</summary>
        PDFJPEGCompression = 6,
        /// <summary>PDF (JBIG2 images will not be converted for PDF/A compatibility compression format)</summary>
        PDFJBIGCompression,
        /// <summary>PDF (PDF compression will be switched off according to PDF/A compatibility compression level)</summary>
        PDFUnCompressed,
        /// <summary>
        /// Values continue from the explicit 6: Flate is 9, CCITT4 10, JPEG2000 11, then TiffCCITT3
        /// 12 and MRC 13. Inserting a member above shifts every later value, which matters wherever
        /// these are stored as numbers.
        /// </summary>
        PDFCompressionFlate,
        PDFCompressionCCITT4,
        PDFCompressionJPEG2000,
        /// <summary>Tiff container with CCITT G3 compression (ITU-T Facsimile specification)</summary>
        TiffCCITT3Compression,
        /// <summary>PDF with mixed raster content compression</summary>
        PDFCompressionMRC,
        /// <summary>Sub types that FormFilingEditView offers: e-mail formats, and how a TIFF is separated</summary>
        EMAIL, EML, MSG, PDF, RTF, TXT, File, Page, Barcode, BlankPage, PatchCode
    }
    /// <summary>File container</summary>
    public enum FileType
    {
        /// <summary>
        /// None is 0 and the default. Tiff is 1, PDF 2, EMAIL 3.
        /// </summary>
        None,
        ///<summary>TIFF container</summary>
        Tiff,
        /// <summary>PDF container</summary>
        PDF,
        /// <summary>E-mail, a type that FormFilingEditView offers</summary>
        EMAIL
    }
    /// <summary>Filing type</summary>
    public enum FilingType
    {
        /// <summary>Filing information will be ignored e.g. windows droplet image does not contain code fills -ff-specifier</summary>
        Folder = 1,
        /// <summary>Filing information specifies a recipient and a sender email address e.g. windows droplet image contains filing code -j em&lt;recipient&gt; and -k em&lt;sender&gt;</summary>
        Email,
        /// <summary>Filing information specifies a elo archive terminology path e.g. windows droplet image contains filing code -fe "\Repository\Test"</summary>
        ELO,
        /// <summary>Filing information specifies a ProFile container repository information for example windows droplet image contains filing code -fp c:\Repository\Test\c.profile</summary>
        ProFile
    }
    /// <summary>Contains document reference validation logic</summary>
    public interface IDocumentReferenceValidator
    {
        /// <summary>Validates the ocr extracted page result</summary>
        /// <param name="pageResult">Page result with barcode, ocr text results</param>
        /// <returns>true if document reference (filing information) could extracted from the ocr results</returns>
        bool Validate(PageResult pageResult);
        /// <summary>Extracts the document reference from the ocr extraction result string</summary>
        /// <param name="pageResult">Page result with barcode, ocr text results</param>
        /// <returns>The extracted document reference from the ocr text</returns>
        string ExtractValue(PageResult pageResult);
    }
    /// <summary>Specifies incoming image</summary>
    public struct IncomingImage
    {
        /// <summary>Position number inside the collection</summary>
        public int ImageNumber;
        /// <summary>Image unique identifier inside the GdPicture document</summary>
        public int ImageID;
    }
    /// <summary>The speed, how fast the OCR result is returned</summary>
    public enum OcrSpeed
    {
        /// <summary>Most accurate, but slow recognition</summary>
        Slow = 10,
        /// <summary>Most accurate, comparable recognition performance to slow performance, but bigger image data size is needed</summary>
        Normal = 50,
        /// <summary>Recommended </summary>
        Fast = 75,
        /// <summary>Fastest, but not accurate recognition</summary>
        Fastest = 100
    }
    /// <summary>Specifies processed content</summary>
    public struct ProcessedImage
    {
        public int ImageNumber;
        public int ImageID;
        public PageResult Result;
        public int OriginalCopy;
    }
    /// <summary>Signature extraction state</summary>
    public enum SignatureState
    {
        /// <summary>No signatures where found</summary>
        None,
        /// <summary>All signatures were found and validated</summary>
        Valid,
        /// <summary>Some or all signatures were invalidated</summary>
        Invalid
    }
}

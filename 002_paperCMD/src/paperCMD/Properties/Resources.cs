/*
 * Supplies fixed English texts and bitmaps through static members. Most are numbered GetString and
 * GetBitmap methods, and a few are named properties. No member takes input; each text call returns
 * the same literal, and each bitmap call builds a new image. Texts with {0}, {1} and so on are
 * composite format strings: string.Format fills them and throws FormatException when a format
 * item's index is not below the number of arguments passed.
 */
using System.Drawing;

namespace paperCMD.Properties
{
    /// <summary>
    /// The program's texts and images. The images are blank placeholders.
    /// </summary>
    internal static class Resources
    {
        // Scanner
        internal static string GetString8() { return "The scanner has no document feeder. Open the scanner settings?"; }
        internal static string GetString9() { return "Scanner"; }
        internal static string GetString10() { return "Open the scanner settings again to restore them?"; }
        internal static string GetString62() { return "A scan is already running."; }
        internal static string GetString83() { return "The scanner is not configured correctly."; }
        /// <summary>
        /// Takes two arguments: string.Format(text, 5, 2) gives "...(result code 5, condition code
        /// 2).".
        /// </summary>
        internal static string GetString85() { return "The scanner could not be opened (result code {0}, condition code {1})."; }
        internal static string GetString139() { return "No TWAIN source manager could be opened."; }
        /// <summary>
        /// A property, read without parentheses, but otherwise a fixed text like the methods.
        /// </summary>
        internal static string FormScan_FeederEmpty { get { return "The document feeder is empty. Please load the pages to scan."; } }

        // Certificate and signature
        internal static string GetString16() { return "Subject: {0}\r\nIssuer: {1}\r\nSerial number: {2}"; }
        internal static string GetString24() { return "Remove the signatures of {0}?"; }
        internal static string GetString51() { return "The document is not signed yet. Sign it now?"; }
        internal static string GetString63() { return "Certificate"; }
        /// <summary>
        /// The trailing space lets another sentence be appended directly.
        /// </summary>
        internal static string GetString90() { return "Documents cannot be signed. "; }
        internal static string GetString116() { return "Please select a certificate with a private key."; }
        internal static string GetString119() { return "Trust this certificate and verify the signature again?"; }
        internal static string GetString120() { return "The certificate is not trusted. Show it?"; }
        /// <summary>
        /// Same text as GetString63; each literal is separate, so changing one leaves the other.
        /// </summary>
        internal static string GetString121() { return "Certificate"; }
        internal static string GetString162() { return "paperCMD signing certificate"; }
        internal static string GetString181() { return "Signatures"; }
        internal static string GetString182() { return "Select certificate"; }
        internal static string GetString183() { return "Select the certificate that signs the documents."; }
        internal static string GetString191() { return "Sign document"; }
        /// <summary>
        /// Thirteen format items, {0} to {12}, one per line joined by CRLF; a call must pass at
        /// least 13 arguments.
        /// </summary>
        internal static string GetString192() { return "Signer: {0}\r\n{1}\r\n{2}\r\n{3}\r\nSigned: {4}\r\nSignature valid: {5}\r\nCertificate trusted: {6}\r\nIssuer: {7}\r\nSerial number: {8}\r\nValid from: {9}\r\nValid to: {10}\r\nName: {11}\r\nCertificate version: {12}"; }
        internal static string GetString193() { return "Signature"; }
        /// <summary>
        /// Starts with two CRLF pairs, so appended to a text it leaves one blank line before the
        /// sentence.
        /// </summary>
        internal static string GetString200() { return "\r\n\r\nThe certificate is not trusted."; }
        /// <summary>
        /// Same texts as GetString190 and GetString53, the "no" and "yes" of the batch group.
        /// </summary>
        internal static string GetString135() { return "no"; }
        internal static string GetString208() { return "yes"; }

        // E-mail
        internal static string GetString28() { return "The password was saved."; }
        internal static string GetString29() { return "E-mail settings"; }
        internal static string GetString50() { return "E-mail"; }
        /// <summary>
        /// {0} takes one argument, the same as GetString58 below.
        /// </summary>
        internal static string GetString56() { return "Please find attached the document {0}."; }
        internal static string GetString58() { return "Document {0}"; }
        internal static string GetString70() { return "Please enter the e-mail address and the SMTP server first."; }
        internal static string GetString84() { return "paperCMD"; }
        internal static string GetString122() { return "The e-mail could not be sent."; }
        internal static string GetString138() { return "No password was entered. The e-mail was not sent."; }
        internal static string GetString178() { return "********"; }
        internal static string GetString185() { return "The test e-mail could not be sent."; }
        internal static string GetString186() { return "The test e-mail was sent."; }
        internal static string GetString187() { return "Test e-mail"; }
        internal static string GetString188() { return "Error"; }
        internal static string GetString198() { return "paperCMD test e-mail"; }
        internal static string GetString199() { return "This is a test e-mail sent by paperCMD."; }

        // Documents and pages
        internal static string GetString42() { return "Delete page"; }
        internal static string GetString43() { return "Delete pages"; }
        /// <summary>
        /// Texts ending in ": " (this one and GetString87, 88, 89, 92, 93) are prefixes; appending
        /// a message gives "Could not rotate page: " followed by that message.
        /// </summary>
        internal static string GetString65() { return "Could not change page: "; }
        /// <summary>
        /// Format {0} first, then append the message after the ": ".
        /// </summary>
        internal static string GetString66() { return "Could not display page {0}: "; }
        internal static string GetString67() { return "Filing {0} into ELO failed with code {1}."; }
        internal static string GetString87() { return "Could not read page image: "; }
        internal static string GetString88() { return "Could not rotate page: "; }
        internal static string GetString89() { return "Could not select page: "; }
        internal static string GetString92() { return "Could not create thumbnail: "; }
        internal static string GetString93() { return "Could not open document: "; }
        /// <summary>
        /// Two arguments: ("a", "b") gives "a: could not release image: b".
        /// </summary>
        internal static string GetString94() { return "{0}: could not release image: {1}"; }
        internal static string GetString95() { return "Could not save {0}: {1}"; }
        internal static string GetString96() { return "Could not create thumbnail: {0}"; }
        internal static string GetString143() { return "eng"; }
        /// <summary>
        /// string.Format(text, 3) gives "Page 3".
        /// </summary>
        internal static string GetString153() { return "Page {0}"; }
        /// <summary>
        /// The singular forms write "1 page" literally and use only {0}; the plural forms below add
        /// the count as {1}.
        /// </summary>
        internal static string GetString154() { return "ELO: {0} (1 page)"; }
        /// <summary>
        /// Uses {0} and {2} only, yet string.Format still needs three arguments; the second is not
        /// shown.
        /// </summary>
        internal static string GetString155() { return "{0} (1 page) in {2}"; }
        internal static string GetString156() { return "ProFile: {0} (1 page)"; }
        internal static string GetString157() { return "ELO: {0} ({1} pages)"; }
        /// <summary>
        /// ("Scan", 4, "Inbox") gives "Scan (4 pages) in Inbox".
        /// </summary>
        internal static string GetString158() { return "{0} ({1} pages) in {2}"; }
        internal static string GetString159() { return "ProFile: {0} ({1} pages)"; }
        /// <summary>
        /// Singular and plural follow the same pattern as the texts above, with "being split"
        /// added.
        /// </summary>
        internal static string GetString171() { return "{0} (1 page, being split)"; }
        internal static string GetString172() { return "{0} ({1} pages, being split)"; }

        // Filings
        internal static string GetString68() { return "A filing for this ELO folder already exists."; }
        internal static string GetString69() { return "A filing for this recipient already exists."; }
        internal static string GetString71() { return "The filing name contains a character that is not allowed."; }
        internal static string GetString73() { return "A filing with this name already exists."; }
        internal static string GetString74() { return "A filing for this folder already exists."; }
        internal static string GetString77() { return "The ELO folder does not exist."; }
        internal static string GetString98() { return "Please enter a filing name."; }
        internal static string GetString128() { return "Loading..."; }

        // Batch setup
        internal static string GetString17() { return "Calibration"; }
        internal static string GetString19() { return "Use the detected colour for this marker?"; }
        /// <summary>
        /// Returned as is; this method replaces none of the percent-enclosed words.
        /// </summary>
        internal static string GetString47() { return "%date%_%time%"; }
        internal static string GetString53() { return "yes"; }
        internal static string GetString57() { return "Email"; }
        internal static string GetString113() { return "scanned"; }
        internal static string GetString117() { return "Please scan a white page with a stroke of each of the three marker colours."; }
        internal static string GetString137() { return "Marker {0} was not found. Reset its colour?"; }
        internal static string GetString141() { return "NotRecognized"; }
        /// <summary>
        /// The angle-bracketed words are returned as literal text, with no substitution here.
        /// </summary>
        internal static string GetString164() { return "<Counter>"; }
        internal static string GetString165() { return "<Date>"; }
        internal static string GetString166() { return "<Filing>"; }
        internal static string GetString167() { return "<Reference>"; }
        internal static string GetString168() { return "<Time>"; }
        internal static string GetString190() { return "no"; }
        internal static string GetString207() { return "WrongMarker"; }
        /// <summary>
        /// ("Area {0}", 2) gives "Area 2".
        /// </summary>
        internal static string GetString209() { return "Area {0}"; }

        // OCR and automatic processing
        internal static string GetString107() { return "The backup folder does not exist."; }
        internal static string GetString131() { return "Backup"; }
        internal static string GetString136() { return "Please choose a backup folder."; }
        internal static string GetString147() { return "accurate"; }
        internal static string GetString148() { return "fast"; }
        internal static string GetString149() { return "Ask"; }
        internal static string GetString150() { return "Automatic"; }
        internal static string GetString151() { return "Keyword"; }
        internal static string GetString152() { return "Regular expression"; }

        /// <summary>
        /// Only the message; nothing here checks the length it states.
        /// </summary>
        internal static string TempFilePathInvalid { get { return "The temporary file path must not be empty or longer than 166 characters."; } }
        internal static string CompanyFolderName { get { return "solleNix"; } }
        internal static string DocumentFiled { get { return "Document filed"; } }
        /// <summary>
        /// Placed around a number, CopyNumberOpening + 2 + CopyNumberClosing gives " (2)", leading
        /// space included.
        /// </summary>
        internal static string CopyNumberOpening { get { return " ("; } }
        internal static string CopyNumberClosing { get { return ")"; } }
        /// <summary>
        /// Includes the leading dot, so "scan" + it gives "scan.initialize".
        /// </summary>
        internal static string InitializeExtension { get { return ".initialize"; } }
        /// <summary>
        /// string.Format(DocumentNumberFormat, 7) gives "-7".
        /// </summary>
        internal static string DocumentNumberFormat { get { return "-{0}"; } }
        internal static string FormAbout_FormAbout_Paint_Filename { get { return "paperCMD"; } }

        /// <summary>
        /// Each call builds a new Bitmap that holds a GDI+ handle. Calls share no instance, and the
        /// caller owns the result and disposes it.
        /// </summary>
        internal static Bitmap GetBitmap2() { return Blank(16); }
        internal static Bitmap GetBitmap30() { return Blank(16); }
        internal static Bitmap GetBitmap31() { return Blank(16); }
        internal static Bitmap GetBitmap32() { return Blank(16); }
        internal static Bitmap GetBitmap33() { return Blank(16); }
        internal static Bitmap GetBitmap34() { return Blank(16); }
        internal static Bitmap GetBitmap54() { return Blank(16); }
        internal static Bitmap GetBitmap55() { return Blank(16); }
        internal static Bitmap GetBitmap61() { return Blank(16); }
        internal static Bitmap GetBitmap108() { return Blank(16); }
        internal static Bitmap GetBitmap114() { return Blank(16); }
        internal static Bitmap GetBitmap130() { return Blank(16); }
        /// <summary>
        /// 48 by 48, the only size other than 16.
        /// </summary>
        internal static Bitmap GetBitmap161() { return Blank(48); }
        internal static Bitmap GetBitmap170() { return Blank(16); }

        /// <summary>
        /// Builds a size by size bitmap in 32-bit ARGB with every pixel zero, so fully transparent.
        /// A size of 0 or less makes the Bitmap constructor throw ArgumentException.
        /// </summary>
        private static Bitmap Blank(int size)
        {
            return new Bitmap(size, size);
        }
    }
}

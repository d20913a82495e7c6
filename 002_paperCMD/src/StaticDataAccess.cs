using System.Collections.Generic;

/// <summary>
/// The constant tables the program's code reads by index: one value per index for all its callers.
/// </summary>
internal static class StaticDataAccess
{
    /// <summary>
    /// One index serves every meaning listed beside it, so changing a value changes all of them.
    /// Keys are sparse, and an index with no entry makes IntAt throw KeyNotFoundException.
    /// </summary>
    private static readonly Dictionary<int, int> m_Ints = new Dictionary<int, int>
    {
        { 0, 0 },        // false, zero, FontStyle.Regular, GraphicsUnit.World
        { 1, 1 },        // true, one; TIFF compression "none"
        { 2, 2 },        // AutoScaleMode.Dpi, FormBorderStyle.Fixed3D, FileSubType.TiffJPEGCompression, half of the processors
        { 3, 4 },        // TWAIN state "source open", OpenFlags.OpenExistingOnly, FormStartPosition.CenterParent,
                         // TIFF compression CCITT4 = FileSubType.TiffCCITT4Compression, PdfCompression JBIG2
        { 4, 500 },      // blinks of a guiding button; idle wait in milliseconds
        { 5, 7 },        // StoreName.TrustedPeople, TIFF compression JPEG, DocumentFormat TIFF
        { 6, 103 },      // end of the marker types (three markers from index 45 on)
        { 7, 3 },        // GraphicsUnit.Point, region border width, pages kept in the storage queue, FileSubType.TiffLZWCompression
        { 8, 100 },      // colour tolerance maximum, DocumentFormat PDF
        { 9, 12 },       // left margin of the wizard's check box
        { 10, 5 },       // DockStyle.Fill, StoreName.My, TIFF compression LZW, first progress step in percent
        { 11, 16 },      // X509KeyStorageFlags.PersistKeySet
        { 18, 6 },       // tab index
        { 19, 100 },     // wait between save retries in milliseconds
        { 24, 128 },     // long side of a thumbnail; colour channel of the marker colours and of "no colour" grey
        { 25, 131072 },  // decimal flags of the fill ratio value: two decimal places (scale 2 in bits 16-23)
        { 27, 64 },      // MessageBoxIcon.Information; '@', not allowed in a filing name
        { 35, 90 },      // short side of a thumbnail (A4 proportions)
        { 39, 150 },     // width of the wizard's step list
        { 40, 100 },     // magnifier height
        { 45, 100 },     // first marker type; minimal stroke thickness maximum, maximal stroke thickness default
        { 47, 1000 },    // maximal stroke thickness maximum, minimal stroke length default
        { 51, 7000 },    // minimal stroke length maximum, maximal stroke length default
        { 53, 5 },       // grey distance default; progress step in percent
        { 60, 10 },      // colour tolerance minimum, scroll step, progress of the text recognition, ELO keyword fields
        { 61, '\\' },    // not allowed in a filing name
        { 68, 55 },      // IPTC record 2 dataset "Date Created"
        { 69, 60 },      // IPTC record 2 dataset "Time Created"
        { 70, 131072 },  // decimal flags of the detection value steps: two decimal places (scale 2 in bits 16-23)
        { 71, 50 },      // progress after signing in percent
        { 72, 75 },      // progress after saving in percent; fill ratio default (0.75)
        { 73, 2 },       // ELO document type of a PDF
        { 74, 4096 },    // initial capacity of the full text
        { 75, 10 },      // colour tolerance default; wait before loading pages in milliseconds
        { 76, 360 },     // a full turn in degrees
        { 77, 202 },     // IPTC record 2 dataset holding the signature
        { 78, 120 },     // IPTC record 2 dataset holding the signer's certificate
        { 79, 256 },     // length of an RSA-2048 signature in bytes
        { 81, '/' },     // not allowed in a filing name
        { 82, ':' },     // not allowed in a filing name
        { 83, 640 },     // wizard width
        { 84, 480 },     // wizard height
        { 85, 372 },     // wizard page height
        { 86, 448 },     // top of the wizard's check box
        { 87, 120 },     // width of the wizard's check box
        { 88, 17 },      // height of the wizard's check box
        { 105, 827 },    // width of a blank A4 page at 100 dpi
        { 106, 1169 },   // height of a blank A4 page at 100 dpi
        { 107, 150 },    // magnifier width
        { 108, 5 },      // colour tolerance step, zoom step in percent
        { 114, 10000 },  // maximal stroke length maximum
        { 115, 255 },    // full colour channel of the marker colours
        { 137, 8080 },   // ProFile server port
        { 182, 1 },      // ELO document type default
    };

    /// <summary>
    /// Floats and doubles have their own index spaces. Index 0 here is not index 0 of m_Ints.
    /// </summary>
    private static readonly Dictionary<int, float> m_Floats = new Dictionary<int, float>
    {
        { 0, 0f },       // resolution not known
        { 1, 300f },     // resolution of a PDF page whose image resolution is not known
        { 4, 200f },     // resolution of PDF pages loaded for display
        { 5, 9f },       // wizard font size in points
        { 6, 12f },      // wizard step list font size in world units
        { 7, 96f },      // dots per inch the wizard was laid out for
        { 11, 1f },      // gamma, handle scale
        { 12, 2f },      // magnifier zoom; calibration divides the minimal thickness and the aspect ratio by it
        { 13, 1f },      // calibration: factor of the page measure that gives the maximal stroke length
        { 14, 1.5f },    // calibration: factor of the maximal thickness
        { 15, 0.1f },    // calibration: less fill ratio
    };

    private static readonly Dictionary<int, double> m_Doubles = new Dictionary<int, double>
    {
        { 0, 0d },       // opacity of a page view not shown yet; last argument of rendering a PDF page
        { 1, 1d },       // opacity of a page view shown
        { 2, 1d },       // zoom 100 %
    };

    internal static int IntAt(int index)
    {
        return m_Ints[index];
    }

    internal static float FloatAt(int index)
    {
        return m_Floats[index];
    }

    internal static double DoubleAt(int index)
    {
        return m_Doubles[index];
    }
}

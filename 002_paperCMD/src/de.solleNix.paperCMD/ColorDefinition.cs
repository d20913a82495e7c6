namespace de.solleNix.paperCMD
{
    using System.Collections.Generic;
    using System.Drawing;
    using System.IO;
    using System.Xml.Serialization;
    using de.solleNix.paperCMD.HCL;

    /// <summary>
    /// A marker colour: its base colour and the table of the colours that count as it (kept as an image beside the program).
    /// </summary>
    public class ColorDefinition
    {
        /// <summary>
        /// The base colour is kept as three bytes. The constructor from a Color copies only R, G
        /// and B, so alpha is not kept.
        /// </summary>
        public byte BaseColorR;

        public byte BaseColorG;

        public byte BaseColorB;

        /// <summary>The file name of the table image in the program's images folder</summary>
        public string AccelImageName;

        /// <summary>The table image in memory, 0 while there is none</summary>
        [XmlIgnore]
        public int AccelImageID;

        /// <summary>
        /// This is not saved with the settings. GetKeyImage fills it after loading, either from the
        /// image or by building it.
        /// </summary>
        [XmlIgnore]
        public RGBfromHCLAccelerator Accel = new RGBfromHCLAccelerator();

        public ColorDefinition()
        {
        }

        public ColorDefinition(Color color)
        {
            BaseColorR = color.R;
            BaseColorG = color.G;
            BaseColorB = color.B;
        }

        /// <summary>The three marker colours of a new batch: yellow, green and red highlighter</summary>
        public static List<ColorDefinition> CreateDefaults()
        {
            // Each call makes a new list and new objects, so two batches never share a
            // ColorDefinition.
            return new List<ColorDefinition>
            {
                new ColorDefinition(Color.FromArgb(255, 255, 128)),
                new ColorDefinition(Color.FromArgb(128, 255, 128)),
                new ColorDefinition(Color.FromArgb(255, 128, 128))
            };
        }

        /// <summary>
        /// Keeps the table as an image. Whoever changes the base colour or the batch's colour tolerance rebuilds the table
        /// first: Accel.GenerateFromRGB(base colour, BatchSettings.ColorTolerance, progress, BatchSettings.GreyDistance).
        /// </summary>
        public void SetKeyImage(ImageProcessor processor, string dir)
        {
            // AccelImageName must be set before this runs. ApplyMarkerColors gives a name to every
            // colour whose AccelImageID is 0.
            AccelImageID = Accel.SaveToFile(processor, Path.Combine(dir, "images", AccelImageName), AccelImageID);
        }

        /// <summary>Reads the table from its image; where there is none, builds it with the batch defaults of colour tolerance and grey distance</summary>
        public void GetKeyImage(ImageProcessor processor, string dir)
        {
            AccelImageID = string.IsNullOrEmpty(AccelImageName) ? 0 : Accel.LoadFromFile(processor, Path.Combine(dir, "images", AccelImageName));
            // The ID is 0 when there is no name or when LoadFromFile returns 0. The table is then
            // built anew and AccelImageID stays 0, so ApplyMarkerColors later gives the colour a
            // new file name.
            if (AccelImageID == 0)
            {
                // The progress callback does nothing, because nothing here shows progress.
                Accel.GenerateFromRGB(Color.FromArgb(BaseColorR, BaseColorG, BaseColorB), StaticDataAccess.IntAt(75), progress => { }, StaticDataAccess.IntAt(53));
            }
        }
    }
}

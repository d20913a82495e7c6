/*
 * Defines the settings tree for a batch: a BatchSettings holds nine AreaSettings, each area holds
 * three marker ColorSettings and one barcode ColorSetting, and each ColorSetting holds five
 * ActionSettings plus optional ELO, ProFile and barcode setups. The classes are plain public
 * fields, so XmlSerializer can write and read them, and their constructors fill every nested
 * object so no slot starts out null. The output folders are stored as strings and turned into
 * absolute paths only on demand, through the configuration with a fallback under the user's
 * Documents folder. An area's validation setting also swaps its runtime validator whenever it is
 * assigned.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using de.solleNix.paperCMD;

namespace paperCMD
{
    /// <summary>
    /// Repräsentiert eine Batch-Einstellung
    /// Enthält die Bereichseinstellungen
    /// Sowie den Pfad zur Template-Datei einer Batch
    /// </summary>
    public class BatchSettings
    {
        public string SettingName;
        public string pathTemplate;
        /// <summary>
        /// Nine slots, all filled by the constructor; slot i takes AppStartup.ColorIndexes[i] as
        /// its area number, so that array needs at least nine entries or construction throws
        /// IndexOutOfRangeException.
        /// </summary>
        public AreaSetting [] areas = new AreaSetting [9];

        public int GreyDistance = 5;
        public float DetectionMaxLength = 7000;
        public float DetectionMinLength=100;
        public float DetectionMaxThickness=100;
        public float DetectionMinThickness=10;
        public float DetectionAspectRatio=10;

        public FileType FileFormat;
        public FileSubType FileCompression;
        public bool EraseMarker;

        public float DetectionFillRatio=0.75f;
        public int ColorTolerance=10;

        public string MarkerDocument="";

        public List<ColorDefinition> MarkerColors;

        public string WrongMarkerPath = "";
        public string NotRecognizedPath="";
        public string EmailCachePath="";
        // XmlSerializer adds the stored marker colours to the list it finds: it finds an empty one
        public BatchSettings() :this("default") { MarkerColors.Clear(); }
        public bool SinglePageDocOnly;
        public bool SearchForDocReference;
        public OcrSpeed OcrSpeed = OcrSpeed.Slow;

        /// <summary>
        /// Fills every default, including the nine areas and the default marker colours; the
        /// parameterless constructor also runs through here with the name "default".
        /// </summary>
        public BatchSettings(string name)
        {
            SettingName = name;
            for (int i = 0; i < areas.Length; i++)
            {
                areas [i] = new AreaSetting(AppStartup.ColorIndexes[i]);
            }
            pathTemplate = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "templates.tif");
            EraseMarker = false;
            FileFormat = FileType.Tiff;

            FileCompression = FileSubType.TiffCCITT4Compression;

            EmailCachePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal),"paperCMD", Properties.Resources.GetString57());

            NotRecognizedPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "paperCMD", Properties.Resources.GetString141());

           

            MarkerColors = ColorDefinition.CreateDefaults();
        }
        /// <summary>
        /// The configuration first turns the stored value into an absolute path; if it returns an
        /// empty string, the folder falls back to Documents\paperCMD\ plus a resource-provided
        /// folder name. The other two Resolve methods follow the same pattern.
        /// </summary>
        internal string ResolveEmailCachePath()
        {
            string s = AppStartup.Config.GetFilingAbsolutePath(EmailCachePath);
            if (s == "")
                s = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "paperCMD", Properties.Resources.GetString57());
            return s;
        }
        internal string ResolveWrongMarkerPath()
        {
            string s = AppStartup.Config.GetFilingAbsolutePath(WrongMarkerPath);
            // WrongMarkerPath has no default in the constructor, so it relies on this fallback
            // whenever the configuration gives back an empty string.
            if (s == "")
                s = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "paperCMD", Properties.Resources.GetString207() );
            return s;
        }
        internal string ResolveNotRecognizedPath()
        {
            string s = AppStartup.Config.GetFilingAbsolutePath(NotRecognizedPath);
            if (s == "")
            {
                s = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "paperCMD", Properties.Resources.GetString141());
            }
            return s;
        }
    }
    /// <summary>
    /// Repräsentiert die Einstellungen einer Batch-Bereichs
    /// </summary>
    public class AreaSetting
    {
        /// <summary>
        /// Flag, ob der Bereich aktiv ist
        /// </summary>
        public bool isSet;
        /// <summary>
        /// Nummer des Bereichs
        /// </summary>
        public int areanum;

        public ColorSetting marker1;
        public ColorSetting marker2;
        public ColorSetting marker3;
        public ColorSetting barcode;

        /// <summary>
        /// Basisname, der für die Dateiausgabe verwendet wird
        /// </summary>
        public string BaseName = Properties.Resources.GetString47();

        public bool isELO;

        public bool isProFile;

        private DocumentReferenceValidationSetting validation;
        public string SelectedDateFormat ="dd.MM.yyyy";
        public string SelectedTimeFormat="HH:mm";

        public DocumentReferenceValidationSetting ValidationSetting {
            get {
                return validation;
            }
            set
            {
                // A null setting turns validation off: the validator goes back to the pass-through
                // one, which is the same state a new area starts in.
                if(value == null)
                {
                    validation = value;
                    DocumentReferenceValidator = new PasstroughDocumentReferenceValidator();
                    return;
                }
                DocumentReferenceValidator = paperCMD.DocumentReferenceValidator.Create(value);
                // kept only once its validator is made: an expression that does not parse leaves the area as it was
                validation = value;
            }
        }

        /// <summary>
        /// Not serialized, because it is derived; after loading, it is rebuilt when the
        /// ValidationSetting setter runs, and an area without a stored setting keeps the
        /// pass-through default.
        /// </summary>
        [XmlIgnore]
        public DocumentReferenceValidator DocumentReferenceValidator
        {
            get;
            set;
        } = new PasstroughDocumentReferenceValidator();

        /// <summary>
        /// Requires ValidationSetting to be set; with a null setting, reading this property throws
        /// NullReferenceException.
        /// </summary>
        public string ValidationFailureFilingName { get
            {
                return ValidationSetting.FilingName;
            }}

        /// <param name="areaNumber">Bereichsnummer</param>
        public AreaSetting(int areaNumber)
        {            
            // The number comes from the caller, which for BatchSettings is an entry of
            // AppStartup.ColorIndexes rather than the slot position.
            areanum = areaNumber;
            
            marker1 = new ColorSetting();
            marker2 = new ColorSetting();
            marker3 = new ColorSetting();
            barcode = new ColorSetting();


        }


        /// <summary>
        /// Used when no number is given. It produces date and time formats "yyyy-MM-dd" and
        /// "HH:mm:ss", while the numbered constructor keeps the field defaults "dd.MM.yyyy" and
        /// "HH:mm", so the format an area ends up with depends on which constructor created it.
        /// </summary>
        public AreaSetting()
        {
            areanum = 0;
            barcode = new ColorSetting();
            marker3 = new ColorSetting();
            isProFile=false;
            isSet = false;
            BaseName = Properties.Resources.GetString47();
            marker2 = new ColorSetting();
            isELO = false;
            marker1 = new ColorSetting();
            SelectedDateFormat = "yyyy-MM-dd";
            SelectedTimeFormat = "HH:mm:ss";

        }
    }
    /// <summary>
    /// Repräsentiert eine Barcode oder Marker Einstellung
    /// </summary>
    public class ColorSetting
    {
        public List<string> Paths;

        /// <summary>
        /// Five fixed action slots, each filled with an empty ActionSetting, so code can index them
        /// without null checks.
        /// </summary>
        public ActionSetting [] actions = new ActionSetting [5];
        public ColorSetting()
        {
            Paths = new List<string>();

            for (int i = 0; i < actions.Length; i++)
            {
                ActionSetting action = new ActionSetting();
                actions [i] = action;
            }
            ELO = null;
            proFile = null;
            BarCodeSetup = null;

        }

        public bool isSet
        {
            get
            {
                // Counts as set when an ELO setup exists or at least one path is listed; proFile
                // and BarCodeSetup alone do not count. For example, no ELO and Paths = {"a"} gives
                // true, and no ELO with an empty list gives false.
                if (ELO != null)
                    return true;
                return Paths.Count > 0;
            }
        }

        public ELOSetting ELO;

        public ProFileSetting proFile;

        public BarCodeSetting BarCodeSetup;
    }
    /// <summary>
    /// Repräsentiert eine Aktion, die auf das Bilddokument angewendet werden soll.
    /// </summary>
    public class ActionSetting
    {
        public string action;

        public string target;

        public string value;

        public bool copy;
    }



    
}

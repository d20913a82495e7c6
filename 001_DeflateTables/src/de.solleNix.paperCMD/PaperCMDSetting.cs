/*
 * Holds the detection settings given at construction: a color list, length and thickness limits,
 * aspect ratio, minimum fill ratio, an area configuration, log and erase flags, and an optional
 * OCR setting. Every property has a private setter and the class has no other methods, so the
 * stored values are fixed once an instance is built. Of the four constructors, the three shorter
 * ones forward to the last one and fill in the arguments they lack.
 */
namespace de.solleNix.paperCMD
{
    using System.Collections.Generic;


    public class PaperCMDSetting
    {
        /// <summary>
        /// The ValidColors getter returns this same list object, so a caller that adds or removes
        /// items changes the settings even though the setter is private.
        /// </summary>
        private List<ColorDefinition> _validColors;

        private AreaConfig _areaConfiguration;

        private IOCRSetting _ocrSetting;

        public float DetectionMaxLength { get; private set; }

        public float DetectionMinLength { get; private set; }

        public float DetectionMaxThickness { get; private set; }

        public float DetectionMinThickness { get; private set; }

        public float DetectionAspectRatio { get; private set; }

        public float DetectionMinFillRatio { get; private set; }

        public bool WriteLog { get; private set; }

        public bool EraseMarker { get; private set; }

        public List<ColorDefinition> ValidColors
        {
            get { return _validColors; }
            private set { _validColors = value; }
        }

        public AreaConfig AreaMarkerConfiguration
        {
            get { return _areaConfiguration; }
            private set { _areaConfiguration = value; }
        }

        public IOCRSetting OcrSetting
        {
            get { return _ocrSetting; }
            private set { _ocrSetting = value; }
        }

        /// <summary>
        /// Both flags stay false and the OCR setting null; the given fill ratio is passed through
        /// unchanged.
        /// </summary>
        public PaperCMDSetting(
            List<ColorDefinition> validColors,
            float detectionMaxLength,
            float detectionMinLength,
            float detectionMaxThickness,
            float detectionMinThickness,
            float detectionAspectRatio,
            AreaConfig AreaConfiguration,
            float minFillRatio)
            : this(validColors, detectionMaxLength, detectionMinLength, detectionMaxThickness, detectionMinThickness, detectionAspectRatio, AreaConfiguration, false, false, minFillRatio, null)
        {

        }

        /// <summary>
        /// Takes the log flag in place of a fill ratio; the fill ratio then comes from
        /// EmbeddedData.GetFloatValue(0), not from the 0.75 default of the full constructor.
        /// </summary>
        public PaperCMDSetting(
            List<ColorDefinition> validColors,
            float detectionMaxLength,
            float detectionMinLength,
            float detectionMaxThickness,
            float detectionMinThickness,
            float detectionAspectRatio,
            AreaConfig AreaConfiguration,
            bool writeLog)
            : this(validColors, detectionMaxLength, detectionMinLength, detectionMaxThickness, detectionMinThickness, detectionAspectRatio, AreaConfiguration, false, writeLog, EmbeddedData.GetFloatValue(0), null)
        {

        }

        /// <summary>
        /// Only the erase flag is set here; logging stays false and the OCR setting null.
        /// </summary>
        public PaperCMDSetting(
            List<ColorDefinition> validColors,
            float detectionMaxLength,
            float detectionMinLength,
            float detectionMaxThickness,
            float detectionMinThickness,
            float detectionAspectRatio,
            AreaConfig AreaConfiguration,
            bool eraseMarker,
            float minFillRatio)
            : this(validColors, detectionMaxLength, detectionMinLength, detectionMaxThickness, detectionMinThickness, detectionAspectRatio, AreaConfiguration, eraseMarker, false, minFillRatio, null)
        {

        }

        /// <summary>
        /// Arguments are stored as given, with no range or null checks, so a minimum length above
        /// the maximum or a null color list is kept. Unset optional parameters mean no erase, no
        /// log, a fill ratio of 0.75 and no OCR setting.
        /// </summary>
        public PaperCMDSetting(
            List<ColorDefinition> validColors,
            float detectionMaxLength,
            float detectionMinLength,
            float detectionMaxThickness,
            float detectionMinThickness,
            float detectionAspectRatio,
            AreaConfig AreaConfiguration,
            bool eraseMarker = false,
            bool writeLog = false,
            float minFillRatio = 0.75f,
            IOCRSetting ocrSetting = null)
        {
            ValidColors = validColors;
            DetectionMaxLength = detectionMaxLength;
            DetectionMinLength = detectionMinLength;
            DetectionAspectRatio = detectionAspectRatio;
            EraseMarker = eraseMarker;
            DetectionMinThickness = detectionMinThickness;
            DetectionMaxThickness = detectionMaxThickness;
            WriteLog = writeLog;
            AreaMarkerConfiguration = AreaConfiguration;
            DetectionMinFillRatio = minFillRatio;
            OcrSetting = ocrSetting;
        }

    }
}

/*
 * Builds the list of orientation detection accuracies from 1 to 45 for selection. Each entry holds
 * the number as a float value and a display label.
 */
using System.Collections.Generic;
using System.Linq;
using paperCMD.Properties;

namespace paperCMD
{
    public class OcrOrientationDetectionAccuracy
    {
        public string Display { get; set; }
        public float Value { get; set; }

        public OcrOrientationDetectionAccuracy(int accuracy)
        {
            // Only the two ends of the range get a suffix, using the same resource texts
            // OcrModeType shows for Fast and Accurate. For example, 1 becomes "1 - " followed by
            // the Fast text, while 14 stays "14".
            switch (accuracy)
            {
                case 1:
                    Display = $"{accuracy} - {Resources.GetString148()}";
                    break;
                case 45:
                    Display = $"{accuracy} - {Resources.GetString147()}";
                    break;
                default:
                    Display = accuracy.ToString();
                    break;
            }
            Value = accuracy;
        }

        /// <summary>
        /// The accuracies from 1 (fast) to 45 (accurate)
        /// </summary>
        public static List<OcrOrientationDetectionAccuracy> GetList()
        {
            return Enumerable.Range(1, 45).Select(accuracy => new OcrOrientationDetectionAccuracy(accuracy)).ToList();
        }
    }
}

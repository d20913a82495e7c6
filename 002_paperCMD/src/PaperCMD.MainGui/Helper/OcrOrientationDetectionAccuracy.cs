using paperCMD.Properties;

namespace paperCMD
{
    public class OcrOrientationDetectionAccuracy
    {
        public string Display { get; set; }
        public float Value { get; set; }

        public OcrOrientationDetectionAccuracy(int accuracy)
        {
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
    }
}

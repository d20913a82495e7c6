using System;
using System.Collections.Generic;
using System.Drawing;
using GdPicture14;
using paperCMD;

namespace de.solleNix.paperCMD
{
    /// <summary>
    /// The colours the engine looks for, by marker type: Area[markerType].MarkerColor; null takes any valid colour.
    /// </summary>
    public struct AreaConfig
    {
        public MarkerConfig[] Area;
    }

    public struct MarkerConfig
    {
        public ColorDefinition MarkerColor;
    }

    /// <summary>
    /// Reads the paper commands of one page: the strokes of marker colour and the barcodes.
    /// </summary>
    public class PaperCOMMAND
    {
        private readonly ImageProcessor m_Processor;
        private readonly int m_ImageID;
        private readonly PaperCMDSetting m_Setting;

        public PaperCOMMAND(ImageProcessor processor, int imageID, PaperCMDSetting setting)
        {
            m_Processor = processor;
            m_ImageID = imageID;
            m_Setting = setting;
        }

        /// <summary>
        /// Finds the strokes of a marker type (its colour's table, or with none set the strokes whose colour is nearest
        /// ValidColors[markerType - first marker type]), keeps those within the setting's length, thickness, aspect and
        /// fill ratio, enters the longest into the result and erases all kept ones where the setting says so.
        /// </summary>
        public void DetectMarker(byte markerType, ref PageResult result)
        {
            int width = m_Processor.GetWidth(m_ImageID);
            int height = m_Processor.GetHeight(m_ImageID);
            int bytesPerPixel = m_Processor.GetBitDepth(m_ImageID) / 8;
            if (bytesPerPixel < 3)
            {
                return; // a black and white or grey page holds no colour
            }
            byte[] pixels = null;
            m_Processor.GetPixelArrayByte(m_ImageID, ref pixels, 0, 0, width, height);

            ColorDefinition markerColor = m_Setting.AreaMarkerConfiguration.Area[markerType].MarkerColor;
            List<ColorDefinition> colors = markerColor != null ? new List<ColorDefinition> { markerColor } : m_Setting.ValidColors;
            bool[] matches = new bool[width * height];
            for (int i = 0, p = 0; i < matches.Length; i++, p += bytesPerPixel)
            {
                for (int c = 0; c < colors.Count && !matches[i]; c++)
                {
                    matches[i] = colors[c].Accel.getSimilarRGB(pixels[p + 2], pixels[p + 1], pixels[p]);
                }
            }

            bool erased = false;
            for (int start = 0; start < matches.Length; start++)
            {
                if (!matches[start])
                {
                    continue;
                }
                List<int> stroke = CollectStroke(matches, width, height, start);
                MarkerStroke found = Measure(stroke, pixels, width, height, bytesPerPixel);
                if (found == null || (markerColor == null && NearestColor(found) != markerType - StaticDataAccess.IntAt(45)))
                {
                    continue;
                }
                if (!result.Markers.ContainsKey(markerType) || result.Markers[markerType].Length < found.Length)
                {
                    result.Markers[markerType] = found;
                }
                if (m_Setting.EraseMarker)
                {
                    foreach (int i in stroke)
                    {
                        pixels[i * bytesPerPixel] = pixels[i * bytesPerPixel + 1] = pixels[i * bytesPerPixel + 2] = 255;
                    }
                    erased = true;
                }
            }
            if (erased)
            {
                m_Processor.SetPixelArrayByte(m_ImageID, pixels, 0, 0, width, height);
            }
        }

        /// <summary>
        /// Reads the barcodes that an area's barcode setting asks for: its types, inside its region (given in parts of the page).
        /// </summary>
        public void ReadBarcodes(int area, BarCodeSetting setting, ref PageResult result)
        {
            int width = m_Processor.GetWidth(m_ImageID);
            int height = m_Processor.GetHeight(m_ImageID);
            Rectangle region = new Rectangle((int)(setting.Region.X * width), (int)(setting.Region.Y * height), (int)(setting.Region.Width * width), (int)(setting.Region.Height * height));
            if (m_Processor.Barcode1DReaderDoScan(m_ImageID, setting.Type, region) == GdPictureStatus.OK)
            {
                for (int i = 1; i <= m_Processor.Barcode1DReaderGetBarcodeCount(); i++)
                {
                    result.Barcodes.Add(new KeyValuePair<int, string>(area, m_Processor.Barcode1DReaderGetBarcodeValue(i)));
                }
            }
            m_Processor.Barcode1DReaderClear();
        }

        /// <summary>The touching pixels (8 neighbours) from a start pixel; takes them out of the matches</summary>
        private static List<int> CollectStroke(bool[] matches, int width, int height, int start)
        {
            List<int> stroke = new List<int>();
            Stack<int> open = new Stack<int>();
            matches[start] = false;
            open.Push(start);
            while (open.Count > 0)
            {
                int i = open.Pop();
                stroke.Add(i);
                int x = i % width, y = i / width;
                for (int ny = Math.Max(0, y - 1); ny <= Math.Min(height - 1, y + 1); ny++)
                {
                    for (int nx = Math.Max(0, x - 1); nx <= Math.Min(width - 1, x + 1); nx++)
                    {
                        if (matches[ny * width + nx])
                        {
                            matches[ny * width + nx] = false;
                            open.Push(ny * width + nx);
                        }
                    }
                }
            }
            return stroke;
        }

        /// <summary>
        /// Measures a stroke by the smallest rectangle around it (RotatingCalipers); null where it is no marker stroke.
        /// </summary>
        private MarkerStroke Measure(List<int> stroke, byte[] pixels, int width, int height, int bytesPerPixel)
        {
            int top = stroke[0] / width, bottom = top;
            foreach (int i in stroke)
            {
                top = Math.Min(top, i / width);
                bottom = Math.Max(bottom, i / width);
            }
            int[] left = new int[bottom - top + 1], right = new int[bottom - top + 1];
            for (int row = 0; row < left.Length; row++)
            {
                left[row] = width;
                right[row] = -1;
            }
            long sumX = 0, sumY = 0, sumR = 0, sumG = 0, sumB = 0;
            foreach (int i in stroke)
            {
                int x = i % width, y = i / width;
                left[y - top] = Math.Min(left[y - top], x);
                right[y - top] = Math.Max(right[y - top], x);
                sumX += x;
                sumY += y;
                sumB += pixels[i * bytesPerPixel];
                sumG += pixels[i * bytesPerPixel + 1];
                sumR += pixels[i * bytesPerPixel + 2];
            }
            // the corners of each row's outer pixels
            List<Point> corners = new List<Point>();
            for (int row = 0; row < left.Length; row++)
            {
                if (right[row] >= 0)
                {
                    corners.Add(new Point(left[row], top + row));
                    corners.Add(new Point(left[row], top + row + 1));
                    corners.Add(new Point(right[row] + 1, top + row));
                    corners.Add(new Point(right[row] + 1, top + row + 1));
                }
            }
            Point[] hull = ConvexHull(corners);
            if (hull.Length < 3)
            {
                return null;
            }
            float thickness, length, angle;
            Point[] rect;
            RotatingCalipers calipers = new RotatingCalipers(hull, hull.Length);
            calipers.GetSmallestRect(out rect);
            calipers.GetGeometry(out thickness, out length, out angle);

            MarkerStroke found = new MarkerStroke();
            found.Length = length;
            found.Thickness = thickness;
            found.Angle = angle;
            found.R = (byte)(sumR / stroke.Count);
            found.G = (byte)(sumG / stroke.Count);
            found.B = (byte)(sumB / stroke.Count);
            // An area is one of the nine parts of the page (three rows of three, numbered row by row from the top
            // left): the part that holds the stroke's centre. BatchSettings.areas[area] says what the stroke of each
            // marker (marker1-3) means there, and the barcode setting of that area reads its barcodes.
            found.Area = (int)(sumY * 3 / stroke.Count / height) * 3 + (int)(sumX * 3 / stroke.Count / width);
            if (length < m_Setting.DetectionMinLength || length > m_Setting.DetectionMaxLength
                || thickness < m_Setting.DetectionMinThickness || thickness > m_Setting.DetectionMaxThickness
                || length / thickness < m_Setting.DetectionAspectRatio || stroke.Count / (length * thickness) < m_Setting.DetectionMinFillRatio)
            {
                return null;
            }
            return found;
        }

        /// <summary>The index of the valid colour nearest the stroke's colour</summary>
        private int NearestColor(MarkerStroke stroke)
        {
            int nearest = -1, nearestDistance = int.MaxValue;
            for (int c = 0; c < m_Setting.ValidColors.Count; c++)
            {
                ColorDefinition color = m_Setting.ValidColors[c];
                int distance = (color.BaseColorR - stroke.R) * (color.BaseColorR - stroke.R) + (color.BaseColorG - stroke.G) * (color.BaseColorG - stroke.G) + (color.BaseColorB - stroke.B) * (color.BaseColorB - stroke.B);
                if (distance < nearestDistance)
                {
                    nearest = c;
                    nearestDistance = distance;
                }
            }
            return nearest;
        }

        /// <summary>The convex hull (monotone chain) in the order RotatingCalipers walks it: from the leftmost point on to larger y</summary>
        private static Point[] ConvexHull(List<Point> points)
        {
            points.Sort((a, b) => a.X != b.X ? a.X.CompareTo(b.X) : a.Y.CompareTo(b.Y));
            Point[] hull = new Point[2 * points.Count];
            int k = 0;
            // first the side of smaller y from left to right, then the other side back
            for (int n = 0; n < points.Count; n++)
            {
                while (k >= 2 && Cross(hull[k - 2], hull[k - 1], points[n]) <= 0)
                {
                    k--;
                }
                hull[k++] = points[n];
            }
            for (int n = points.Count - 2, lower = k + 1; n >= 0; n--)
            {
                while (k >= lower && Cross(hull[k - 2], hull[k - 1], points[n]) <= 0)
                {
                    k--;
                }
                hull[k++] = points[n];
            }
            Array.Resize(ref hull, Math.Max(k - 1, 0));
            Array.Reverse(hull);
            return hull;
        }

        private static long Cross(Point o, Point a, Point b)
        {
            return (long)(a.X - o.X) * (b.Y - o.Y) - (long)(a.Y - o.Y) * (b.X - o.X);
        }
    }
}

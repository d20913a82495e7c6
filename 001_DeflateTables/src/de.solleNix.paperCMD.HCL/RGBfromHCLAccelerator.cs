/*
 * Keeps a packed bit set with one bit per RGB colour. It is filled either by testing each colour
 * against a base colour's HclColor distance or by marking colours whose channels differ by more
 * than a grey threshold. SetColorAtPlane and getSimilarRGB share one index formula, so a colour
 * marked by a generator reads back as set. LoadFromFile and SaveToFile move the raw byte array
 * into and out of an image through IImageProcessor, and on success they return an image handle
 * that the caller then holds.
 */
using System;
using System.Drawing;
using GdPicture14;

namespace de.solleNix.paperCMD.HCL
{
    public class RGBfromHCLAccelerator
    {
        //Stores one bit per colour, set when the colour matches
        byte[] ChromaLum;

        public RGBfromHCLAccelerator()
        {
            // Size comes from GetIntValue(12), and the index formula below must stay within it for
            // every r, g and b that is used.
            ChromaLum = new byte[EmbeddedData.GetIntValue(12)];
        }

        private void SetColorAtPlane(byte r, byte g, byte b)
        {
            // The byte index is the r and g strides plus b divided by GetIntValue(3), and the bit
            // is b modulo GetIntValue(3). OR keeps bits already set for other colours sharing the
            // byte.
            ChromaLum[r * EmbeddedData.GetIntValue(14) * EmbeddedData.GetIntValue(15) + g * EmbeddedData.GetIntValue(15) + b / EmbeddedData.GetIntValue(3)] |= (byte)(EmbeddedData.GetIntValue(0) << (b % EmbeddedData.GetIntValue(3)));
        }

        public bool getSimilarRGB(System.Drawing.Color pixelRGB)
        {
            return getSimilarRGB(pixelRGB.R, pixelRGB.G, pixelRGB.B);
        }

        public bool getSimilarRGB(byte r, byte g, byte b)
        {
            // Uses the same byte and bit as SetColorAtPlane, and the masked byte is compared
            // against GetIntValue(1).
            return (ChromaLum[r * EmbeddedData.GetIntValue(14) * EmbeddedData.GetIntValue(15) + g * EmbeddedData.GetIntValue(15) + b / EmbeddedData.GetIntValue(3)] & (EmbeddedData.GetIntValue(0) << (b % EmbeddedData.GetIntValue(3)))) > EmbeddedData.GetIntValue(1);
        }

        public void GenerateFromRGB(Color baseColor, double Tolerance, Action<int> ProgressCallBack, double GreyDistance)
        {
            HclColor BaseHCL;
            // The array is replaced first, so colours marked by an earlier generate or load do not
            // linger.
            ChromaLum = new byte[EmbeddedData.GetIntValue(12)];

            BaseHCL = HclColor.FromColor(baseColor);
            for (int r = EmbeddedData.GetIntValue(1); r < EmbeddedData.GetIntValue(14); r += EmbeddedData.GetIntValue(0))
            {
                // Progress is reported once per red value, as r * GetIntValue(2) /
                // GetIntValue(14).
                ProgressCallBack(r * EmbeddedData.GetIntValue(2) / EmbeddedData.GetIntValue(14));
                for (int g = EmbeddedData.GetIntValue(1); g < EmbeddedData.GetIntValue(14); g += EmbeddedData.GetIntValue(0))
                    for (int b = EmbeddedData.GetIntValue(1); b < EmbeddedData.GetIntValue(14); b += EmbeddedData.GetIntValue(0))
                        if (BaseHCL.DistanceTo(HclColor.FromRgb((byte)r, (byte)g, (byte)b), GreyDistance) < Tolerance)
                            SetColorAtPlane((byte)r, (byte)g, (byte)b);
            }
        }

        public void GenerateRainbow(int GreyDistance)
        {
            ChromaLum = new byte[EmbeddedData.GetIntValue(12)];

            for (int r = EmbeddedData.GetIntValue(1); r < EmbeddedData.GetIntValue(14); r += EmbeddedData.GetIntValue(0))
            {
                for (int g = EmbeddedData.GetIntValue(1); g < EmbeddedData.GetIntValue(14); g += EmbeddedData.GetIntValue(0))
                {
                    for (int b = EmbeddedData.GetIntValue(1); b < EmbeddedData.GetIntValue(14); b += EmbeddedData.GetIntValue(0))
                        //Only colours whose channels differ enough, i.e. no greys
                        if (Math.Abs(r - b) > GreyDistance || Math.Abs(r - g) > GreyDistance || Math.Abs(b - g) > GreyDistance)
                            SetColorAtPlane((byte)r, (byte)g, (byte)b);
                }
            }
        }

        public int LoadFromFile(IImageProcessor P, String FileName)
        {
            int HInput = P.CreatePictureImageFromFile(FileName);
            // Every failure returns GetIntValue(1) rather than 0. A wrong width, height or bit
            // depth, or a failed pixel copy, releases the image first.
            if (HInput == 0)
                return EmbeddedData.GetIntValue(1);
            if ((P.GetWidth(HInput) != EmbeddedData.GetIntValue(16)) || (P.GetHeight(HInput) != EmbeddedData.GetIntValue(17)) || (P.GetBitDepth(HInput) != EmbeddedData.GetIntValue(15)))
            {
                P.ReleaseImage(HInput);
                return EmbeddedData.GetIntValue(1);
            }
            // ChromaLum is passed by ref, so the call can replace the whole array.
            if (P.GetPixelArrayByte(HInput, ref ChromaLum, EmbeddedData.GetIntValue(1), EmbeddedData.GetIntValue(1), EmbeddedData.GetIntValue(16), EmbeddedData.GetIntValue(17)) != GdPictureStatus.OK)
            {
                P.ReleaseImage(HInput);
                return EmbeddedData.GetIntValue(1);
            }
            // The live handle is returned unreleased, so the caller owns it and can pass it to
            // SaveToFile.
            return HInput;
        }

        public int SaveToFile(IImageProcessor P, String FileName, int ImageID)
        {
            int HOutput = ImageID;
            // With no handle, a new black image of the fixed size and depth is created. If that
            // fails, the 0 passed in is returned.
            if (ImageID == 0)
            {
                HOutput = P.CreateNewPictureImage(EmbeddedData.GetIntValue(16), EmbeddedData.GetIntValue(17), (short)EmbeddedData.GetIntValue(15), Color.Black);
                if (HOutput == 0)
                    return ImageID;
            }
            P.SetPixelArrayByte(HOutput, ChromaLum, EmbeddedData.GetIntValue(1), EmbeddedData.GetIntValue(1), EmbeddedData.GetIntValue(16), EmbeddedData.GetIntValue(17));
            if (P.SaveAsTIFF(HOutput, FileName) != GdPictureStatus.OK)
            {
                // Only an image created here is released on a failed save, so a handle passed in
                // by the caller stays open.
                if (ImageID == 0)
                    P.ReleaseImage(HOutput);
                return EmbeddedData.GetIntValue(1);
            }
            return HOutput;
        }
    }
}

/*
 * Derives a three-value colour (Hue, Chroma, Luminance) from 8-bit RGB channels and scores how far
 * a candidate colour lies from this one. FromColor forwards to FromRgb, which builds luminance and
 * chroma from the channel minimum, maximum and pairwise differences scaled by an exponential
 * factor, and hue from an arctangent adjusted by sign case. DistanceTo then weighs two such
 * values, taking every constant from EmbeddedData.
 */
using System;

internal sealed class HclColor
{
    public double Hue { get; private set; }
    public double Chroma { get; private set; }
    public double Luminance { get; private set; }

    /// <summary>
    /// The default sets all three components to the same constant, GetDoubleValue(1).
    /// </summary>
    public HclColor() : this(EmbeddedData.GetDoubleValue(1), EmbeddedData.GetDoubleValue(1), EmbeddedData.GetDoubleValue(1)) { }
    public HclColor(double H, double C, double L)
    {
        this.Hue = H;
        this.Chroma = C;
        this.Luminance = L;
    }

    /// <summary>
    /// Not symmetric: only the argument's chroma is tested against GreyDistance, and only an
    /// argument darker than this colour by more than GetDoubleValue(7) is rejected. Both cases
    /// return the fixed GetDoubleValue(2), so a.DistanceTo(b) can differ from b.DistanceTo(a).
    /// </summary>
    public double DistanceTo(HclColor other, double GreyDistance)
    {
        double dLuminanceWeight = EmbeddedData.GetDoubleValue(5);
        double dChromaWeight = EmbeddedData.GetDoubleValue(6);

        //Greys never match
        if (other.Chroma < GreyDistance)
            return EmbeddedData.GetDoubleValue(2);

        if (other.Luminance < Luminance - EmbeddedData.GetDoubleValue(7))
            return EmbeddedData.GetDoubleValue(2);

        double dLuminanceDistance = Math.Abs(other.Luminance - Luminance);

        double dHueDistance = EmbeddedData.GetDoubleValue(8) * Math.Sin(EmbeddedData.GetDoubleValue(9) * (Math.Abs(other.Hue - this.Hue) / EmbeddedData.GetDoubleValue(10)));
        double dChromaHueWeight = dHueDistance + dChromaWeight * ((Chroma * other.Chroma + EmbeddedData.GetDoubleValue(11)) / (Chroma * other.Chroma + EmbeddedData.GetDoubleValue(4)));
        // Scaling the hue term back by GetDoubleValue(9)/GetDoubleValue(8) leaves
        // GetDoubleValue(9) times the sine from the hue line, and that is used as the cosine angle
        // below.
        double dAngle = EmbeddedData.GetDoubleValue(9) * dHueDistance / EmbeddedData.GetDoubleValue(8);

        // The result is the root of the squared weighted luminance gap plus the hue/chroma weight
        // times a term shaped like the law of cosines on the two chromas, with GetDoubleValue(12)
        // as the cross factor.
        return Math.Sqrt(dLuminanceWeight * dLuminanceDistance * (dLuminanceWeight * dLuminanceDistance)
            + dChromaHueWeight * (other.Chroma * other.Chroma + Chroma * Chroma - EmbeddedData.GetDoubleValue(12) * other.Chroma * Chroma * Math.Cos(dAngle)));
    }
    
    public static HclColor FromColor(System.Drawing.Color TrueColor)
    {
        return FromRgb(TrueColor.R, TrueColor.G, TrueColor.B);
    }
    public static HclColor FromRgb(byte r, byte g, byte b)
    {
        double X = r;
        double Y = g;
        double Z = b;

        double Y0 = EmbeddedData.GetDoubleValue(13);
        double Gamma = EmbeddedData.GetDoubleValue(14);
        double dMin = Math.Min(X, Math.Min(Y, Z));
        double dMax = Math.Max(X, Math.Max(Y, Z));
        // When the largest channel equals GetDoubleValue(1), it is replaced with
        // GetDoubleValue(15) before Q divides by it.
        if (dMax == EmbeddedData.GetDoubleValue(1))
            dMax = EmbeddedData.GetDoubleValue(15);

        double Q = Math.Exp(dMin / dMax * (EmbeddedData.GetDoubleValue(11) / Y0) * Gamma);

        double Luminance = (Q * dMax + (EmbeddedData.GetDoubleValue(11) - Q) * dMin) / EmbeddedData.GetDoubleValue(12);

        double dRG = Math.Abs(X - Y);
        double dGB = Math.Abs(Y - Z);
        double dBR = Math.Abs(Z - X);
        double Chroma = Q * (dRG + dGB + dBR) / Gamma;

        double dAngle;
        // When r equals g, X - Y is zero, so GetDoubleValue(15) is added to that denominator.
        if (r != g)
            dAngle = Math.Atan((Y - Z) / (X - Y));
        else
            dAngle = Math.Atan((Y - Z) / (X - Y + EmbeddedData.GetDoubleValue(15)));

        double dDegrees = dAngle * EmbeddedData.GetDoubleValue(3);

        double Hue = dDegrees;
        // The four sign cases of X - Y and Y - Z exclude each other and pick the hue formula. When
        // X - Y is at or above GetDoubleValue(1) and Y - Z exactly equals it, no case applies and
        // Hue stays dDegrees.
        if ((X - Y >= EmbeddedData.GetDoubleValue(1)) && (Y - Z > EmbeddedData.GetDoubleValue(1)))
            Hue = EmbeddedData.GetDoubleValue(16) * dDegrees;
        if ((X - Y >= EmbeddedData.GetDoubleValue(1)) && (Y - Z < EmbeddedData.GetDoubleValue(1)))
            Hue = EmbeddedData.GetDoubleValue(17) * dDegrees;
        if ((X - Y < EmbeddedData.GetDoubleValue(1)) && (Y - Z > EmbeddedData.GetDoubleValue(1)))
            Hue = EmbeddedData.GetDoubleValue(18) + EmbeddedData.GetDoubleValue(17) * dDegrees;
        if ((X - Y < EmbeddedData.GetDoubleValue(1)) && (Y - Z <= EmbeddedData.GetDoubleValue(1)))
            Hue = EmbeddedData.GetDoubleValue(19) * dDegrees - EmbeddedData.GetDoubleValue(18);

        return new HclColor(Hue, Chroma, Luminance);
    }
}

#pragma warning disable

using System;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Runtime.Serialization.Formatters.Binary;

internal sealed class EmbeddedData
{
    public static int GetIntValue(int b)
    {
        return EmbeddedData.ResourceTables.Instance.Ints[b];
    }

    public static long GetLongValue(int b)
    {
        return EmbeddedData.ResourceTables.Instance.Longs[b];
    }

    public static float GetFloatValue(int b)
    {
        return EmbeddedData.ResourceTables.Instance.Floats[b];
    }

    public static double GetDoubleValue(int b)
    {
        return EmbeddedData.ResourceTables.Instance.Doubles[b];
    }

    public static Array DeserializeArray(byte[] b)
    {
        return EmbeddedData.ResourceTables.DeserializeArray(b);
    }

    public static string DecodeString()
    {
        char[] r = "'$(?\u0004".ToCharArray();
        char[] b = r;
        int g = b.Length;
        while ((g = g - 1) >= 0)
        {
            b[g] = (char)(b[g] ^ 107);
        }
        return new string(b);
    }

    private delegate string StringProvider();

    private sealed class ResourceTables
    {
        private static readonly EmbeddedData.StringProvider ResourceNameProvider;
        internal static readonly EmbeddedData.ResourceTables Instance;
        internal int[] Ints;
        internal long[] Longs;
        internal float[] Floats;
        internal double[] Doubles;

        static ResourceTables()
        {
            ResourceNameProvider = new EmbeddedData.StringProvider(EmbeddedData.DecodeString);
            Instance = new EmbeddedData.ResourceTables();
        }

        private ResourceTables()
        {
            Stream b = ac.gf(Assembly.GetExecutingAssembly().GetManifestResourceStream(ResourceNameProvider()));
            Load(b);
        }

        private void Load(Stream b)
        {
            BinaryReader g = new BinaryReader(b);
            int r = g.ReadInt32() ^ 777938219;
            if (r > 0)
            {
                Ints = new int[r];
                while ((r = r - 1) >= 0)
                {
                    Ints[r] = g.ReadInt32() ^ 1517084053;
                }
            }
            r = g.ReadInt32() ^ 189459705;
            if (r > 0)
            {
                Longs = new long[r];
                while ((r = r - 1) >= 0)
                {
                    Longs[r] = g.ReadInt64() ^ 18002070L;
                }
            }
            r = g.ReadInt32() ^ 188779665;
            if (r > 0)
            {
                Floats = new float[r];
                while ((r = r - 1) >= 0)
                {
                    Floats[r] = g.ReadSingle();
                }
            }
            r = g.ReadInt32() ^ 1847213986;
            if (r > 0)
            {
                Doubles = new double[r];
                while ((r = r - 1) >= 0)
                {
                    Doubles[r] = g.ReadDouble();
                }
            }
        }

        internal static Array DeserializeArray(byte[] b)
        {
            MemoryStream y = new MemoryStream(b);
            BinaryFormatter g = new BinaryFormatter();
            Stream r = ac.gf(y);
            try
            {
                return (Array)g.Deserialize(r);
            }
            finally
            {
                if (r != null)
                {
                    r.Dispose();
                }
            }
        }
    }
}

/*
 * Loads four numeric tables (ints, longs, floats, doubles) once from a compressed manifest
 * resource and serves entries by index through static getters. The resource name comes from
 * DecodeString through a delegate. The nested ResourceTables singleton is built in its static
 * constructor, so the first use of ResourceTables, from any getter or DeserializeArray, triggers
 * the read and decompression. DeserializeArray separately inflates a byte array and deserializes
 * an Array from it.
 */
#pragma warning disable

using System;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Runtime.Serialization.Formatters.Binary;

internal sealed class EmbeddedData
{
    /// <summary>
    /// If a table's stored count was zero or less, its array stays null and every getter for it
    /// throws NullReferenceException. An index outside the table throws IndexOutOfRangeException.
    /// </summary>
    public static int GetIntValue(int index)
    {
        return EmbeddedData.ResourceTables.Instance.Ints[index];
    }

    public static long GetLongValue(int index)
    {
        return EmbeddedData.ResourceTables.Instance.Longs[index];
    }

    public static float GetFloatValue(int index)
    {
        return EmbeddedData.ResourceTables.Instance.Floats[index];
    }

    public static double GetDoubleValue(int index)
    {
        return EmbeddedData.ResourceTables.Instance.Doubles[index];
    }

    public static Array DeserializeArray(byte[] data)
    {
        return EmbeddedData.ResourceTables.DeserializeArray(data);
    }

    public static string DecodeString()
    {
        char[] chars = "'$(?\u0004".ToCharArray();
        int i = chars.Length;
        // Walks from the last char down to index 0. XOR with the same constant is its own inverse.
        while ((i = i - 1) >= 0)
        {
            chars[i] = (char)(chars[i] ^ 107);
        }
        return new string(chars);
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
            // The provider must be assigned before Instance, because the constructor calls it.
            // Swapping these lines would invoke a null delegate.
            ResourceNameProvider = new EmbeddedData.StringProvider(EmbeddedData.DecodeString);
            Instance = new EmbeddedData.ResourceTables();
        }

        private ResourceTables()
        {
            Stream tables = Inflater.Decompress(Assembly.GetExecutingAssembly().GetManifestResourceStream(ResourceNameProvider()));
            Load(tables);
        }

        private void Load(Stream tables)
        {
            BinaryReader reader = new BinaryReader(tables);
            // Each section is a masked Int32 count followed by that many elements. A count of zero
            // or less reads no elements and leaves the field null.
            int count = reader.ReadInt32() ^ 777938219;
            if (count > 0)
            {
                Ints = new int[count];
                // Fills from the last index down, so the stream holds elements in reverse array
                // order: a count of 3 fills [2], [1], then [0].
                while ((count = count - 1) >= 0)
                {
                    Ints[count] = reader.ReadInt32() ^ 1517084053;
                }
            }
            count = reader.ReadInt32() ^ 189459705;
            if (count > 0)
            {
                Longs = new long[count];
                while ((count = count - 1) >= 0)
                {
                    Longs[count] = reader.ReadInt64() ^ 18002070L;
                }
            }
            count = reader.ReadInt32() ^ 188779665;
            if (count > 0)
            {
                Floats = new float[count];
                while ((count = count - 1) >= 0)
                {
                    // Unlike the integer tables, float and double elements are read unmasked.
                    Floats[count] = reader.ReadSingle();
                }
            }
            count = reader.ReadInt32() ^ 1847213986;
            if (count > 0)
            {
                Doubles = new double[count];
                while ((count = count - 1) >= 0)
                {
                    Doubles[count] = reader.ReadDouble();
                }
            }
        }

        internal static Array DeserializeArray(byte[] data)
        {
            MemoryStream packed = new MemoryStream(data);
            BinaryFormatter formatter = new BinaryFormatter();
            Stream unpacked = Inflater.Decompress(packed);
            try
            {
                // The cast throws InvalidCastException if the stream holds something other than an
                // array. The finally block still disposes the inflated stream.
                return (Array)formatter.Deserialize(unpacked);
            }
            finally
            {
                if (unpacked != null)
                {
                    unpacked.Dispose();
                }
            }
        }
    }
}

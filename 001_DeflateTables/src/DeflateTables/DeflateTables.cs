/*
 * Static tables and helpers for a Deflate-style Huffman coder. The static constructor fills the
 * length and distance base and extra-bit tables and the fixed literal and distance codes, then
 * builds decoding trees from those codes. Any use of the class runs it first. Code lengths come
 * from frequencies through a sorted, length-limited package-merge. AssignCodes turns lengths into
 * canonical codes, and BuildTree turns codes into a tree read one bit at a time. The symbol
 * lookups map a match length or distance to a symbol plus extra bits, and RunLengthEncode shortens
 * a code-length list with repeat symbols 16, 17 and 18.
 */
using System;

internal sealed class DeflateTables
{
	/// <summary>
	/// Fixed code for each literal/length symbol 0..287, filled by the static constructor.
	/// </summary>
	internal static CodeEntry[] FixedLiteralNodes;
	internal static CodeEntry[] FixedDistanceNodes;
	internal static HuffmanTrees FixedTrees;
	/// <summary>
	/// Permutation of the code-length symbols 0..18, starting with the repeat symbols 16, 17 and
	/// 18.
	/// </summary>
	internal static readonly int[] CodeLengthOrder;
	/// <summary>
	/// Base match length for length symbols 257..285, indexed by symbol - 257. It is sorted so
	/// GetLengthSymbol can binary search it.
	/// </summary>
	internal static readonly int[] LengthBase;
	internal static readonly int[] LengthExtraBits;
	internal static readonly int[] DistanceBase;
	internal static readonly int[] DistanceExtraBits;
	static DeflateTables()
	{
		DeflateTables.FixedLiteralNodes = new CodeEntry[288];
		DeflateTables.FixedDistanceNodes = new CodeEntry[32];
		DeflateTables.CodeLengthOrder = new int[]
		{
			16,
			17,
			18,
			0,
			8,
			7,
			9,
			6,
			10,
			5,
			11,
			4,
			12,
			3,
			13,
			2,
			14,
			1,
			15
		};
		DeflateTables.LengthBase = new int[]
		{
			3,
			4,
			5,
			6,
			7,
			8,
			9,
			10,
			11,
			13,
			15,
			17,
			19,
			23,
			27,
			31,
			35,
			43,
			51,
			59,
			67,
			83,
			99,
			115,
			131,
			163,
			195,
			227,
			258
		};
		DeflateTables.LengthExtraBits = new int[29];
		// Indices 0..7 stay 0. From 8 the count rises by one every four entries, so 8..11 get 1
		// and 24..27 get 5. The loop bound leaves index 28 (length 258) at 0.
		for (int i = 8, extra = 0; i < 28; i++)
		{
			if (i % 4 == 0)
			{
				extra++;
			}
			DeflateTables.LengthExtraBits[i] = extra;
		}
		DeflateTables.DistanceBase = new int[]
		{
			1,
			2,
			3,
			4,
			5,
			7,
			9,
			13,
			17,
			25,
			33,
			49,
			65,
			97,
			129,
			193,
			257,
			385,
			513,
			769,
			1025,
			1537,
			2049,
			3073,
			4097,
			6145,
			8193,
			12289,
			16385,
			24577
		};
		DeflateTables.DistanceExtraBits = new int[30];
		// Indices 0..3 stay 0. From 4 the count rises every two entries, so 4 and 5 get 1 and 28
		// and 29 get 13.
		for (int i = 4, extra = 0; i < 30; i++)
		{
			if (i % 2 == 0)
			{
				extra++;
			}
			DeflateTables.DistanceExtraBits[i] = extra;
		}
		// Symbols 0..143 get the 8-bit codes 48..191.
		for (int symbol = 0; symbol <= 143; symbol++)
		{
			DeflateTables.FixedLiteralNodes[symbol].Code = 48 + symbol;
			DeflateTables.FixedLiteralNodes[symbol].Length = 8;
		}
		// Symbols 144..255 get the 9-bit codes 400..511.
		for (int symbol = 144; symbol <= 255; symbol++)
		{
			DeflateTables.FixedLiteralNodes[symbol].Code = 400 + symbol - 144;
			DeflateTables.FixedLiteralNodes[symbol].Length = 9;
		}
		// Symbols 256..279 get the 7-bit codes 0..23.
		for (int symbol = 256; symbol <= 279; symbol++)
		{
			DeflateTables.FixedLiteralNodes[symbol].Code = symbol - 256;
			DeflateTables.FixedLiteralNodes[symbol].Length = 7;
		}
		// Symbols 280..287 get the 8-bit codes 192..199, which continue straight after 191.
		for (int symbol = 280; symbol <= 287; symbol++)
		{
			DeflateTables.FixedLiteralNodes[symbol].Code = 192 + symbol - 280;
			DeflateTables.FixedLiteralNodes[symbol].Length = 8;
		}
		// All 32 distance symbols get a plain 5-bit code equal to the symbol.
		for (int symbol = 0; symbol <= 31; symbol++)
		{
			DeflateTables.FixedDistanceNodes[symbol].Code = symbol;
			DeflateTables.FixedDistanceNodes[symbol].Length = 5;
		}
		// This must run after the loops above, because the trees are built from the finished code
		// entries.
		DeflateTables.FixedTrees = DeflateTables.CreateTrees(DeflateTables.FixedLiteralNodes, DeflateTables.FixedDistanceNodes);
	}
	/// <summary>
	/// Bit count for a code: the sum of frequency times length for each symbol. The lengths array
	/// must be at least as long as frequencies.
	/// </summary>
	internal static int TotalCost(int[] frequencies, int[] lengths)
	{
		int total = 0;
		for (int i = 0; i < frequencies.Length; i++)
		{
			total += frequencies[i] * lengths[i];
		}
		return total;
	}
	/// <summary>
	/// Same sum priced with the fixed codes. It counts only Huffman code bits, not extra bits. The
	/// literal array may hold at most 288 entries and the distance array at most 32.
	/// </summary>
	internal static int TotalEncodedBits(int[] literalFrequencies, int[] distanceFrequencies)
	{
		int total = 0;
		for (int i = 0; i < literalFrequencies.Length; i++)
		{
			total += literalFrequencies[i] * DeflateTables.FixedLiteralNodes[i].Length;
		}
		for (int j = 0; j < distanceFrequencies.Length; j++)
		{
			total += distanceFrequencies[j] * DeflateTables.FixedDistanceNodes[j].Length;
		}
		return total;
	}
	internal static CodeEntry[] AssignLengths(int[] lengths)
	{
		CodeEntry[] entries = new CodeEntry[lengths.Length];
		for (int i = 0; i < lengths.Length; i++)
		{
			entries[i].Length = lengths[i];
		}
		DeflateTables.AssignCodes(entries);
		return entries;
	}
	/// <summary>
	/// Assigns canonical codes. Codes of one length are consecutive in symbol order, and each
	/// length starts one past the last code of the length below, shifted left. It reads entries[0],
	/// so at least one entry is required. For lengths {2,1,3,3} the counts are 1, 1 and 2 and the
	/// starts are 0, 2 and 6, which gives the codes 10, 0, 110 and 111.
	/// </summary>
	internal static void AssignCodes(CodeEntry[] entries)
	{
		int maxLength = entries[0].Length;
		for (int i = 1; i < entries.Length; i++)
		{
			if (maxLength < entries[i].Length)
			{
				maxLength = entries[i].Length;
			}
		}
		int[] lengthCounts = new int[maxLength + 1];
		for (int i = 0; i < entries.Length; i++)
		{
			lengthCounts[entries[i].Length]++;
		}
		int[] nextCode = new int[maxLength + 1];
		int code = 0;
		// Unused symbols have length 0. Clearing their count keeps them from pushing the first
		// length-1 code above 0.
		lengthCounts[0] = 0;
		for (int bits = 1; bits <= maxLength; bits++)
		{
			code = (code + lengthCounts[bits - 1]) << 1;
			nextCode[bits] = code;
		}
		for (int i = 0; i < entries.Length; i++)
		{
			int length = entries[i].Length;
			if (length != 0)
			{
				entries[i].Code = nextCode[length];
				nextCode[length]++;
			}
		}
	}
	internal static HuffmanTrees CreateTrees(CodeEntry[] literals, CodeEntry[] distances)
	{
		return new HuffmanTrees
		{
			Literals = DeflateTables.BuildTree(literals),
			Distances = DeflateTables.BuildTree(distances)
		};
	}
	/// <summary>
	/// Collects only symbols with a nonzero length and keeps each original index as the leaf
	/// symbol, then splits them from the root. With no such symbols the result is one non-leaf node
	/// with no children.
	/// </summary>
	internal static TreeNode BuildTree(CodeEntry[] entries)
	{
		DeflateTables.TreeEntry[] used = new DeflateTables.TreeEntry[entries.Length];
		int count = 0;
		for (int i = 0; i < entries.Length; i++)
		{
			if (entries[i].Length > 0)
			{
				DeflateTables.TreeEntry entry = default(DeflateTables.TreeEntry);
				entry.Node = entries[i];
				entry.Index = (ushort)i;
				used[count++] = entry;
			}
		}
		return DeflateTables.BuildNode(used, count, 0, 0);
	}
	/// <summary>
	/// Builds the subtree for codes that start with prefix and are depth bits in so far. Codes are
	/// read most significant bit first: an entry whose bit at position Length-depth-1 is 1 goes
	/// right, otherwise left. An entry whose length equals depth and whose code equals prefix makes
	/// this node a leaf. For code 110 of length 3 that happens at depth 3 with prefix 6.
	/// </summary>
	private static TreeNode BuildNode(DeflateTables.TreeEntry[] entries, int count, int prefix, int depth)
	{
		DeflateTables.TreeEntry[] zeros = new DeflateTables.TreeEntry[count];
		DeflateTables.TreeEntry[] ones = new DeflateTables.TreeEntry[count];
		TreeNode node = new TreeNode();
		node.IsLeaf = false;
		int zeroCount = 0;
		int oneCount = 0;
		for (int i = 0; i < count; i++)
		{
			DeflateTables.TreeEntry entry = entries[i];
			if (entry.Node.Length == depth && entry.Node.Code == prefix)
			{
				node.IsLeaf = true;
				node.Symbol = entry.Index;
			}
			else if ((entry.Node.Code >> entry.Node.Length - depth - 1 & 1) != 0)
			{
				ones[oneCount++] = entry;
			}
			else
			{
				zeros[zeroCount++] = entry;
			}
		}
		// Once a code ends here, the node is returned as a leaf without children.
		if (node.IsLeaf)
		{
			return node;
		}
		if (zeroCount > 0)
		{
			node.Left = DeflateTables.BuildNode(zeros, zeroCount, prefix << 1, depth + 1);
		}
		if (oneCount > 0)
		{
			node.Right = DeflateTables.BuildNode(ones, oneCount, prefix << 1 | 1, depth + 1);
		}
		return node;
	}
	/// <summary>
	/// Inverse of GetLengthSymbol. The symbol must be in 257..285.
	/// </summary>
	internal static void GetLengthInfo(int symbol, out int baseLength, out int extraBits)
	{
		baseLength = DeflateTables.LengthBase[symbol - 257];
		extraBits = DeflateTables.LengthExtraBits[symbol - 257];
	}
	/// <summary>
	/// Finds the largest base not above length. An exact hit gives its index directly. Otherwise
	/// BinarySearch returns the complement of the insertion point, and one less is the base below.
	/// For length 20 the insertion point is 13 (base 23), so the index is 12, the symbol 269, and
	/// the extra value 1 in 2 bits.
	/// </summary>
	internal static void GetLengthSymbol(int length, out int symbol, out int extraValue, out int extraBits)
	{
		int index = Array.BinarySearch<int>(DeflateTables.LengthBase, length);
		if (index < 0)
		{
			index = ~index - 1;
		}
		symbol = index + 257;
		extraValue = length - DeflateTables.LengthBase[index];
		extraBits = DeflateTables.LengthExtraBits[index];
	}
	/// <summary>
	/// Same search over the distance bases. Distance 100 gives index 13 (base 97), symbol 13, and
	/// extra value 3 in 5 bits.
	/// </summary>
	internal static void GetDistanceSymbol(int distance, out int symbol, out int extraValue, out int extraBits)
	{
		int index = Array.BinarySearch<int>(DeflateTables.DistanceBase, distance);
		if (index < 0)
		{
			index = ~index - 1;
		}
		symbol = index;
		extraValue = distance - DeflateTables.DistanceBase[index];
		extraBits = DeflateTables.DistanceExtraBits[index];
	}
	/// <summary>
	/// Length-limited code length for each symbol. Zero-frequency symbols get 0.
	/// </summary>
	internal static int[] BuildCodeLengths(int[] frequencies, int maxBits)
	{
		return DeflateTables.LengthCalculator.ComputeLimitedLengths(frequencies, maxBits);
	}
	internal static int[] BuildDefaultCodeLengths(int[] frequencies)
	{
		return DeflateTables.LengthCalculator.ComputeLimitedLengths(frequencies, 15);
	}
	/// <summary>
	/// Extra-bit widths of the repeat symbols. Any other symbol has none.
	/// </summary>
	internal static int GetRepeatExtraBits(int symbol)
	{
		if (symbol == 16)
		{
			return 2;
		}
		if (symbol == 17)
		{
			return 3;
		}
		if (symbol != 18)
		{
			return 0;
		}
		return 7;
	}
	/// <summary>
	/// Encodes count lengths starting at offset as code-length symbols, with each repeat symbol's
	/// extra value written as the next output item. Zero runs of 3..10 become 17 and run-3, runs of
	/// 11..138 become 18 and run-11, and shorter runs stay literal zeros. A nonzero length is
	/// written once, then 3..6 following copies become 16 and repeat-3, so [5,5,5,5,5] gives 5, 16,
	/// 1.
	/// </summary>
	internal static int[] RunLengthEncode(int[] lengths, int offset, int count)
	{
		IntList output = new IntList();
		int i = 0;
		while (i < count)
		{
			if (lengths[offset + i] == 0)
			{
				int run = 0;
				do
				{
					run++;
				}
				while (i + run < count && run < 138 && lengths[offset + i + run] == 0);
				// One or two zeros are written as literals because no repeat symbol covers runs
				// that short.
				if (run < 3)
				{
					if (run >= 1)
					{
						output.Add(0);
					}
					if (run >= 2)
					{
						output.Add(0);
					}
				}
				else if (run < 11)
				{
					output.Add(17);
					output.Add(run - 3);
				}
				else
				{
					output.Add(18);
					output.Add(run - 11);
				}
				i += run;
			}
			else
			{
				int value = lengths[offset + i++];
				output.Add(value);
				int repeat = 0;
				while (i + repeat < count && repeat < 6 && lengths[offset + i + repeat] == value)
				{
					repeat++;
				}
				// With only one or two copies nothing extra is consumed, so those copies are
				// written as literals on later passes.
				if (repeat >= 3)
				{
					output.Add(16);
					output.Add(repeat - 3);
					i += repeat;
				}
			}
		}
		return output.ToArray();
	}
	private sealed class LengthCalculator
	{
		/// <summary>
		/// Sorts the frequencies ascending while carrying the original indices in order, skips zero
		/// frequencies at the front, and computes lengths for the rest. A single used symbol gets
		/// length 1. Each length is written back at its symbol's original index, so unused symbols
		/// keep 0.
		/// </summary>
		internal static int[] ComputeLimitedLengths(int[] frequencies, int maxBits)
		{
			int[] order = new int[frequencies.Length];
			int[] sorted = new int[frequencies.Length];
			for (int i = 0; i < order.Length; i++)
			{
				order[i] = i;
			}
			Array.Copy(frequencies, sorted, frequencies.Length);
			Array.Sort<int, int>(sorted, order);
			int start = 0;
			while (start < sorted.Length && sorted[start] == 0)
			{
				start++;
			}
			int[] used = new int[sorted.Length - start];
			Array.Copy(sorted, start, used, 0, used.Length);
			int[] lengths;
			if (used.Length == 0)
			{
				lengths = new int[0];
			}
			else if (used.Length == 1)
			{
				lengths = new int[]
				{
					1
				};
			}
			else
			{
				lengths = DeflateTables.LengthCalculator.PackageMerge(used, maxBits);
			}
			int[] result = new int[frequencies.Length];
			for (int i = 0; i < lengths.Length; i++)
			{
				result[order[i + start]] = lengths[i];
			}
			return result;
		}
		/// <summary>
		/// Computes length-limited code lengths by package-merge for weights sorted ascending.
		/// Level 0 is the weights themselves. Each later level merges the weights with pairs from
		/// the level below, and an odd last item is left out of pairing. Walking back from the top
		/// level, the first 2(n-1) items are taken. Each weight taken adds one bit to its symbol,
		/// and each package taken means two items are taken from the level below.
		/// </summary>
		private static int[] PackageMerge(int[] weights, int maxBits)
		{
			int[][] levels = new int[maxBits][];
			levels[0] = weights;
			int[] packages = new int[weights.Length / 2];
			for (int i = 0; i < packages.Length; i++)
			{
				packages[i] = weights[i * 2] + weights[i * 2 + 1];
			}
			for (int level = 1; level < maxBits; level++)
			{
				int[] merged = DeflateTables.LengthCalculator.Merge(packages, weights);
				levels[level] = merged;
				packages = new int[merged.Length / 2];
				for (int i = 0; i < packages.Length; i++)
				{
					packages[i] = merged[i * 2] + merged[i * 2 + 1];
				}
			}
			int[] lengths = new int[weights.Length];
			int take = weights.Length - 1;
			for (int level = maxBits - 1; level >= 0; level--)
			{
				int[] list = levels[level];
				int packageCount = 0;
				int weightIndex = 0;
				for (int i = 0; i < take * 2; i++)
				{
					// Weights appear in list in the same order as in weights, and Merge puts a
					// weight before an equal package, so comparing values is enough to pick them
					// out.
					if (weightIndex < weights.Length && weights[weightIndex] == list[i])
					{
						lengths[weightIndex]++;
						weightIndex++;
					}
					else
					{
						packageCount++;
					}
				}
				take = packageCount;
			}
			return lengths;
		}
		/// <summary>
		/// Merges two ascending arrays. On a tie the weight goes first, and the backward pass in
		/// PackageMerge relies on this.
		/// </summary>
		private static int[] Merge(int[] packages, int[] weights)
		{
			int[] result = new int[packages.Length + weights.Length];
			int packageIndex = 0;
			int weightIndex = 0;
			int position = 0;
			while (packageIndex < packages.Length && weightIndex < weights.Length)
			{
				if (packages[packageIndex] < weights[weightIndex])
				{
					result[position++] = packages[packageIndex++];
				}
				else
				{
					result[position++] = weights[weightIndex++];
				}
			}
			while (packageIndex < packages.Length)
			{
				result[position++] = packages[packageIndex++];
			}
			while (weightIndex < weights.Length)
			{
				result[position++] = weights[weightIndex++];
			}
			return result;
		}
	}
	private struct TreeEntry
	{
		internal CodeEntry Node;
		internal ushort Index;
	}
}

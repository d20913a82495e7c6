/*
 * Decodes a raw deflate stream into memory. Decompress wraps the input in an Inflater, and its
 * Inflate loop reads each block header and picks a handler: CopyStored for stored blocks, or
 * InflateBlock with the fixed trees from DeflateTables or with trees built by ReadDynamicTrees.
 * Every read goes through ReadBits, which shares the bit buffer and bit count fields, so each step
 * takes bits strictly in stream order. Back-references copy from the output written so far.
 */
using System;
using System.IO;

/// <summary>
/// Unpacks a raw deflate stream (RFC 1951) with the tables of DeflateTables.
/// </summary>
internal sealed class Inflater
{
	private readonly Stream input;
	/// <summary>
	/// Bits taken from the input but not yet used, next bit lowest; bitCount says how many are
	/// valid, and between calls it is always under 8.
	/// </summary>
	private int bitBuffer;
	private int bitCount;

	private Inflater(Stream input)
	{
		this.input = input;
	}

	/// <summary>
	/// Returns a stream of the bytes that the deflate stream holds.
	/// </summary>
	internal static Stream Decompress(Stream compressed)
	{
		MemoryStream output = new MemoryStream();
		new Inflater(compressed).Inflate(output);
		output.Position = 0;
		return output;
	}

	private void Inflate(MemoryStream output)
	{
		bool last;
		do
		{
			// The block header is one final-block bit, then two type bits; type 3 is reserved and
			// rejected.
			last = this.ReadBits(1) == 1;
			switch (this.ReadBits(2))
			{
				case 0:
					this.CopyStored(output);
					break;
				case 1:
					this.InflateBlock(output, DeflateTables.FixedTrees);
					break;
				case 2:
					this.InflateBlock(output, this.ReadDynamicTrees());
					break;
				default:
					throw new InvalidDataException("Invalid deflate block type");
			}
		}
		while (!last);
	}

	private void CopyStored(MemoryStream output)
	{
		// Drops the rest of the current byte so the stored length starts on a byte boundary.
		this.bitBuffer = 0;
		this.bitCount = 0;
		int length = this.ReadBits(16);
		int complement = this.ReadBits(16);
		// The length must equal the 16-bit complement of the next field; e.g. length 5 needs
		// complement 0xFFFA.
		if ((length ^ 0xFFFF) != complement)
		{
			throw new InvalidDataException("Stored block length does not match its complement");
		}
		for (int i = 0; i < length; i++)
		{
			output.WriteByte((byte)this.ReadBits(8));
		}
	}

	private HuffmanTrees ReadDynamicTrees()
	{
		int literalCount = this.ReadBits(5) + 257;
		int distanceCount = this.ReadBits(5) + 1;
		int codeLengthCount = this.ReadBits(4) + 4;
		int[] codeLengthLengths = new int[19];
		for (int i = 0; i < codeLengthCount; i++)
		{
			// Code-length code lengths arrive in the permuted order of CodeLengthOrder, and any
			// not read stay 0.
			codeLengthLengths[DeflateTables.CodeLengthOrder[i]] = this.ReadBits(3);
		}
		TreeNode codeLengthTree = DeflateTables.BuildTree(DeflateTables.AssignLengths(codeLengthLengths));
		// Literal and distance lengths are decoded as one sequence, so a repeat may run across the
		// boundary between them.
		int[] lengths = new int[literalCount + distanceCount];
		int count = 0;
		while (count < lengths.Length)
		{
			int symbol = this.Decode(codeLengthTree);
			if (symbol < 16)
			{
				lengths[count++] = symbol;
				continue;
			}
			int value = 0;
			int repeat;
			// 16 repeats the previous length and 17 and 18 repeat zero; the extra bits from
			// GetRepeatExtraBits are added to the base counts 3, 3 and 11.
			if (symbol == 16)
			{
				if (count == 0)
				{
					throw new InvalidDataException("Repeat without a previous length");
				}
				value = lengths[count - 1];
				repeat = 3 + this.ReadBits(DeflateTables.GetRepeatExtraBits(symbol));
			}
			else if (symbol == 17)
			{
				repeat = 3 + this.ReadBits(DeflateTables.GetRepeatExtraBits(symbol));
			}
			else
			{
				repeat = 11 + this.ReadBits(DeflateTables.GetRepeatExtraBits(symbol));
			}
			if (count + repeat > lengths.Length)
			{
				throw new InvalidDataException("Code lengths overrun");
			}
			while (repeat-- > 0)
			{
				lengths[count++] = value;
			}
		}
		int[] literalLengths = new int[literalCount];
		int[] distanceLengths = new int[distanceCount];
		Array.Copy(lengths, 0, literalLengths, 0, literalCount);
		Array.Copy(lengths, literalCount, distanceLengths, 0, distanceCount);
		return DeflateTables.CreateTrees(DeflateTables.AssignLengths(literalLengths), DeflateTables.AssignLengths(distanceLengths));
	}

	private void InflateBlock(MemoryStream output, HuffmanTrees trees)
	{
		while (true)
		{
			int symbol = this.Decode(trees.Literals);
			if (symbol < 256)
			{
				output.WriteByte((byte)symbol);
				continue;
			}
			if (symbol == 256)
			{
				return;
			}
			if (symbol > 285)
			{
				throw new InvalidDataException("Invalid length symbol");
			}
			int baseLength;
			int extraBits;
			DeflateTables.GetLengthInfo(symbol, out baseLength, out extraBits);
			int length = baseLength + this.ReadBits(extraBits);
			int distanceSymbol = this.Decode(trees.Distances);
			if (distanceSymbol >= 30)
			{
				throw new InvalidDataException("Invalid distance symbol");
			}
			int distance = DeflateTables.DistanceBase[distanceSymbol] + this.ReadBits(DeflateTables.DistanceExtraBits[distanceSymbol]);
			// Copies length bytes starting distance bytes back. When distance is less than length
			// it rereads bytes it has just written; e.g. distance 1 and length 4 after "a" gives
			// "aaaa".
			long start = output.Length - distance;
			if (start < 0)
			{
				throw new InvalidDataException("Distance beyond the start of the output");
			}
			byte[] buffer = output.GetBuffer();
			for (int i = 0; i < length; i++)
			{
				output.WriteByte(buffer[start + i]);
				// WriteByte may swap in a larger internal array as the stream grows, so the buffer
				// is fetched again before the next read.
				buffer = output.GetBuffer();
			}
		}
	}

	private int Decode(TreeNode node)
	{
		while (!node.IsLeaf)
		{
			// Each bit steps one level down, 0 to the left child and 1 to the right, until a leaf;
			// a missing child means no code matches.
			node = this.ReadBits(1) == 0 ? node.Left : node.Right;
			if (node == null)
			{
				throw new InvalidDataException("Invalid Huffman code");
			}
		}
		return node.Symbol;
	}

	private int ReadBits(int count)
	{
		while (this.bitCount < count)
		{
			int next = this.input.ReadByte();
			if (next < 0)
			{
				throw new InvalidDataException("Unexpected end of deflate stream");
			}
			this.bitBuffer |= next << this.bitCount;
			this.bitCount += 8;
		}
		// Takes the lowest count bits, so fields come least significant bit first; e.g. buffer
		// 0b1011 read with count 2 returns 3 and leaves 0b10.
		int result = this.bitBuffer & ((1 << count) - 1);
		this.bitBuffer >>= count;
		this.bitCount -= count;
		return result;
	}
}

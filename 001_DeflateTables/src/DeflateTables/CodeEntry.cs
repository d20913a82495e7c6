/// <summary>
/// One Huffman code of a deflate alphabet: its bits and how many of them there are.
/// </summary>
internal struct CodeEntry
{
	internal int Code;
	internal int Length;
}

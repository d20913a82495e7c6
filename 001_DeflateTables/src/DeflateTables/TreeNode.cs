/// <summary>
/// Node of a binary decoding tree whose leaves carry a symbol.
/// </summary>
internal sealed class TreeNode
{
	internal bool IsLeaf;
	internal ushort Symbol;
	internal TreeNode Left;
	internal TreeNode Right;
}

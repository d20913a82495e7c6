/// <summary>
/// Groups two tree roots, one for literals and one for distances.
/// </summary>
internal sealed class HuffmanTrees
{
	internal TreeNode Literals;
	internal TreeNode Distances;
}

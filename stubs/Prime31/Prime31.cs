// Stand-in for the Prime31 plug-in namespace: the game names it in a using line and uses nothing
// from it, so it holds one empty marker type.
namespace Prime31
{
	public static class Prime31Namespace
	{
	}
}

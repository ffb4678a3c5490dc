// Stand-in for HOTween's plug-in namespace (Holoville.HOTween.Plugins). The game only names the
// namespace in a using line, so it holds nothing the game reaches.
namespace Holoville.HOTween.Plugins
{
	static class NamespaceMarker
	{
	}
}

// Stand-in for 2D Toolkit's sprite base class. It is not the plug-in: a sprite here is a colour
// (and a name, see tk2dSprite) on an object that carries a Renderer.
using UnityEngine;

[RequireComponent(typeof(Renderer))]
public class tk2dBaseSprite : MonoBehaviour
{
	Color _color = new Color(1, 1, 1, 1);

	public Color color
	{
		get { return _color; }
		set { _color = value; }
	}
}

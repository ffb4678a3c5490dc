// Stand-in for 2D Toolkit's tk2dClippedSprite. It is not the plug-in: it keeps the clip rectangle.
using UnityEngine;

public class tk2dClippedSprite : tk2dBaseSprite
{
	Rect _clipRect = new Rect(0, 0, 1, 1);

	public Rect ClipRect
	{
		get { return _clipRect; }
		set { _clipRect = value; }
	}
}

// Stand-in for 2D Toolkit's tk2dSprite. It is not the plug-in: SetSprite only records the name.
using UnityEngine;

public class tk2dSprite : tk2dBaseSprite
{
	public string spriteName = "";

	public void SetSprite(string name)
	{
		spriteName = name;
	}
}

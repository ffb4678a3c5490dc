// Stand-in for 2D Toolkit's tk2dTextMesh. It is not the plug-in: it keeps the text, colour and
// scale, carries a Renderer, and Commit prints the text the player would now see.
using System;
using UnityEngine;

[RequireComponent(typeof(Renderer))]
public class tk2dTextMesh : MonoBehaviour
{
	string _text = "";
	Color _color = new Color(1, 1, 1, 1);
	Vector3 _scale = new Vector3(1, 1, 1);

	// The text last shown, so that committing it again (as colour fades do every frame) prints nothing.
	[NonSerialized]
	string shownText;

	public string text
	{
		get { return _text; }
		set { _text = value; }
	}

	public Color color
	{
		get { return _color; }
		set { _color = value; }
	}

	public Vector3 scale
	{
		get { return _scale; }
		set { _scale = value; }
	}

	public void Commit()
	{
		if (shownText == _text)
			return;
		shownText = _text;
		Debug.Log("Text " + name + ": " + _text);
	}
}

using UnityEngine;

/// <summary>
/// Per-object settings read by ResizeManager on each layout pass.
/// </summary>
public class ResizeComponent : MonoBehaviour {
	public string side;
	public float iPadX;
	public float iPadY;
	public float iPadScale;
	public bool onlyIpadResize;
	/// <summary>
	/// Used as the iPad scale whenever iPadScale is zero.
	/// </summary>
	public Vector3 iPadScaleVector = new Vector3(1,1,1);

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

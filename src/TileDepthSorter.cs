/*
 * Sets local z from local x and y like DepthSorter, but only when UpdateDepth is called, with
 * extraDepth added after dividing by 5.
 */
using UnityEngine;

public class TileDepthSorter : MonoBehaviour {
  public float extraDepth = 0;
	private Vector3 posVector;
	private float currX;
	// Use this for initialization
	void Awake () {
		posVector = new Vector2(0,0);
	}
	// Use this for initialization
	void Start () {

	}

	public void UpdateDepth () {
		posVector.x = transform.localPosition.x;
		posVector.y = transform.localPosition.y;
		// For example, x 200, y 50 and extraDepth 1 give (2 + 50)/5 + 1 = 11.4.
		posVector.z = (transform.localPosition.x/100.0f + transform.localPosition.y)/5.0f + extraDepth;
		transform.localPosition = posVector;
	}
}

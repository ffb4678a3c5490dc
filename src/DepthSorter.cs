/*
 * Every frame, rewrites the local z from local x and y as (x/100 + y + extraYDepth)/5; x 200, y 50
 * and extraYDepth 0 give 10.4.
 */
using UnityEngine;

public class DepthSorter : MonoBehaviour {
    public float extraYDepth;
	private Vector3 posVector;
	private float currX;

	void Awake () {
		posVector = new Vector2(0,0);
	}

	void Start () {

	}
	
	void Update () {
		posVector.x = transform.localPosition.x;
        posVector.y = transform.localPosition.y;
        posVector.z = (transform.localPosition.x/100.0f 
            + transform.localPosition.y + extraYDepth)/5.0f;
		transform.localPosition = posVector;
	}
}

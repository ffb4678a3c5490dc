using UnityEngine;

public class MoveComponent : MonoBehaviour {

	public Vector3 moveToPos;
	public Vector3 fromPos;
	public Vector3 returnTo;
	public float normalSpeed = 30.0f;
	public float fakeSpeed = 30.0f;
	
	private bool moving = false;
	private bool movingFake = false;
	private float startTime;
	private float journeyLength;
	private float distCovered;
	private float fracJourney;
	private float speed = 30.0f;
	
	private LevelScript level;

	// Use this for initialization
	void Start () {
		// Start and target both begin at the current position, so Update sees no pending move
		// until MoveObject or fakeMove is called.
		fromPos = this.transform.localPosition;
		moveToPos = this.transform.localPosition;
		level = (LevelScript) GameObject.Find ("Level").GetComponent("LevelScript");
	}
	
	// Update is called once per frame
	void Update () {
		distCovered = (Time.time - startTime) * speed;
		fracJourney = distCovered / journeyLength;

		// Only x and y are compared, so a difference in z alone never counts as a pending move.
		if(this.transform.localPosition.x != moveToPos.x || this.transform.localPosition.y != moveToPos.y){

			if(!moving){

				
				return;
			}
			// Lerp clamps its factor to 1, so the object lands exactly on moveToPos, which makes
			// the check above pass on a later frame.
			this.transform.localPosition = Vector3.Lerp(fromPos,moveToPos , fracJourney*speed);

			//move object to where it needs to go 

		} else {
			

			if(moving){
				// A non-zero returnTo marks the second leg of a fake move; Vector3.zero means no
				// return leg is pending.
				if(returnTo != Vector3.zero){
					fromPos = new Vector3(moveToPos.x,moveToPos.y,moveToPos.z);
					moveToPos = new Vector3(returnTo.x,returnTo.y,returnTo.z);
					journeyLength = Vector3.Distance(fromPos, moveToPos );
					startTime = Time.time;
					returnTo = Vector3.zero;
				}else{
					moving = false;
					// The owner is notified only after the whole trip, including any return leg,
					// has finished, and movingFake is cleared after the callback so it can read
					// the flag.
					IMovable movable = (IMovable) this.gameObject.GetComponent("IMovable");
					movable.OnMoveComplete(movingFake);
					movingFake = false;
				}
			}
		}
	

		
	}

	public void MoveObject(float fromGridX, float fromGridY, float gridX, float gridY){
		moveToPos = level.GridPosToScreenPos(gridX , gridY, this.transform.position.z);
		// The target keeps the object's own local z, so only x and y change.
		moveToPos.z = this.transform.localPosition.z;
		moving = true;
		startTime = Time.time;
		fromPos = level.GridPosToScreenPos(fromGridX , fromGridY ,this.transform.localPosition.z);
		journeyLength = Vector3.Distance(fromPos, moveToPos);
		speed = normalSpeed;

	}
	/// <summary>
	/// The object moves 30 units per unit of moveX and moveY away from the grid cell, then returns;
	/// moveX = 1 and moveY = 0 gives 30 units along x and back.
	/// </summary>
	public void fakeMove(float moveX, float moveY, float gridX, float gridY){
		Vector3 currentPos = level.GridPosToScreenPos(gridX , gridY, this.transform.position.z);
		float finalX = currentPos.x;
		float finalY = currentPos.y;
		//set move pos move back after. 
		float offset = 30.0f;
		finalX += (offset * moveX);
		finalY += (offset * moveY);
		returnTo = currentPos;
		moveToPos = new Vector3 (finalX, finalY, this.transform.position.z);
		fromPos = new Vector3(returnTo.x, returnTo.y, returnTo.z);
		moving = true;
		movingFake = true;
		startTime = Time.time;
		journeyLength = Vector3.Distance(fromPos, moveToPos);
		speed = fakeSpeed;

	}

	public bool isMoving(){
		return moving;
	}
	public bool isFakeMove(){
		return movingFake;
	}
}

using UnityEngine;

/// <summary>
/// The level's star indicator ("StarIndication", children "Star1".."Star3"): shows how many stars
/// the moves made so far still earn.
/// </summary>
public class StarIndicationScript : MonoBehaviour {

	[HideInInspector]
	public int starAmount = 3;

	/// <summary>
	/// The star rule, shared with the result screen: 3 stars up to the solution's move count, 2 up
	/// to twice it, then 1. A level without a solution has nothing to compare with and keeps 3.
	/// </summary>
	public static int GetStarAmount(int moveAmount, int solutionCleanMoveAmount){
		if(solutionCleanMoveAmount <= 0 || moveAmount <= solutionCleanMoveAmount) return 3;
		if(moveAmount <= solutionCleanMoveAmount * 2) return 2;
		return 1;
	}

	// called by GameSettings after every logged move
	public void OnCubeMoved(int moveAmount, int solutionCleanMoveAmount){
		starAmount = GetStarAmount(moveAmount, solutionCleanMoveAmount);
		for(int i = 0; i < 3; i++){
			transform.FindChild("Star" + (i+1)).gameObject.SetActive(i < starAmount);
		}
	}
}

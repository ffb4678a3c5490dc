using UnityEngine;
using Holoville.HOTween;

/// <summary>
/// The level's star indicator ("StarIndication"): shows how many stars the moves made so far still
/// earn. Its children "Star1".."Star3" (or the stars array) are the star graphics; a lost star
/// shrinks away.
/// </summary>
public class StarIndicationScript : MonoBehaviour {

	public GameObject[] stars = new GameObject[0];

	[HideInInspector]
	public int starAmount = 3;

	/// <summary>
	/// The star rule, shared with the result screen: 3 stars up to the solution's move count, 2 up
	/// to twice it, then 1. A level without a solution has nothing to compare with and keeps 3.
	/// </summary>
	public static int GetStarAmount(int moveAmount, int solutionCleanMoveAmount){
		if(solutionCleanMoveAmount <= 0) return 3;
		if(moveAmount <= solutionCleanMoveAmount) return 3;
		if(moveAmount <= solutionCleanMoveAmount * 2) return 2;
		return 1;
	}

	void Awake () {
		if(stars == null || stars.Length == 0){
			stars = new GameObject[3];
			for(int i = 0; i < 3; i++){
				Transform t = transform.FindChild("Star" + (i+1));
				if(t != null) stars[i] = t.gameObject;
			}
		}
		starAmount = 3;
		ShowStars(3);
	}

	// called by GameSettings after every logged move
	public void OnCubeMoved(int moveAmount, int solutionCleanMoveAmount){
		int newStarAmount = GetStarAmount(moveAmount, solutionCleanMoveAmount);
		if(newStarAmount == starAmount) return;
		int previousStarAmount = starAmount;
		starAmount = newStarAmount;
		ShowStars(previousStarAmount);
	}

	// Stars shown before (below previousStarAmount) and lost now shrink away; the rest switch at once.
	void ShowStars(int previousStarAmount){
		for(int i = 0; i < stars.Length; i++){
			GameObject star = stars[i];
			if(star == null) continue;

			bool earned = i < starAmount;
			if(earned){
				HOTween.Kill(star.transform);
				star.transform.localScale = new Vector3(1, 1, 1);
				star.SetActive(true);
			} else if(i < previousStarAmount){
				HOTween.To(star.transform, 0.3f, new TweenParms().Prop("localScale", new Vector3(0, 0, 0)).Ease(EaseType.EaseInBack).OnComplete(HideStar, star, i));
			} else {
				star.SetActive(false);
			}
		}
	}

	void HideStar(TweenEvent evt){
		GameObject star = (GameObject)evt.parms[0];
		int index = (int)evt.parms[1];
		if(star != null && index >= starAmount) star.SetActive(false);
	}

	void OnDestroy(){
		for(int i = 0; i < stars.Length; i++){
			if(stars[i] != null) HOTween.Kill(stars[i].transform);
		}
	}
}

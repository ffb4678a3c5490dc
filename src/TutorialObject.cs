using UnityEngine;
using Holoville.HOTween;

/// <summary>
/// Tutorial of a level, on the scene object "TutorialObject". Its child "Popup" is the explanation
/// shown at level start, closed by a tap (a tk2dUIItem on the popup) or by the first cube move. Its
/// child "Hand" shows each step of the solution: it slides from the step's cube one cell in the
/// step's direction.
/// </summary>
public class TutorialObject : MonoBehaviour {
	// Replaces the level's solution when set ("dir*x*y*moved|..." like the saved solutions).
	public string differentSolution = string.Empty;
	public bool dontShowHand;
	public float handMoveTime = 1.0f;

	private GameObject popup;
	private GameObject hand;
	private TutorialBehaviour popupCaller;
	private LevelScript level;

	void Awake () {
		popup = transform.FindChild("Popup").gameObject;
		popup.GetComponent<tk2dUIItem>().OnClick += OnPopupClick;
		popup.SetActive(false);
		hand = transform.FindChild("Hand").gameObject;
		hand.SetActive(false);
	}

	public void ShowPopup(TutorialBehaviour caller) {
		popupCaller = caller;
		popup.SetActive(true);
	}

	void OnPopupClick() {
		TutorialBehaviour caller = popupCaller;
		ClosePopup();
		if(caller != null) {
			caller.OnPopupFinished();
		}
	}

	/// <summary>
	/// Closing by a move does not call back: the tutorial goes on from the move itself.
	/// </summary>
	public void ClosePopup() {
		popupCaller = null;
		popup.SetActive(false);
	}

	public void ShowTutorial(LogMoveComponent step) {
		if(level == null) {
			level = GameObject.Find("Level").GetComponent<LevelScript>();
		}
		float moveX = 0;
		float moveY = 0;
		switch(step.direction) {
			case "left":
				moveX = -1;
			break;
			case "right":
				moveX = 1;
			break;
			case "down":
				moveY = -1;
			break;
			case "up":
				moveY = 1;
			break;
		}
		float handZ = hand.transform.position.z;
		HOTween.Kill(hand.transform);
		hand.transform.position = level.GlobalGridPosToScreenPos(step.gridX, step.gridY, handZ);
		hand.SetActive(true);
		Vector3 endPos = level.GlobalGridPosToScreenPos(step.gridX + moveX, step.gridY + moveY, handZ);
		HOTween.To(hand.transform, handMoveTime, new TweenParms().Prop("position", endPos).OnComplete(HideHand));
	}

	void HideHand() {
		hand.SetActive(false);
	}

	public void StopTutorial() {
		ClosePopup();
		HOTween.Kill(hand.transform);
		hand.SetActive(false);
	}
}

/*
 * Guides the player through a level's solution one move at a time. OnLevelStart loads the moves
 * from the scene's TutorialObject, shows a popup after one second, and once the popup finishes,
 * repeatedly shows a hint for the current move. Each cube move closes the popup: a move matching
 * the current step advances it, and any other move ends the tutorial. OnLevelStart must run first,
 * because it sets the tutorialObject that the other methods use.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using LitJson;
using System.Linq;

public class TutorialBehaviour : MonoBehaviour {
	
	private List<LogMoveComponent> levelSolution;
	
	private int step;
	private LogMoveComponent currStepInfo;

	private bool cubeHasMoved = false;

	public bool tutorialActive = false;
	
	protected TutorialObject tutorialObject;
	
	// Use this for initialization
	void Start () {
	}
	
	public void OnLevelStart () {
		tutorialActive = false;
		
		StopAllCoroutines();
		
		// No hints are set up while the game is showing the full solution.
		if(GameSettings.Instance.showSolution){
			return;
		}
		
		GameObject lTutorialObject = GameObject.Find("TutorialObject");
		if(!lTutorialObject || lTutorialObject == null){
			return;
		}
		
		tutorialObject = lTutorialObject.GetComponent<TutorialObject>();
		if(!tutorialObject || tutorialObject == null){
			return;
		}

		// A non-empty differentSolution on the scene's TutorialObject replaces the stored level
		// solution.
		if(tutorialObject.differentSolution != string.Empty){
			levelSolution = GameSettings.Instance.StringToMoveList(tutorialObject.differentSolution);
		}else{
			levelSolution = GameSettings.Instance.GetSolution(Application.loadedLevelName);
		}
		if(levelSolution.Count == 0){
			return;
		}

		cubeHasMoved = false;
		tutorialActive = true;
		step = 0;
		currStepInfo = levelSolution[step];
		StartCoroutine(ShowTutorialPopupDelayed(1.0f));
	}

	// Update is called once per frame
	void Update () {
	}
	
	IEnumerator ShowTutorialPopupDelayed (float delay) {
		if(!tutorialActive){yield break;}
		yield return new WaitForSeconds(delay);
		tutorialObject.ShowPopup(this);
	}

	public void OnPopupFinished () {
		if(!tutorialObject.dontShowHand && !cubeHasMoved){
			StartCoroutine(ShowTutorialStepDelayed(step, 0.6f));
		}
	}

	IEnumerator ShowTutorialStepDelayed (int currStep, float delay) {
		if(!tutorialActive){yield break;}
		if(currStep >= levelSolution.Count){yield break;}
		
		currStepInfo = levelSolution[step];
		
		yield return new WaitForSeconds(delay);
		tutorialObject.ShowTutorial(currStepInfo);
		// Reschedules itself with the current step, so the hint repeats every 2.2 seconds until a
		// move stops all coroutines.
		StartCoroutine(ShowTutorialStepDelayed(step, 2.2f));
	}

	public void OnCubeMove (LogMoveComponent action){
		cubeHasMoved = true;
		if(!tutorialObject){
			return;
		}

		tutorialObject.ClosePopup();
		
		// Only a move on the same grid cell in the same direction advances; with a three-move
		// solution, the third correct move makes step 3 and ends the tutorial.
		if(!tutorialObject.dontShowHand && currStepInfo != null && action.gridX == currStepInfo.gridX && action.gridY == currStepInfo.gridY && action.direction == currStepInfo.direction){
			step++;
			if(step >= levelSolution.Count){
				EndTutorial();
			} else {
				StopAllCoroutines();
				StartCoroutine(ShowTutorialStepDelayed(step, 0.6f));
			}
		} else {
			EndTutorial();
		}
	}
	
	void EndTutorial () {
		StopAllCoroutines();
		tutorialActive = false;
	}
	
	public void StopTutorial () {
		tutorialObject.StopTutorial();
		StopAllCoroutines();
		tutorialActive = false;
	}
}

/*
 * Records and replays level solutions. Pressing S starts a trace run, and SaveSolution then stores
 * a clone of the recorded moves per level and prints them. When a hint is used, OnHintClicked
 * spends a hint, reloads the level and sets showSolution. OnLevelLoaded then fetches the stored
 * solution, and a coroutine shows a hand animation for the current step every few seconds.
 * OnCubeMove advances the step when the player's move matches; any other move ends the replay.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using System.Linq;

public class SolutionTraceScript : MonoBehaviour
{
	public GameObject tutorialAnimationLeft;
	public GameObject tutorialAnimationRight;
	public GameObject tutorialAnimationUp;
	public GameObject tutorialAnimationDown;

	/// <summary>
	/// Moves for the current level's replay, indexed by step; currStepInfo is the step the hand
	/// animation is showing.
	/// </summary>
	private List<LogMoveComponent> levelSolution;
	public Dictionary<string, List<LogMoveComponent>> solutions = new Dictionary<string, List<LogMoveComponent>>();
	private int step;
	private LogMoveComponent currStepInfo;

	protected LevelScript level;
	private Vector3 screenPosition;		

	private SkeletonAnimation tutorialSkeleton;
	/// <summary>
	/// Blocks repeated hint presses until OnLevelLoaded clears the flag after the reload.
	/// </summary>
	private bool processingHintPressed = false;
	private int randId;

	protected void Awake()
	{
	}

    private void Start() 
    {
    }

    void Update()
    {	
		//testing stuff, logging new solutions etc
		if(Input.GetKeyDown(KeyCode.S))
		{
			Debug.Log("STARTING SOLUTION");
			GameSettings.Instance.solutionTrace = true;
			GameSettings.Instance.ResetMoves();
		}
    }

	public void SaveSolution()
	{
		if(GameSettings.Instance.solutionTrace)
		{
			List<LogMoveComponent> movesDuringTraceRun = GameSettings.Instance.moves;
			for(int i=0,count=movesDuringTraceRun.Count;i<count;i++)
			{
				// Non-move entries are only logged; they still stay in the saved solution.
				if(movesDuringTraceRun[i].moved == false)
				{
					Debug.Log("SOLUTION CONTAINS ACTIONS THAT WERE NOT MOVES!!");
				}
			}
			// Keyed by scene name, so a second trace on the same level replaces the first.
			solutions[Application.loadedLevelName] = GameSettings.Instance.CloneSolutionList(movesDuringTraceRun);

			CopyToClipBoard();
		}
	}
	
	private void CopyToClipBoard()
	{
		string output = "----------SPOILER ALERT "+Application.loadedLevelName+" ----------\n\n";
		List<LogMoveComponent> solutionList = solutions[Application.loadedLevelName];
		output += GameSettings.Instance.MoveListToString(solutionList);
		output += "\n\n--------------------------------------";
		// The text goes to the Unity console through print.
		print (output);
	}

	public void OnHintClicked()
	{
		if(processingHintPressed)
		{
			return;
		}
		processingHintPressed = true;
		
		AchievementSettings.Instance.Trigger("HINT");
		
		Hints.amount--;
		Hints.used++;

		GameSettings.Instance.SaveData();

		//track analytics
		GameSettings.Instance.TrackLevelAnalytics(Application.loadedLevelName, "usedHints", +1);
		if(ApiManager.Instance != null)
		{
			ApiManager.Instance.Track("Level:HintUsed:"+GameSettings.Instance.GetLevelNameZeroes(Application.loadedLevelName), 1);
			ApiManager.Instance.SetSuperProperty("usedHintsTotal", Hints.used);
		}

		// The reload only activates after the fade-in coroutine finishes, so showSolution is
		// already true when the new level loads.
		GameSettings.Instance.sceneLoadingManager.ResetLevel("hint");
		GameSettings.Instance.showSolution = true;
	}

	public void OnLevelLoaded()
	{
		processingHintPressed = false;

		if(!GameSettings.Instance.showSolution)
		{
			return;
		}

		level = GameObject.Find("Level").GetComponent<LevelScript>();
		levelSolution = GameSettings.Instance.GetSolution(Application.loadedLevelName);
		
		// A level with no stored solution logs a warning and shows nothing.
		if(levelSolution.Count == 0)
		{
			Debug.Log("Warning: No solution set for " + Application.loadedLevelName);
			return;
		}

		step = 0;	
		currStepInfo = levelSolution[step];

		StartCoroutine(ShowTutorialStepDelayed(step, 0.5f));
	}

	private IEnumerator ShowTutorialStepDelayed(int currStep, float delay)
	{
		if(!GameSettings.Instance.showSolution)
		{
			yield break;
		}
		// Reschedules itself every 3 seconds and re-shows the current step until OnCubeMove
		// advances it or the replay ends. Past the last step, it stops.
		if(currStep >= levelSolution.Count)
		{
			Debug.Log("Tutorial Complete!");
			yield break;
		}

		currStepInfo = levelSolution[step];

		yield return new WaitForSeconds(delay);

		ShowTutorial(currStepInfo);
		StartCoroutine(ShowTutorialStepDelayed(step, 3f));
	}

	public void ShowTutorial(LogMoveComponent currStepInfo)
	{
		if(!tutorialAnimationLeft || !tutorialAnimationRight || !tutorialAnimationUp || !tutorialAnimationDown)
		{
			Debug.Log("NOT ALL TUTORIAL ANIMATIONS FOUND! MAKE SURE ALL TUTORIAL ANIMATIONA ARE SET ON TUTORIAL OBJECT IN SCENE");
			return;
		}

		// The hand sits at the move's grid cell converted to screen space, offset by 99 and 136
		// times the holder's scale. For example, a scale of 0.5 adds 49.5 to x and 68 to y.
		Vector3 scale = level.GetGOHolderScale();
		screenPosition = level.GlobalGridPosToScreenPos(currStepInfo.gridX, currStepInfo.gridY, -180);
		screenPosition.x += 99 *  scale.x;
		screenPosition.y += 136 * scale.y;
		
		switch(currStepInfo.direction)
		{
			case "left":
				tutorialAnimationLeft.transform.localPosition = screenPosition;
				tutorialAnimationLeft.SetActive(true);
				tutorialSkeleton = tutorialAnimationLeft.GetComponent<SkeletonAnimation>();
				tutorialSkeleton.animationName = "hand_right_left";
				break;
			case "right":
				tutorialAnimationRight.transform.localPosition = screenPosition;
				tutorialAnimationRight.SetActive(true);
				tutorialSkeleton = tutorialAnimationRight.GetComponent<SkeletonAnimation>();
				tutorialSkeleton.animationName = "hand_left_right";
				break;
			case "up":
				tutorialAnimationUp.transform.localPosition = screenPosition;
				tutorialAnimationUp.SetActive(true);
				tutorialSkeleton = tutorialAnimationUp.GetComponent<SkeletonAnimation>();
				tutorialSkeleton.animationName = "hand_right_bottom_top";
				break;
			case "down":
				tutorialAnimationDown.transform.localPosition = screenPosition;
				tutorialAnimationDown.SetActive(true);
				tutorialSkeleton = tutorialAnimationDown.GetComponent<SkeletonAnimation>();
				tutorialSkeleton.animationName = "hand_right_top_bottom";
				break;
			// An unknown direction logs an error and reuses the left animation's skeleton without
			// moving or activating it.
			default:
				Debug.Log("-- ERROR -- direction " + currStepInfo.direction + " not found");
				tutorialSkeleton = tutorialAnimationLeft.GetComponent<SkeletonAnimation>();
				break;	
		}
		
		tutorialSkeleton.transform.localScale = scale;
		
		tutorialSkeleton.state.ClearAnimation();
	}
	
	public void OnCubeMove(LogMoveComponent action)
	{
		if(!GameSettings.Instance.showSolution)
		{
			return;
		}
		// A move that matches the current step's cell and direction hides the hand and advances.
		// For example, with 3 steps, the third match makes step 3 and ends the replay. Any
		// mismatching move ends the replay at once.
		if(currStepInfo != null && action.gridX == currStepInfo.gridX && action.gridY == currStepInfo.gridY && action.direction == currStepInfo.direction)
		{
			if(tutorialSkeleton)
			{
				tutorialSkeleton.state.ClearAnimation();
				tutorialSkeleton.gameObject.SetActive(false);
			}
			step++;
			if(step >= levelSolution.Count ) //done tutorial
			{
				EndSolution();
			}
			else
			{
				// Pending step coroutines are stopped first, so only one chain goes on to show the
				// next hand.
				StopAllCoroutines();
				StartCoroutine(ShowTutorialStepDelayed(step, 0.5f));	
			}
		}
		else
		{
			EndSolution();
		}
	} 
	
	private void EndSolution()
	{
		StopAllCoroutines();
		GameSettings.Instance.showSolution = false;
		
		if(tutorialSkeleton is SkeletonAnimation && tutorialSkeleton.gameObject is GameObject)
		{
			tutorialSkeleton.state.ClearAnimation();
			tutorialSkeleton.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Only stops coroutines, leaving showSolution and the visible hand unchanged;
	/// KillSolutionDelay hides the hand only once showSolution is already false.
	/// </summary>
	public void KillSolution()
	{
		StopAllCoroutines();
	}
	
	public void KillSolutionDelay()
	{
		if(GameSettings.Instance.showSolution)
		{
			return;
		}
		if(tutorialSkeleton is SkeletonAnimation && tutorialSkeleton.gameObject is GameObject)
		{
			tutorialSkeleton.state.ClearAnimation();
			tutorialSkeleton.gameObject.SetActive(false);
		}
	}
}

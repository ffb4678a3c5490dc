/*
 * Builds a paged achievement screen. On Start it reads the achievement list from
 * AchievementSettings and creates a holder object with one child page per eight achievements. It
 * fills each page with copies of the bar prefab, two columns of four, setting each bar's localized
 * text and icon and dimming it when the achievement is not completed. The left and right buttons
 * change currPage, and UpdatePage moves the old and new page objects along x and fades their bars
 * in or out through ShowOrHideBar. The close button loads the MainMenu scene.
 */
using UnityEngine;

public class AchievementBarBehaviour : MonoBehaviour{

	public GameObject AchievementBar;

	public tk2dUIItem closeButton;

	public tk2dUIItem leftButton;

	public tk2dUIItem rightButton;

	private GameObject achievementBarsHolder;

	private GameObject lastPageAchievementBarsHolder;


	private int page;

	private int currPage;

	private int totalPageAmount = 1;

	/// <summary>
	/// Used both for the page count and for firstIndex, so it must equal totalX times totalY in
	/// PlaceAchievements (2 times 4), or pages would hold a different number of bars than the count
	/// assumes.
	/// </summary>
	private int amountOnPage = 8;

	private System.Collections.Generic.List<Achievement> achievementList;

	/// <summary>
	/// Keys are "page" plus the page index. Dictionary.Add throws on a duplicate key, so
	/// PlaceAchievements can only build the pages once.
	/// </summary>
	private System.Collections.Generic.Dictionary<string, GameObject> pagesDict = new System.Collections.Generic.Dictionary<string, GameObject>();



	/// <summary>
	/// Maps each achievement id to its icon sprite name. Every id in the achievement list needs an
	/// entry here, because the indexer in PlaceAchievements throws KeyNotFoundException for a
	/// missing one.
	/// </summary>
	private System.Collections.Generic.Dictionary<string,string> spriteIdDict = new System.Collections.Generic.Dictionary<string, string>(){
		{"com.norvira.lostoddies.achievement.perfectpack1", "perfect_world_1"},
		{"com.norvira.lostoddies.achievement.perfectpack2", "perfect_world_2"},
		{"com.norvira.lostoddies.achievement.perfectpack3", "perfect_world_3"},
		{"com.norvira.lostoddies.achievement.perfectpack4", "perfect_world_4"},
		{"com.norvira.lostoddies.achievement.mover1", "rookie_mover"},
		{"com.norvira.lostoddies.achievement.mover2", "skilled_mover"},
		{"com.norvira.lostoddies.achievement.mover3", "master_mover"},
		{"com.norvira.lostoddies.achievement.whitecube", "cube_cloner"},
		{"com.norvira.lostoddies.achievement.bumpplant", "bush_bumper"},
		{"com.norvira.lostoddies.achievement.orangepush", "out_of_the_way"},
		{"com.norvira.lostoddies.achievement.portalpush", "portal_pusher"},
		{"com.norvira.lostoddies.achievement.improve1", "the_perfectionist"},
		{"com.norvira.lostoddies.achievement.hint", "take_a_hint"},
		{"com.norvira.lostoddies.achievement.stone", "rock_steady"},
		{"com.norvira.lostoddies.achievement.disco", "disco_fever"},
		{"com.norvira.lostoddies.achievement.crowd", "a_true_leader"},
		{"com.norvira.lostoddies.achievement.helper", "x_marks_the_spot"},
		{"com.norvira.lostoddies.achievement.bellybump", "collision_crazy"},
		{"com.norvira.lostoddies.achievement.bridge", "one_direction"},
		{"com.norvira.lostoddies.achievement.portal", "beam_me_up"},
		{"com.norvira.lostoddies.achievement.switch", "switch_it_up"},
		{"com.norvira.lostoddies.achievement.crumbletile", "no_way_back"},
		{"com.norvira.lostoddies.achievement.crumblewall", "going_down"}
	};
	
	void Start () {
		achievementList = AchievementSettings.Instance.achievementsList;

		achievementBarsHolder = new GameObject();
		
		achievementBarsHolder.name = "achievementBarsHolder";
		
		achievementBarsHolder.transform.parent = gameObject.transform;

		currPage = 0;

		// Enough pages for every card, at least one. For example, 20 achievements give 3 pages and
		// 16 give 2.
		totalPageAmount = (achievementList.Count - 1)/amountOnPage + 1;

		// totalPageAmount must be set before this call, since the page loop and UpdatePageButtons
		// both read it. With an empty list, -1/8 truncates to 0, so the count is still 1.
		PlaceAchievements();

		UpdatePageButtons();

		//set up listeners here


		closeButton.OnClick += HandleCloseStateChanged;

		leftButton.OnClick += HandleLeftStateChanged;

		rightButton.OnClick += HandleRightStateChanged;
	}
	
	// Update is called once per frame
	void Update ()
	{

	}

	private void PlaceAchievements()
	{

		Achievement data;
		bool isAchievementCompleted;

		int startX = 435;
		int startY = 749;

		int xInc = 560;
		int yInc = -175;

		int totalX = 2;
		int totalY = 4;

		// currPage is 0 when Start calls this, so filling begins at index 0. i is never reset per
		// page, so it alone walks through the whole list across all pages.
		int firstIndex = currPage * amountOnPage;

		int i = 0;

		for(int j = 0; j < totalPageAmount; j++){

			GameObject page = new GameObject();

			page.name = "page" + j;

			pagesDict.Add("page"+j,page);

			page.transform.parent = achievementBarsHolder.transform;

			// Pages sit 1232 units apart on x, for example page 2 at 2464, until
			// AnimateAchievements moves one of them.
			Vector3 newPos = new Vector3(1232*j,page.transform.position.y,page.transform.position.y); //1232

			page.transform.position = newPos;

			for(int column = 0; column < totalX; column++){

				for(int row = 0; row < totalY; row++){

					// This break leaves only the row loop. The next column hits the same check at
					// once, so the last page just stops filling. For example, with 20 achievements
					// page 2 holds indices 16 to 19 in column 0, and column 1 stays empty.
					if(firstIndex + i >= achievementList.Count){
						break;
					}

					data = achievementList[firstIndex + i];

					isAchievementCompleted = AchievementSettings.Instance.CheckAchievementCompleted(data.id);
	
					//--- create achievement 
					GameObject achievementBar = (GameObject)Instantiate(AchievementBar);
					
					AchievementInfo achievementInfo = achievementBar.GetComponent<AchievementInfo>();
	
					achievementInfo.AchievementId = data.id;
	
					achievementBar.transform.parent = page.transform; //add to page array - layout per page
	
					// Rows are filled before columns, so the first four bars go down the left
					// column. For example, column 1, row 2 lands at x = 435 + 560 = 995 and y =
					// 749 - 350 = 399.
					float posX = Mathf.Floor(startX + xInc*column);
					float posY = Mathf.Floor(startY + yInc*row);
	
					achievementBar.transform.localPosition =  new Vector3(posX,posY, -1);
					
					tk2dTextMesh title = achievementBar.transform.FindChild("title").GetComponent<tk2dTextMesh>();
					
					// The last dot-separated part of the id is the language key; the description
					// keys add "_earnedDescr" or "_preEarnedDescr" to it.
					string[] splitString = data.id.Split('.');
					
					title.text = LanguageManager.Instance.getText(splitString[splitString.Length-1]);

					// Titles longer than 18 characters are drawn at scale 0.33 so they fit the
					// bar.
					if(title.text.Length > 18){
						title.scale = new Vector3(0.33f,0.33f,1f);
					}

					title.Commit();

					tk2dTextMesh desc = achievementBar.transform.FindChild("description").GetComponent<tk2dTextMesh>();

					desc.text = LanguageManager.Instance.getText(splitString[splitString.Length-1] + "_earnedDescr");

					desc.Commit();
					
					tk2dSprite icon = achievementBar.transform.FindChild("icon").GetComponent<tk2dSprite>();

					Debug.Log("---------- setting sprite index id = " + data.id);

					Debug.Log("---------- setting sprite id = " + spriteIdDict[data.id]);

					icon.SetSprite(spriteIdDict[data.id]);


					// For an achievement that is not completed, the bar shows the pre-earned text,
					// text alpha 0.4 and icon alpha 0.25, and turns off the "box_locked" renderer
					// while turning on "box".
					if(!isAchievementCompleted){
						//fade out title and icon
						title.color = new Color(title.color.r,title.color.g,title.color.b,0.4f);
						title.Commit();

						desc.text = LanguageManager.Instance.getText(splitString[splitString.Length-1] + "_preEarnedDescr");

						desc.color = new Color(desc.color.r,desc.color.g,desc.color.b,0.4f);

						desc.Commit();

						tk2dSprite lockedBox = achievementBar.transform.FindChild("box_locked").GetComponent<tk2dSprite>();

						lockedBox.renderer.enabled = false;

						tk2dSprite unlockedBox = achievementBar.transform.FindChild("box").GetComponent<tk2dSprite>();

						unlockedBox.renderer.enabled = true;
						
						icon.color = new Color(1f,1f,1f,0.25f);
					}

					// Bars off the current page stay enabled but are made fully transparent.
					if(j != currPage){
						ShowOrHideBar(achievementBar, false);
					}

					i++;

				}
				
			}
		}
	}

	/// <summary>
	/// Positions are set directly, with no motion over time. Going back puts the old page at x =
	/// 1232 and going forward puts it at -1232; the new page always moves to x = 0.
	/// </summary>
	private void AnimateAchievements(int prevPage, int newPage){

		//move to the right or left, instead of flipping through pages


		//turn off page to right
		GameObject prevPageGameObject = pagesDict["page"+prevPage];

		GameObject newPageGameObject = pagesDict["page"+newPage];

		if(prevPage > newPage){
			Vector3 newPos = new Vector3(1232,prevPageGameObject.transform.position.y,prevPageGameObject.transform.position.y); //1232

			prevPageGameObject.transform.position = newPos;

			Vector3 newPos2 = new Vector3(0f,newPageGameObject.transform.position.y,newPageGameObject.transform.position.y);

			newPageGameObject.transform.position = newPos2;

		} else if(prevPage < newPage){
			Vector3 newPos = new Vector3(-1232,prevPageGameObject.transform.position.y,prevPageGameObject.transform.position.y); //1232

			prevPageGameObject.transform.position = newPos;
			
			Vector3 newPos2 = new Vector3(0f,newPageGameObject.transform.position.y,newPageGameObject.transform.position.y);
			
			newPageGameObject.transform.position = newPos2;
		}

		AchievementInfo[] achievementInfoList = prevPageGameObject.GetComponentsInChildren<AchievementInfo>();

		foreach(AchievementInfo achievementInfo in achievementInfoList){
			ShowOrHideBar(achievementInfo.gameObject,false);
		}

		//turn on page to left
		achievementInfoList = newPageGameObject.GetComponentsInChildren<AchievementInfo>();
		
		foreach(AchievementInfo achievementInfo in achievementInfoList){
			ShowOrHideBar(achievementInfo.gameObject,true);
		}
	}

	/// <summary>
	/// Completion is looked up again on each call, so the faded look follows the current state. A
	/// hidden bar gets alpha 0 on every sprite and text. A shown bar gets full-alpha white sprites,
	/// except an uncompleted icon at 0.25, and text at 1 or 0.4. Sprites are reset to white, which
	/// replaces any tint. Objects without AchievementInfo are left unchanged.
	/// </summary>
	private void ShowOrHideBar(GameObject achievementBar, bool show){

		AchievementInfo achievementInfo = achievementBar.GetComponent<AchievementInfo>();
		
		if(achievementInfo == null){
			return;
		}

		bool isAchievementCompleted = AchievementSettings.Instance.CheckAchievementCompleted(achievementInfo.AchievementId);

		foreach(tk2dSprite spr in achievementBar.gameObject.GetComponentsInChildren<tk2dSprite>()){

			if(spr.name == "icon" && show == true && isAchievementCompleted == false){
				spr.color = new Color(1f,1f,1f,0.25f);
			}else if(show == true){
				spr.color = new Color(1f,1f,1f,1f);
			} else {
				spr.color = new Color(1f,1f,1f,0f);
			}
		}
		
		foreach(tk2dTextMesh p in achievementBar.gameObject.GetComponentsInChildren<tk2dTextMesh>()){

			if(show == true){

				if(isAchievementCompleted == true){

					p.color = new Color(p.color.r,p.color.g,p.color.b,1f);

				} else{
					p.color = new Color(p.color.r,p.color.g,p.color.b,0.4f);
				}

			} else {
				p.color = new Color(p.color.r,p.color.g,p.color.b,0f);
			}
			
			p.Commit();
		}
	}

	/// <summary>
	/// Only each button's renderer is toggled here; the click handlers still clamp currPage
	/// themselves.
	/// </summary>
	private void UpdatePageButtons(){

		if(currPage == 0){
			leftButton.renderer.enabled = false;
		} else {
			leftButton.renderer.enabled = true;
		}

		if(currPage == totalPageAmount - 1){
			rightButton.renderer.enabled = false;
		} else {
			rightButton.renderer.enabled = true;
		}
	}

	private void HandleLeftStateChanged(){

		var prevPage = currPage;
		
		currPage--;
		
		// On page 0 the value becomes -1, is reset to 0, and the method returns without redrawing.
		if(currPage < 0){
			currPage = 0;
			return;
		}
		
		UpdatePage(prevPage, currPage);

	}
	
	private void HandleRightStateChanged(){
		
		var prevPage = currPage;
		
		currPage++;
		
		// The same clamp at the last page: the value is restored to totalPageAmount - 1 and
		// nothing is redrawn.
		if(currPage >= totalPageAmount){
			currPage = totalPageAmount - 1;
			return;
		}
		
		UpdatePage(prevPage, currPage);

	}

	private void UpdatePage(int prevPage, int newPage){

		lastPageAchievementBarsHolder = achievementBarsHolder;

		AnimateAchievements(prevPage, newPage);

		//update page directional buttons
		UpdatePageButtons();
	}
	
	
	
	/// <summary>
	/// Leaves the achievement screen through the scene loading manager held by GameSettings.
	/// </summary>
	private void HandleCloseStateChanged(){	
		GameSettings.Instance.sceneLoadingManager.LoadNewScene("MainMenu", false);
	}

}

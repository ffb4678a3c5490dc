/*
 * Builds and drives a swipeable level-select menu. Start creates one page per level pack plus an
 * upsell page. Each pack page holds a 6-by-4 grid of level buttons, locked or unlocked from saved
 * stars and Keys.unlocked, and every pack not yet unlocked also gets a lock. Update drags
 * levelsHolder with the mouse, and SnapToPos, UpdateSelectedZone and AnimateToNewZone each clamp
 * selectedZoneId to 0 .. -(screens-1) and slide the holder to 1920 times that value. UpdatePage
 * then fades backgrounds and titles and calls UpdateLock, which unlocks the pack by stars or pops
 * up a key offer. HandleTapGesture hit-tests the world point of each tap against level buttons,
 * the lock's key button or the upsell page's social buttons, while the animating flag blocks taps
 * for half a second after each page change.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using LitJson;
using TouchScript.Gestures;
using System;
using Holoville.HOTween;
using Holoville.HOTween.Plugins;

/// <summary>
/// Level select behaviour.
/// </summary>
public class LevelSelectBehaviour : MonoBehaviour {
	/// <value>
	/// The menu active.
	/// </value>
	[HideInInspector] public bool menuActive = false;
	/// <value>
	/// The zones.
	/// </value>
	[HideInInspector] public int zones = 0;
	/// <value>
	/// The selected zone identifier.
	/// </value>
	[HideInInspector] public int selectedZoneId = 0;
	/// <value>
	/// The start zone.
	/// </value>
	[HideInInspector] public int startZone = 0;
	/// <value>
	/// The screens.
	/// </value>
	[HideInInspector] public int screens = 0;
	/// <value>
	/// The levels per zone.
	/// </value>
	int levelsPerZone = 24;
	/// <value>
	/// The upsell.
	/// </value>
	int upsell = 1;
	/// <value>
	/// The menu manager.
	/// </value>
	public MenuManager menuManager;
	/// <value>
	/// The levels holder.
	/// </value>
	public Transform levelsHolder;
	/// <value>
	/// The backgrounds.
	/// </value>
	public tk2dSprite[] backgrounds;
	/// <value>
	/// The title text.
	/// </value>
	public tk2dTextMesh titleText;
	/// <value>
	/// The level button prefabs.
	/// </value>
	public GameObject[] levelBtnPrefabs;
	/// <value>
	/// The locked button prefabs.
	/// </value>
	public GameObject[] lockedBtnPrefabs;
	/// <value>
	/// The level buttons.
	/// </value>
	GameObject[] levelBtns;
	/// <value>
	/// The notify button.
	/// </value>
	GameObject notifyButton;
	/// <value>
	/// The twitter button.
	/// </value>
	GameObject twitterButton;
	/// <value>
	/// The facebook button.
	/// </value>
	GameObject facebookButton;
	/// <value>
	/// The level backgrounds.
	/// </value>
	tk2dSprite[] levelBackgrounds;
	/// <value>
	/// The level titles.
	/// </value>
	tk2dTextMesh[] levelTitles;
	/// <value>
	/// The level title shadows.
	/// </value>
	tk2dTextMesh[] levelTitleShadows;
	/// <value>
	/// The go zones.
	/// </value>
	GameObject[] goZones;
	/// <summary>
	/// Set when the left button goes down while the menu is active, and cleared on release, on a
	/// fling snap or when the menu is inactive; Update follows the pointer only while it is set.
	/// </summary>
	bool mouseDown = false;
	/// <summary>
	/// True once the pointer has moved more than 30 world units horizontally from the press point;
	/// HandleTapGesture then treats the touch as a swipe and only resets button scales.
	/// </summary>
	bool isDragging = false;
	/// <value>
	/// The back btn.
	/// </value>
	public tk2dUIItem backBtn;
	/// <value>
	/// The hint button.
	/// </value>
	public tk2dUIItem hintBtn;
	/// <value>
	/// The highlight.
	/// </value>
	public tk2dUIItem pageHighlight;

	/// <value>
	/// The star total text.
	/// </value>
	public tk2dTextMesh starTotalText;
	/// <value>
	/// The total stars.
	/// </value>
	int totalStars = 0;
	/// <value>
	/// The pack lock prefab.
	/// </value>
	public GameObject packLockPrefab;
	/// <value>
	/// The star total icon.
	/// </value>
	public GameObject starTotalIcon;
	/// <value>
	/// The starts needed to unlock.
	/// </value>
	int[] starsNeededToUnlock = new int[4]{0, 72, 144, 216};
	/// <value>
	/// The zone locks.
	/// </value>
	GameObject[] zoneLocks;
	/// <value>
	/// The arrow buttons.
	/// </value>
	public PageArrowBehaviour[] arrowButtons;
	/// <value>
	/// The back pressed.
	/// </value>
	bool backPressed;

	/// <value>
	/// The starting position.
	/// </value>
	Vector3 startPos;
	/// <value>
	/// The start drag position.
	/// </value>
	Vector3 startDragPos;
	/// <value>
	/// The drag position.
	/// </value>
	Vector3 currentDragPos;
	/// <value>
	/// The previous drag position.
	/// </value>
	Vector3 prevDragPos;
	/// <value>
	/// The new position.
	/// </value>
	Vector3 newPos;
	/// <value>
	/// The previous selected zone identifier.
	/// </value>
	int previousSelectedZoneId = 0;
	/// <value>
	/// The loading level.
	/// </value>
	bool loadingLevel = false;
	/// <value>
	/// The upsell prefab.
	/// </value>
	public GameObject upsellPrefab;

	/// <value>
	/// The animating.
	/// </value>
	bool animating = false;
	/// <value>
	/// The selected text.
	/// </value>
	tk2dTextMesh selectedText;
	/// <value>
	/// The selected text shadow.
	/// </value>
	tk2dTextMesh selectedTextShadow;
	/// <value>
	/// The selected color.
	/// </value>
	float _selectedColor = 0;

	/// <value>
	/// The selected color.
	/// </value>
	public float selectedColor {
		get { return _selectedColor; }
		// UpdatePage animates this property by name through HOTween, and each set writes the value
		// as the alpha of the selected title and its shadow, then commits both meshes;
		// selectedText and selectedTextShadow must be assigned before a tween starts.
		set {
			_selectedColor = value;
			selectedText.color = new Color(1,1,1,_selectedColor);
			selectedText.Commit();
			// The shadow alpha is capped at 0.443, so a value of 0.8 gives the title 0.8 but the
			// shadow 0.443.
			selectedTextShadow.color = new Color(0,0,0,(_selectedColor > 0.443 ? 0.443f : _selectedColor));
			selectedTextShadow.Commit();
		}
	}

	/// <value>
	/// The deselected text.
	/// </value>
	tk2dTextMesh deselectedText;
	/// <value>
	/// The deselected text shadow.
	/// </value>
	tk2dTextMesh deselectedTextShadow;
	/// <value>
	/// The deselected color.
	/// </value>
	float _deselectedColor = 0;

	/// <value>
	/// The deselected color.
	/// </value>
	public float deselectedColor {
		get { return _deselectedColor; }
		// Same pattern for the title of the page being left, except that the shadow alpha follows
		// the value with no cap.
		set {
			_deselectedColor = value;
			deselectedText.color = new Color(1,1,1,_deselectedColor);
			deselectedText.Commit();
			deselectedTextShadow.color = new Color(0,0,0,_deselectedColor);
			deselectedTextShadow.Commit();
		}
	}
	
	/// <summary>
	/// Re-arms backPressed so OnBackUp acts once per enable, hooks the back and hint buttons, and
	/// turns on drag input in Update.
	/// </summary>
	void OnEnable(){
		backPressed = false;
		backBtn.OnUp += OnBackUp;
		hintBtn.OnUp += OnHintUp;
		menuActive = true;
	}

	void Start (){
		loadingLevel = false;
		totalStars = 0;
		
		int i;
		int j = 0;
		// Grid layout in world units: columns start 507 left of the page centre and are 203 apart;
		// rows start 274 above it and are 181 apart.
		int xOffset = 203;
		int ySpace = 181;
		int leftXPos = -507;
		int bottomYpos = 274;
		// btnIndex walks levelBtns across all zones, and levelLocked is declared out here so its
		// value carries from the last level of one zone into the first level of the next.
		int btnIndex = 0;
		bool levelLocked = false;
		zones = GameSettings.Instance.zones;
		// One extra screen per upsell, so 4 zones give 5 pages, indexes 0 to 4, with the upsell
		// page last.
		screens = zones + upsell;
		goZones = new GameObject[screens];
		levelBackgrounds = new tk2dSprite[screens];
		levelTitles = new tk2dTextMesh[zones];
		levelTitleShadows = new tk2dTextMesh[zones];
		// Flat array with 24 slots per zone: level j of zone i sits at i*24+j.
		levelBtns = new GameObject[zones*levelsPerZone];
		zoneLocks = new GameObject[zones];

		levelsHolder.position = new Vector3(levelsHolder.position.x, levelsHolder.position.y, -zones);

		// The tap gesture on this object is the single entry point for button presses; buttons are
		// found by comparing positions, not through their own input.
		GetComponent<TapGesture>().StateChanged += HandleTapGesture;

		for(i = 0;i < screens;i++){
			GameObject go = new GameObject();
			goZones[i] = go;
			go.name = "zone_" + (i+1);
			// Pages sit side by side 1920 units apart inside levelsHolder, so moving the holder to
			// x = 1920*selectedZoneId brings page abs(selectedZoneId) into view.
			go.transform.position = new Vector3(levelsHolder.position.x+(1920*i),levelsHolder.position.y,levelsHolder.position.z);
			go.transform.parent = levelsHolder;
			// Only the starting page stays active; the others are switched on when a slide targets
			// them. The absolute value is taken because zone ids are stored as zero or negative.
			if(i != Mathf.Abs(startZone)) go.SetActive(false);

			// Backgrounds are parented to this object, not the holder, so they stay still while
			// pages slide. Each lies one unit further back, and all but the first start
			// transparent.
			levelBackgrounds[i] = Instantiate(backgrounds[i], new Vector3(transform.position.x,transform.position.y,transform.position.z+50f+i), Quaternion.identity) as tk2dSprite;
			levelBackgrounds[i].transform.parent = transform;
			if(i > 0) levelBackgrounds[i].color = new Color(1,1,1,0);

			// Screens past the last zone get only the upsell prefab, with no title, buttons or
			// lock.
			if(i >= zones){
				GameObject upsellPage = Instantiate(upsellPrefab,new Vector3(go.transform.position.x,go.transform.position.y,go.transform.position.z), Quaternion.identity) as GameObject;
				upsellPage.transform.parent = go.transform;
				continue;
			}

			// Any nonzero entry in Keys.unlocked counts as unlocked.
			bool unlocked = Convert.ToBoolean(Keys.unlocked[i]);

			ResizeComponent resizecomp = go.AddComponent<ResizeComponent>();
			resizecomp.iPadScale = 0.9f;

			levelTitles[i] = Instantiate(titleText, new Vector3(transform.position.x,transform.position.y+440f,transform.position.z-10f), Quaternion.identity) as tk2dTextMesh;
			levelTitles[i].text = LanguageManager.Instance.getText("pack_"+(i+1));
			if(i > 0) levelTitles[i].transform.localScale = new Vector3(0,0,0);
			levelTitles[i].transform.parent = transform;
			levelTitles[i].Commit();
			// The shadow is the child text mesh named LevelpackTitleShadow; if no child has that
			// name, levelTitleShadows[i] stays null.
			tk2dTextMesh[] shadows = levelTitles[i].GetComponentsInChildren<tk2dTextMesh>();
			for(int k = 0, l = shadows.Length;k < l;++k){
				if(shadows[k].name == "LevelpackTitleShadow"){
					shadows[k].text = LanguageManager.Instance.getText("pack_"+(i+1));
					shadows[k].Commit();
					levelTitleShadows[i] = shadows[k];
				}
			}
			
			int levelX = 0;
			int levelY = 0;

			// Holds the star count of the previous level in this zone and starts at 0 for each
			// zone, so every first level starts out locked until the rules below clear it.
			int levelStars = 0;
			
			for(j = 0; j < levelsPerZone;j++){
				// Six columns: for j = 13, levelX = 1 and levelY = 2, which places the button 304
				// left of and 88 below the page centre.
				levelX = j%6;
				if(levelX == 0 && j > 0) levelY++;

				// levelLocked true means "build a locked button". A level is locked when the level
				// before it earned no stars.
				bool prevLevelLocked = levelLocked;
				levelLocked = false;
				if(levelStars == 0) levelLocked = true;

				// The first level of the first zone is never locked, whatever Keys.unlocked holds.
				if(i == 0 && j == 0 && levelLocked) levelLocked = false;
				if(unlocked && !prevLevelLocked && i > 0 && j == 0) levelLocked = false;
				// The first level of any unlocked zone is playable with no stars before it; every
				// later level needs stars on the level before it.
				if(unlocked && j == 0) levelLocked = false;

				if(!levelLocked){
					// btnIndex advances for both locked and unlocked buttons, so levelBtns[i*24 +
					// j] is always level j+1 of zone i. SetLevelBtnsActive and the tap handler
					// rely on that layout.
					levelBtns[btnIndex] = Instantiate(levelBtnPrefabs[i],new Vector3(go.transform.position.x+leftXPos+(xOffset*levelX), go.transform.position.y+bottomYpos-(ySpace*levelY),go.transform.position.z), Quaternion.identity) as GameObject;
					levelBtns[btnIndex].transform.parent = go.transform;
					levelBtns[btnIndex].name = "Level_" + (i+1) + "_" + (j+1);

					Transform levelNumber = levelBtns[btnIndex].transform.FindChild("LevelNumber");
					levelNumber.GetComponent<tk2dTextMesh>().text = (j+1).ToString();
					levelNumber.GetComponent<tk2dTextMesh>().Commit();
					
					// Stars are looked up by button name, such as Level_1_3. The count both adds
					// to totalStars and decides whether the next level is locked.
					levelStars = getLevelStars (levelBtns[btnIndex].name);
					totalStars += levelStars;
					
					// Star children are named Star0, Star1 and so on, and the first levelStars of
					// them are shown; a 2-star level enables Star0 and Star1.
					for(int k = 0; k < levelStars;k++){
						Transform t = levelBtns[btnIndex].transform.FindChild("Star" + k);
						t.GetComponent<Renderer>().enabled = true;
					}

					btnIndex++;
				}
				else{
					// Locked buttons carry a _locked suffix, and the tap handler refuses to load
					// any button whose name contains locked.
					levelBtns[btnIndex] = Instantiate(lockedBtnPrefabs[i],new Vector3(go.transform.position.x+leftXPos+(xOffset*levelX), go.transform.position.y+bottomYpos-(ySpace*levelY),go.transform.position.z), Quaternion.identity) as GameObject;
					levelBtns[btnIndex].transform.parent = go.transform;
					levelBtns[btnIndex].name = "Level_" + (i+1) + "_" + (j+1)+"_locked";
					// In a pack that is still locked, every button is dimmed to 30% alpha;
					// SetLevelBtnsActive restores full alpha when the pack opens.
					if(!unlocked){
						tk2dSprite[] sp = levelBtns[btnIndex].GetComponentsInChildren<tk2dSprite>(true);
						for(int k = 0, l = sp.Length;k < l;k++){
							sp[k].color = new Color(1,1,1,0.3f);
						}
					}
					btnIndex++;
				}
			}
		}

		// Second pass, run after totalStars covers every zone, so each lock shows the full star
		// total against its threshold.
		for(i = 0; i < zones;i++){
			if(Keys.unlocked[i] == 1) continue;

			// starsNeededToUnlock holds thresholds for zone indexes 0 to 3 only.
			int amount = starsNeededToUnlock[i];
			GameObject parent = goZones[i];

			GameObject packLock = Instantiate(packLockPrefab) as GameObject;
			// zoneLocks[i] stays null for zones already unlocked. UpdatePopupTexts,
			// UnlockWithStars and UpdateLockOnPgaeFlipt skip a null entry.
			zoneLocks[i] = packLock;

			// The lock sits 10 units in front of its page and is parented to it, so it slides
			// along with the page.
			packLock.transform.position = new Vector3(parent.transform.position.x,parent.transform.position.y,parent.transform.position.z-10f);
			packLock.transform.parent = parent.transform;
			
			Transform starAmount = packLock.transform.FindChild("StarAmountTextMesh");
			// Shows progress such as 50/72 for the second zone.
			starAmount.GetComponent<tk2dTextMesh>().text = totalStars + "/" + amount;
			starAmount.GetComponent<tk2dTextMesh>().Commit();
			UpdatePopupText(packLock);
		}

		// The maximum is three stars per level, so 4 zones give 4*24*3 = 288.
		starTotalText.text = (totalStars) + "/" + (zones*levelsPerZone*3);
		starTotalText.Commit();
		float width = starTotalText.GetComponent<Renderer>().bounds.max.x-starTotalText.GetComponent<Renderer>().bounds.min.x;

		// The icon is placed left of the text by the text's rendered width, so the gap stays the
		// same as the number grows.
		starTotalIcon.transform.localPosition = new Vector3(260-width, 8,-10);

		// A nonzero startZone opens the menu on that page. It is clamped to 0 .. -(zones-1), so
		// the upsell page cannot be the start page.
		if(startZone != 0){
			selectedZoneId = startZone;
			if(selectedZoneId > 0){
				selectedZoneId = 0;
			}
			else if(selectedZoneId <= -zones){
				selectedZoneId = -(zones-1);
			}
			Vector3 v3 = new Vector3(levelsHolder.localPosition.x, levelsHolder.localPosition.y, levelsHolder.localPosition.z);
			v3.x = 1920*selectedZoneId;
			levelsHolder.transform.localPosition = v3;
		}

		// Passing false shows the background and title of a non-zero start page at once; when
		// selectedZoneId is still 0, both ids match and UpdatePage returns without doing anything.
		UpdatePage(false);
		// On return from a result screen after a pack's last level, the menu slides on to the next
		// page. Split on underscores, Level_2_24 gives zone 2 and level 24, and zone 2 read as a
		// page index is the page after zone index 1.
		if(GameSettings.Instance.previousLoadedLevel.IndexOf("Level") != -1 && GameSettings.Instance.previousLoadedScene.IndexOf("Result") != -1){
			Debug.Log("GameSettings.Instance.previousLoadedLevel:" + GameSettings.Instance.previousLoadedLevel);
			string[] levelnames = GameSettings.Instance.previousLoadedLevel.Split('_');
			// A level number below 24 keeps the current page.
			if(Convert.ToInt32(levelnames[2]) < levelsPerZone){
				return;
			}
			int zonedata = Convert.ToInt32(levelnames[1]);
			// Drag input stays off until AnimateToNewZone turns it back on after its 0.4 second
			// wait.
			menuActive = false;
			StartCoroutine(AnimateToNewZone(0.4f, zonedata));
		}
	}

	/// <summary>
	/// Opens a freshly unlocked zone's buttons in place. The first slot, built locked in Start, is
	/// replaced by an unlocked button, and the rest keep their locked prefab but get full alpha
	/// back. Those buttons keep their _locked names, so taps on them still load nothing while this
	/// menu stays up.
	/// </summary>
	void SetLevelBtnsActive(int zoneId){
		int i;
		int j;
		int l;

		int startIndex = levelsPerZone*zoneId;

		for(j = 0;j < levelsPerZone;j++){
			GameObject go = levelBtns[startIndex+j];
			if(j == 0){
				// The new button takes the same levelBtns slot and the same parent page, which
				// keeps the index layout the tap handler scans. The old button is destroyed only
				// after its position and parent have been copied.
				levelBtns[startIndex+j] = Instantiate(levelBtnPrefabs[zoneId],new Vector3(go.transform.position.x,go.transform.position.y,go.transform.position.z), Quaternion.identity) as GameObject;
				levelBtns[startIndex+j].transform.parent = go.transform.parent;
				levelBtns[startIndex+j].name = "Level_" + (zoneId+1) + "_" + (j+1);
				
				Transform levelNumber = levelBtns[startIndex+j].transform.FindChild("LevelNumber");
				levelNumber.GetComponent<tk2dTextMesh>().text = (j+1).ToString();
				levelNumber.GetComponent<tk2dTextMesh>().Commit();
				Destroy(go);
			}
			else{
				tk2dSprite[] sp = go.GetComponentsInChildren<tk2dSprite>(true);
				for(i = 0, l = sp.Length;i < l;i++){
					sp[i].color = new Color(1,1,1,1);
				}
			}
		}
	}

	/// <summary>
	/// Fits a lock's popup to the current key count. With keys, the key line shows how many remain,
	/// and the popup text is drawn at 0.6 scale and placed higher. With none, the key line is
	/// blanked and the popup shows the unlock_now text, scaled by its length. A null lock, or one
	/// without a PopupHolder, is left alone.
	/// </summary>
	void UpdatePopupText(GameObject currLock){
		if(currLock == null) return;

		Transform holder = currLock.transform.FindChild("PopupHolder");
		if(holder == null) return;

		Transform popupTx = holder.transform.FindChild("PopupTextMesh");
		tk2dTextMesh tm = popupTx.GetComponent<tk2dTextMesh>();
		Transform keyTx = holder.transform.FindChild("KeysTextMesh");
		if(Keys.amount > 0){
			keyTx.GetComponent<tk2dTextMesh>().text = LanguageManager.Instance.getText("keys_left") + Keys.amount;
			keyTx.GetComponent<tk2dTextMesh>().Commit();
			tm.scale = new Vector3(0.6f,0.6f,1f);
			popupTx.transform.localPosition = new Vector3(101,117,popupTx.transform.localPosition.z);
		}
		else{
			keyTx.GetComponent<tk2dTextMesh>().text = string.Empty;
			keyTx.GetComponent<tk2dTextMesh>().Commit();
			tm.text = LanguageManager.Instance.getText("unlock_now");
			tm.Commit();
			// Scale steps by text length: 20 characters give 0.7, 14 give 0.8 and 10 give 0.9.
			if(tm.text.Length > 16){
				tm.scale = new Vector3(0.7f,0.7f,1f);
			}
			else if(tm.text.Length > 12){
				tm.scale = new Vector3(0.8f,0.8f,1f);
			}
			else{
				tm.scale = new Vector3(0.9f,0.9f,1f);
			}
			popupTx.transform.localPosition = new Vector3(101,97,popupTx.transform.localPosition.z);
			tm.Commit();
		}
	}

	/// <summary>
	/// Runs when a pack's page is reached with enough stars; nothing happens if the zone has no
	/// lock. The unlock is saved and tracked first, then the popup and key button are hidden. Half
	/// a second later the lock opens and RemoveLock slides it away.
	/// </summary>
	IEnumerator UnlockWithStars(int zoneId){
		GameObject currLock = zoneLocks[zoneId];
		if(currLock == null) yield break;
		Keys.unlocked[zoneId] = 1;
		GameSettings.Instance.SaveData();
		PropertiesHelper properties = new PropertiesHelper();
		properties.Add("pack",zoneId);
		properties.Add("withKey",false);
		if(ApiManager.Instance != null){
			ApiManager.Instance.Track("Unlock_levelPack",properties.getData());
			ApiManager.Instance.Track("LevelSelect:PackUnlocked:Stars:Levelpack" + GameSettings.Instance.AddZeroes(Mathf.Abs(selectedZoneId),2),GameSettings.Instance.GetTotalStars());
		}
		
		Transform popupHolder = currLock.transform.FindChild("PopupHolder");
		popupHolder.gameObject.SetActive(false);

		Transform keyButton = currLock.transform.FindChild("KeyButtonSprite");
		keyButton.gameObject.SetActive(false);

		yield return new WaitForSeconds(0.5f);
		OpenLock(currLock);
		StartCoroutine(RemoveLock(zoneId));

	}

	/// <summary>
	/// Refreshes every remaining lock's popup, for example after the key count changes. Null
	/// entries are skipped, which includes locks already destroyed by RemoveLock, because Unity
	/// compares destroyed objects equal to null.
	/// </summary>
	public void UpdatePopupTexts(){
		for(int l = zoneLocks.Length, j = 0;j < l;j++){
			GameObject currLock = zoneLocks[j];
			if(currLock == null) continue;
			UpdatePopupText(currLock);
		}
	}

	/// <summary>
	/// Plays the key button's animation when a player who owns keys taps the lock area rather than
	/// the key button itself.
	/// </summary>
	void BlinkKeyButton(GameObject currLock){
		Transform keyButton = currLock.transform.FindChild("KeyButtonSprite");
		KeyButtonBehaviour kb = keyButton.GetComponent<KeyButtonBehaviour>();
		kb.ShowAnimation(0.3f);
	}

	/// <summary>
	/// Called on release over the key button: it scales the button back from the 0.9 press size set
	/// by AnimateKeyBtnDown, then spends a key.
	/// </summary>
	void UnlockLevelPack(int zoneId){
		GameObject currLock = zoneLocks[zoneId];
		Transform keyButton = currLock.transform.FindChild("KeyButtonSprite");
		HOTween.To(keyButton.transform,0.1f,"localScale",new Vector3(1,1,1));
		OnKeyUsed(zoneId);
	}

	/// <summary>
	/// Spends one key to unlock a pack. The unlocked flag and the analytics use the page currently
	/// shown, while the lock objects come from zoneLocks[zoneId]; the tap handler passes the shown
	/// zone, so the two agree. The save happens before the lock animation, and RemoveLock finishes
	/// the removal after half a second.
	/// </summary>
	public void OnKeyUsed(int zoneId){
		GameObject currLock = zoneLocks[zoneId];
		// Expects Keys.amount above 0; the tap handler checks that before it calls
		// UnlockLevelPack.
		Keys.amount--;
		Keys.used++;
		Keys.unlocked[Mathf.Abs(selectedZoneId)] = 1;
		GameSettings.Instance.SaveData();
		PropertiesHelper properties = new PropertiesHelper();
		properties.Add("pack",selectedZoneId);
		properties.Add("withKey",true);
		if(ApiManager.Instance != null){
			ApiManager.Instance.Track("Unlock_levelPack",properties.getData());
		}
		GameSettings.Instance.TrackLevelAnalytics(Application.loadedLevelName,"usedKeys",1);
		if(ApiManager.Instance != null) ApiManager.Instance.Track("LevelSelect:PackUnlocked:Key:Levelpack" + GameSettings.Instance.AddZeroes(Mathf.Abs(selectedZoneId),2),GameSettings.Instance.GetTotalStars());
		if(ApiManager.Instance != null) ApiManager.Instance.SetSuperProperty("usedKeysTotal",Keys.used);
		OpenLock(currLock);
		UpdatePopupText(currLock);
		StartCoroutine(RemoveLock(zoneId));
	}

	/// <summary>
	/// Half a second after the lock opens, tweens it 800 units up with a back-in ease over 0.4 s
	/// and opens the zone's buttons underneath. The lock is destroyed 0.9 s later, after its slide
	/// has ended.
	/// </summary>
	IEnumerator RemoveLock(int zoneId){
		yield return new WaitForSeconds(0.5f);

		GameObject currLock = zoneLocks[zoneId];
		HOTween.To(currLock.transform,0.4f, new TweenParms().Prop("localPosition", new Vector3(currLock.transform.localPosition.x,currLock.transform.localPosition.y+800f,currLock.transform.localPosition.z)).Ease(EaseType.EaseInBack));
		SetLevelBtnsActive(zoneId);
		yield return new WaitForSeconds(0.9f);
		Destroy(currLock);
	}

	/// <summary>
	/// Called by UpdatePage for the page just reached, and does nothing for the upsell page or an
	/// unlocked zone. Otherwise it unlocks by stars or shows the key popup: zone index 1 needs 72
	/// stars, so with 80 it unlocks on arrival and with 50 the popup appears.
	/// </summary>
	void UpdateLock(int zoneId){
		if(zoneId >= zones) return;
		if(Keys.unlocked[zoneId] == 1) return;
		int amount = starsNeededToUnlock[zoneId];
		
		if(totalStars >= amount){
			StartCoroutine(UnlockWithStars(zoneId));
		}
		else{
			StartCoroutine(UpdateLockOnPgaeFlipt(zoneId));
		}
	}

	/// <summary>
	/// The popup is first hidden and shrunk to 0.4. After 0.7 s, by which time the 0.5 s page slide
	/// has ended, it is shown and springs to full size with an elastic ease over one second.
	/// </summary>
	IEnumerator UpdateLockOnPgaeFlipt(int currSelectedZoneId){
		// a zone has been selected and has a lock attached to it
		GameObject currLock = zoneLocks[currSelectedZoneId];
		if(currLock == null) yield break;
		
		UpdatePopupText(currLock);
		Transform popupHolder = currLock.transform.FindChild("PopupHolder");
		popupHolder.transform.localScale = new Vector3(0.4f,0.4f,1);
		popupHolder.gameObject.SetActive(false);

		yield return new WaitForSeconds(0.7f);

		popupHolder.gameObject.SetActive(true);
		
		Vector3 scaleTarget = new Vector3(1,1,1);
		TweenParms parms = new TweenParms();
		parms.Prop("localScale", scaleTarget);
		parms.Ease(EaseType.EaseOutElastic);
		HOTween.To(popupHolder.transform, 1f, parms);
		
		SoundManager.PlaySFX(SoundManager.Load("hint_popup_balloon"));
	}

	/// <summary>
	/// Cross-fades the lock's closed top out and its open top in over 0.6 s. The open sprite is
	/// made transparent first, so it does not flash at full alpha before its tween starts.
	/// </summary>
	void OpenLock(GameObject currLock){
		GameObject currLockTopClosed = currLock.transform.FindChild("LockTopClosedSprite").gameObject;
		GameObject currLockTopOpen = currLock.transform.FindChild("LockTopOpenSprite").gameObject;
		currLockTopOpen.SetActive(true);
		
		tk2dSprite spriteClosed = currLockTopClosed.GetComponent<tk2dSprite>();
		tk2dSprite spriteOpen = currLockTopOpen.GetComponent<tk2dSprite>();
		spriteOpen.color = new Color(1,1,1,0);
		HOTween.To(spriteClosed,0.6f,"color",new Color(1,1,1,0));
		HOTween.To(spriteOpen,0.6f,"color",new Color(1,1,1,1));
	}

	/// <summary>
	/// Press feedback for the key button, which shrinks it to 0.9 over 0.1 s; UnlockLevelPack
	/// scales it back up.
	/// </summary>
	void AnimateKeyBtnDown(GameObject currLock){
		Transform keyButton = currLock.transform.FindChild("KeyButtonSprite");
		HOTween.To(keyButton.transform,0.1f,"localScale",new Vector3(0.9f,0.9f,0.9f));
	}

	/// <summary>
	/// Slides to a page chosen by code instead of by a drag. The zone number becomes a negative id
	/// and is clamped as in SnapToPos. The target page is activated before the slide, and when the
	/// page changes, the old page is deactivated by the tween's completion callback.
	/// </summary>
	IEnumerator AnimateToNewZone(float delay, int zone){
		yield return new WaitForSeconds(delay);
		
		menuActive = true;
		previousSelectedZoneId = selectedZoneId;
		Vector3 newPos = new Vector3(levelsHolder.localPosition.x, levelsHolder.localPosition.y, startPos.z);
		// With 3 screens, zone 2 gives id -2, and zone 5 clamps to -2 as well.
		selectedZoneId = -zone;
		if(selectedZoneId > 0){
			selectedZoneId = 0;
		}
		else if(selectedZoneId <= -screens){
			selectedZoneId = -(screens-1);
		}
		
		newPos.x = 1920*selectedZoneId;
		// animating is held for 0.5 s, the length of the slide. Any pending reset is cancelled, so
		// the latest page change sets the deadline.
		if(selectedZoneId != previousSelectedZoneId){
			animating = true;
			CancelInvoke("SetAnimatingFalse");
			Invoke("SetAnimatingFalse",0.5f);
		}
		goZones[Mathf.Abs(selectedZoneId)].SetActive(true);
		if(selectedZoneId == previousSelectedZoneId){
			HOTween.To(levelsHolder,0.5f,"localPosition",newPos);
		}else{
			HOTween.To(levelsHolder,0.5f,new TweenParms().Prop("localPosition", newPos).OnComplete(SetGameObjectActive,goZones[Mathf.Abs(previousSelectedZoneId)],false));
		}
		UpdatePage();
	}

	/// <summary>
	/// Drag handling runs only while menuActive; otherwise all drag state is reset so a stale press
	/// cannot carry over.
	/// </summary>
	void Update (){
		if(menuActive){
			if(Input.GetMouseButtonDown(0)){
				mouseDown = true;
				prevDragPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
				startDragPos = prevDragPos;
			}else{
				isDragging = false;
			}
			// isDragging is recomputed every frame: cleared unless the button went down this
			// frame, then set if the horizontal travel since the press exceeds 30 units.
			if(Mathf.Abs(currentDragPos.x - startDragPos.x) > 30){
				isDragging = true;
			}

			if(mouseDown){
				currentDragPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);

				// A drag past 400 units snaps without waiting for release, and since 400 is beyond
				// SnapToPos's 200-unit threshold, that always moves one page.
				if(Mathf.Abs(currentDragPos.x - startDragPos.x) > 400){
					// fling introduced turn the page the direction it is going
					SnapToPos();
					mouseDown = false;
					isDragging = false;
					return;
				}

				// The holder follows the pointer only after it has moved more than 5 units since
				// the last applied step. prevDragPos advances only then, so small moves add up
				// until they cross the threshold.
				if(Mathf.Abs(currentDragPos.x - prevDragPos.x) > 5){
					newPos = levelsHolder.localPosition;
					newPos.x = levelsHolder.localPosition.x + (currentDragPos.x - prevDragPos.x); 
					levelsHolder.localPosition = newPos;
					prevDragPos = currentDragPos;
				}
			}
			
			// On release the holder settles on a page.
			if(Input.GetMouseButtonUp(0) && mouseDown) {
				SnapToPos();
				mouseDown = false;
				isDragging = false;
			}
		}else{
			prevDragPos = new Vector3();
			startDragPos = new Vector3();
			mouseDown = false;
			isDragging = false;
		}
	}

	/// <summary>
	/// Snaps to position.
	/// </summary>
	void SnapToPos(){
		// Chooses the page from the total drag since the press. A drag over 200 units moves one
		// page, rightward toward page 0 and leftward toward higher pages; a shorter drag returns
		// to the current page. The result is clamped: with 5 screens at id -4, a 250-unit left
		// drag gives -5, which clamps back to -4.
		isDragging = false;
		previousSelectedZoneId = selectedZoneId;
		Vector3 newPos = new Vector3(levelsHolder.localPosition.x, levelsHolder.localPosition.y, startPos.z);

		float dragDistance = currentDragPos.x-startDragPos.x;
		if(Mathf.Abs(dragDistance) > 200f){
			if(dragDistance > 0){
				selectedZoneId++;
			}
			if(dragDistance < 0){
				selectedZoneId--;
			}
		}
		if(selectedZoneId > 0){
			selectedZoneId = 0;
		}
		else if(selectedZoneId <= -screens){
			selectedZoneId = -(screens-1);
		}

		newPos.x = 1920*selectedZoneId;
		
		if(selectedZoneId != previousSelectedZoneId){
			animating = true;
			CancelInvoke("SetAnimatingFalse");
			Invoke("SetAnimatingFalse",0.5f);
		}

		// Any running slide is killed so the new target replaces it.
		HOTween.Kill(levelsHolder);
		// The target page is switched on before it slides in, and the old page only when the slide
		// completes, so both are visible during the move.
		goZones[Mathf.Abs(selectedZoneId)].SetActive(true);

		// With no page change, the holder just tweens back into place and nothing is deactivated.
		if(selectedZoneId == previousSelectedZoneId){
			HOTween.To(levelsHolder,0.5f,"localPosition",newPos);
		}else{
			HOTween.To(levelsHolder,0.5f,new TweenParms().Prop("localPosition", newPos).OnComplete(SetGameObjectActive,goZones[Mathf.Abs(previousSelectedZoneId)],false));
		}
		
		UpdatePage();
	}

	/// <summary>
	/// Gets the level stars.
	/// </summary>
	/// <returns>The level stars.</returns>
	/// <param name="levelName">Level name.</param>
	int getLevelStars(string levelName){
		return GameSettings.Instance.GetLevelStars(levelName);
	}

	/// <summary>
	/// Raises the back up event.
	/// </summary>
	void OnBackUp(){
		// backPressed lets the back button act once per enable, so repeated taps do not reach the
		// menu manager twice.
		if(backPressed) return;
		backPressed = true;
		menuManager.onPressedBackLevelSelect();
	}

	/// <summary>
	/// Raises the hint up event.
	/// </summary>
	void OnHintUp(){
		menuManager.onPressedHintShop();
	}

	/// <summary>
	/// Handles the tap gesture.
	/// </summary>
	/// <param name="sender">Sender.</param>
	/// <param name="e">The event.</param>
	public void HandleTapGesture(object sender, TouchScript.Events.GestureStateChangeEventArgs e) {
		// Runs for both the press and the release of every tap. During a drag, all level buttons
		// are reset to full scale and nothing else happens, so a swipe cannot press a button.
		int numOfLevels = zones * levelsPerZone;

		if(isDragging){
			for(int i = 0;i < numOfLevels;i++){
				HOTween.To(levelBtns[i].transform,0.1f,"localScale",new Vector3(1,1,1));
			}
			return;
		}

		int selectedZone = Mathf.Abs(selectedZoneId);
		if(e.State == Gesture.GestureState.Began || e.State == Gesture.GestureState.Ended){
			// The social buttons are looked up by name on each Began or Ended state; any that are
			// missing come back null.
			notifyButton = GameObject.Find("NotifyButton");
			twitterButton = GameObject.Find("TwitterButton");
			facebookButton = GameObject.Find("FacebookButton");

			// Hit tests use the world point under the mouse position.
			Vector3 v3 = Camera.main.ScreenToWorldPoint(Input.mousePosition);

			// On a locked pack's page only the lock responds: first the key button box around
			// (863, 581), then the wider lock area.
			if(selectedZone < zones && Keys.unlocked[selectedZone] == 0){
				// check key button here
				if(Keys.amount > 0 && CheckButtonClicked(v3.x,v3.y,863,581,65,65)){
					if(e.State == Gesture.GestureState.Began){
						AnimateKeyBtnDown(zoneLocks[selectedZone]);
					}
					if(e.State == Gesture.GestureState.Ended){
						UnlockLevelPack(selectedZone);
					}
				}
				else if(CheckButtonClicked(v3.x,v3.y,870,600,350,280)){
					// A tap elsewhere on the lock, inside the box of half-size 350 by 280 around
					// (870, 600), blinks the key button when keys are owned and opens the key shop
					// when none are.
					if(Keys.amount > 0) BlinkKeyButton(zoneLocks[selectedZone]);
					else menuManager.onPressedKeyShop();
				}
			}
			else if(selectedZone < zones){
				// On an unlocked pack's page, the level buttons of every zone are tested with
				// 72-unit half-size boxes. Began shrinks the button that was hit; Ended loads it
				// unless its name contains locked, then restores its scale.
				float bw = 72;
				float bh = 72;
				for(int i = 0; i < numOfLevels;i++){
					GameObject levelButton = levelBtns[i];
					float x = levelButton.transform.position.x;
					float y = levelButton.transform.position.y;
					
					if(v3.x >= x-bw && v3.x <= x+bw && v3.y >= y-bh && v3.y <= y+bh){
						if(e.State == Gesture.GestureState.Began){
							HOTween.To(levelButton.transform,0.1f,"localScale",new Vector3(0.9f,0.9f,0.9f));
						}
						if(e.State == Gesture.GestureState.Ended){
							if(levelButton.name.IndexOf("locked") == -1){
								LevelButtonClicked(levelButton.name);
							}
							HOTween.To(levelButton.transform,0.1f,"localScale",new Vector3(1,1,1));
						}
					}
				}
			}else{
				// On the upsell page the Facebook, Twitter and notify buttons are tested in that
				// order and the first hit wins; the notify button may be absent.
				GameObject activeButton = null;
				if (CheckButtonClicked(v3.x, v3.y, facebookButton.transform.position.x, facebookButton.transform.position.y, 160, 164)) {
					activeButton = facebookButton;
				}else if (CheckButtonClicked(v3.x, v3.y, twitterButton.transform.position.x, twitterButton.transform.position.y, 160, 164)) {
					activeButton = twitterButton;
				}else if(notifyButton != null) {
					if (CheckButtonClicked(v3.x, v3.y, notifyButton.transform.position.x, notifyButton.transform.position.y, 575, 173)) {
						activeButton = notifyButton;
					}
				}

				if(e.State == Gesture.GestureState.Began && activeButton != null){
					HOTween.To(activeButton.transform,0.1f,"localScale",new Vector3(0.9f,0.9f,0.9f));
				}
				// Ended is passed on even when no button was hit, and ButtonClicked ignores a null
				// button.
				if(e.State == Gesture.GestureState.Ended){
					ButtonClicked(activeButton);
				}
			}
		}else{
			// Any other gesture state restores every button to full scale; the social buttons are
			// checked first, since they may never have been found.
			for(int i = 0;i < numOfLevels;i++){
				HOTween.To(levelBtns[i].transform,0.1f,"localScale",new Vector3(1,1,1));
			}
			if(facebookButton){
				HOTween.To(facebookButton.transform,0.1f,"localScale",new Vector3(1,1,1));
			}
			if(twitterButton){
				HOTween.To(twitterButton.transform,0.1f,"localScale",new Vector3(1,1,1));
			}
			if(notifyButton){
				HOTween.To(notifyButton.transform,0.1f,"localScale",new Vector3(1,1,1));
			}
		}
	}

	/// <summary>
	/// Buttons the clicked.
	/// </summary>
	/// <param name="button">Button.</param>
	void ButtonClicked(GameObject button){
		// Ignored while a page slide is running, and for a tap that hit no button.
		if(animating || button == null) return;
		HOTween.To(button.transform,0.1f,"localScale",new Vector3(1,1,1));
		Debug.Log("button.name:" + button.name);
		if(button.name == "TwitterButton"){
			PropertiesHelper properties = new PropertiesHelper();
			properties.Add("location","levelSelect");
			if(ApiManager.Instance != null){
				ApiManager.Instance.Track("Click_twitter",properties.getData());
			}
			Application.OpenURL("https://twitter.com/ExampleGameStudio");
			if(ApiManager.Instance != null) ApiManager.Instance.Track("LinkClicked:Twitter",1);
		}
		else if(button.name == "FacebookButton"){
			if(ApiManager.Instance != null) ApiManager.Instance.OpenFacebookAppPage();
		}
		else if(button.name == "NotifyButton"){
		}
	}

	/// <summary>
	/// Checks for button clicked.
	/// </summary>
	/// <returns><c>true</c>, if button clicked was checked, <c>false</c> otherwise.</returns>
	/// <param name="clickedX">Clicked x.</param>
	/// <param name="clickedY">Clicked y.</param>
	/// <param name="buttonX">Button x.</param>
	/// <param name="buttonY">Button y.</param>
	/// <param name="buttonWidth">Button width.</param>
	/// <param name="buttonHeight">Button height.</param>
	bool CheckButtonClicked(float clickedX, float clickedY, float buttonX, float buttonY, float buttonWidth, float buttonHeight){
		// Width and height are half-extents and the bounds are inclusive: a button at x 863 with
		// width 65 accepts x from 798 through 928.
		if(clickedX >= buttonX-buttonWidth && clickedX <= buttonX+buttonWidth && clickedY >= buttonY-buttonHeight && clickedY <= buttonY+buttonHeight){
			return true;
		}
		return false;
	}

	/// <summary>
	/// Updates the selected zone.
	/// </summary>
	/// <param name="_direction">Direction.</param>
	public void UpdateSelectedZone(int _direction){
		// Ignored while a slide is animating, so repeated calls move at most one page per 0.5 s. A
		// negative direction moves to the next page by lowering the id; anything else moves to the
		// previous page. The same clamp and slide as in SnapToPos follow.
		if(animating) return;
		
		previousSelectedZoneId = selectedZoneId;
		Vector3 newPos = new Vector3(levelsHolder.localPosition.x, levelsHolder.localPosition.y, levelsHolder.localPosition.z);
		if(_direction < 0){
			selectedZoneId--;
		}else{
			selectedZoneId++;
		}

		if(selectedZoneId > 0){
			selectedZoneId = 0;
		}
		else if(selectedZoneId <= -screens){
			selectedZoneId = -(screens-1);
		}
		
		newPos.x = 1920*selectedZoneId;

		if(selectedZoneId != previousSelectedZoneId){
			animating = true;
			CancelInvoke("SetAnimatingFalse");
			Invoke("SetAnimatingFalse",0.5f);
		}
		// The running slide is killed so the arrow target replaces it.
		HOTween.Kill(levelsHolder);
		goZones[Mathf.Abs(selectedZoneId)].SetActive(true);

		if(selectedZoneId == previousSelectedZoneId){
			HOTween.To(levelsHolder,0.5f,"localPosition",newPos);
		}else{
			HOTween.To(levelsHolder,0.5f,new TweenParms().Prop("localPosition", newPos).OnComplete(SetGameObjectActive,goZones[Mathf.Abs(previousSelectedZoneId)],false));
		}
		
		UpdatePage();
	}

	/// <summary>
	/// Updates the page.
	/// </summary>
	/// <param name="tween">If set to <c>true</c> tween.</param>
	void UpdatePage(bool tween = true){
		// Nothing to do when the page did not change.
		if(previousSelectedZoneId == selectedZoneId) return;
		int curr = Mathf.Abs(selectedZoneId);
		int prev = Mathf.Abs(previousSelectedZoneId);

		ResizeManager.Instance.RequestUpdate();

		Vector3 v3 = pageHighlight.transform.FindChild("ButtonGraphic").localPosition;
		// The highlight moves 65 units per page, so page 2 puts it at x = 130.
		v3.x = curr*65;
		pageHighlight.transform.FindChild("ButtonGraphic").localPosition = v3;
		if(tween){
			SoundManager.PlaySFX(SoundManager.Load("swipe_screen_interface"));
			// Running fades on both backgrounds are killed first, so a quick second swipe restarts
			// them from their current colours. Both backgrounds are activated so the fade can be
			// seen, and the old one is switched off when its fade ends.
			HOTween.Kill(levelBackgrounds[curr]);
			HOTween.Kill(levelBackgrounds[prev]);
			levelBackgrounds[curr].gameObject.SetActive(true);
			levelBackgrounds[prev].gameObject.SetActive(true);
			HOTween.To(levelBackgrounds[curr],1,"color",new Color(1,1,1,1));
			HOTween.To(levelBackgrounds[prev],1,new TweenParms().Prop("color", new Color(1,1,1,0)).OnComplete(SetGameObjectActive,levelBackgrounds[Mathf.Abs(previousSelectedZoneId)].gameObject,false));

			// Only zones have titles, so the upsell page gets none. The new title scales up while
			// the selectedColor tween sets its alpha.
			if(curr < zones){
				HOTween.Kill(levelTitles[curr].transform);
				levelTitles[curr].gameObject.SetActive(true);
				HOTween.To(levelTitles[curr].transform,0.5f,"localScale",new Vector3(1,1,1));
				selectedText = levelTitles[curr];
				selectedTextShadow = levelTitleShadows[curr];
				// selectedText and selectedTextShadow are assigned just before this tween because
				// every step of it writes through the property setter.
				HOTween.To(this, 0.5f, "selectedColor", 1f);
			}

			if(prev < zones){
				HOTween.Kill(levelTitles[prev].transform);
				levelTitles[prev].gameObject.SetActive(true);
				HOTween.To(levelTitles[prev].transform,0.5f,new TweenParms().Prop("localScale", new Vector3(0,0,0)).OnComplete(SetGameObjectActive,levelTitles[Mathf.Abs(previousSelectedZoneId)].gameObject,false));
				deselectedText = levelTitles[prev];
				deselectedTextShadow = levelTitleShadows[prev];
				HOTween.To(this, 0.5f, "deselectedColor", 0f);
			}
			
			// Locks are only updated on tweened changes, so a start page shown without tweening
			// gets no popup or star unlock until the next page change.
			UpdateLock(curr);
		}
		else{
			// Without tweening, colours and scales jump straight to their end values.
			levelBackgrounds[curr].color = new Color(1,1,1,1);
			levelBackgrounds[prev].color = new Color(1,1,1,0);
			if(curr < zones){
				levelTitles[curr].transform.localScale = new Vector3(1,1,1);
			}
			if(prev < zones){
				levelTitles[prev].transform.localScale = new Vector3(0,0,0);
			}
		}
		
		// The arrows are refreshed after every page change, tweened or not.
		for(int i = 0; i < arrowButtons.Length;i++){
			arrowButtons[i].UpdateAfterPageSwitch();
		}
	}
	
	/// <summary>
	/// Handles a click on a level button.
	/// </summary>
	/// <param name="levelName">Level name.</param>
	void LevelButtonClicked(string levelName){
		// Taps are ignored during a slide and once a scene load has begun.
		if(animating) return;
		if(loadingLevel) return; // to make sure it doesn't get called multiple times
		
		SoundManager.PlaySFX(SoundManager.Load("interface_button_level_select"));
		
		// A level that already has stars is tracked as an attempt to improve before the start
		// itself is tracked.
		if(GameSettings.Instance.GetLevelStars(levelName) > 0){
			GameSettings.Instance.TrackLevelAnalytics(levelName,"improve",1);
		}
		
		GameSettings.Instance.TrackLevelStart(levelName,Application.loadedLevelName);
		if(ApiManager.Instance != null){
			ApiManager.Instance.Track("Level:StartUnique:" + GameSettings.Instance.GetLevelNameZeroes(levelName),1);
		}
		
		// The first level loads the Intro_spine scene instead of a scene named after the level.
		if(levelName == "Level_1_1"){
			GameSettings.Instance.sceneLoadingManager.LoadNewScene("Intro_spine", true);
			loadingLevel = true;
		}else{
			GameSettings.Instance.sceneLoadingManager.LoadNewScene(levelName, true);
			loadingLevel = true;
		}
	}
	
	/// <summary>
	/// Kills tweens still aimed at the titles, the backgrounds and the holder, so HOTween stops
	/// driving them when this object is destroyed.
	/// </summary>
	void OnDestroy(){
		int i = 0;
		int l = levelTitles.Length;
		for(i = 0;i < l ;i++){
			HOTween.Kill(levelTitles[i]);
		}
		l = levelBackgrounds.Length;
		for(i = 0;i < l;i++){
			HOTween.Kill(levelBackgrounds[i]);
		}
		HOTween.Kill(levelsHolder);
	}

	/// <summary>
	/// Completion callback shared by the slides and fades: parms[0] is the GameObject and parms[1]
	/// the active state, as passed with OnComplete(SetGameObjectActive, go, false).
	/// </summary>
	public void SetGameObjectActive(TweenEvent evt){
		if(evt.parms != null){
			GameObject go = (GameObject)evt.parms[0];
			bool activate = (bool)evt.parms[1];
			go.SetActive(activate);
		}
	}

	/// <summary>
	/// Invoked 0.5 s after a page change; it lets taps, level loads and UpdateSelectedZone act
	/// again.
	/// </summary>
	void SetAnimatingFalse(){
		animating = false;
	}
}

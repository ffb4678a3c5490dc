using UnityEngine;

/// <summary>
/// A page arrow of the level select (with a tk2dUIItem). direction is handed to
/// LevelSelectBehaviour.UpdateSelectedZone: -1 goes to the next page, 1 to the previous one (page
/// ids are 0, -1, -2, ...). The arrow hides where it has no page to go to.
/// </summary>
public class PageArrowBehaviour : MonoBehaviour {

	public int direction = -1;
	public LevelSelectBehaviour levelSelect;

	// Use this for initialization
	void Start () {
		GetComponent<tk2dUIItem>().OnClick += OnArrowClick;

		// The level select only reports real page changes, so the first page is checked here, a
		// frame later, once the level select has counted its pages.
		Invoke("UpdateAfterPageSwitch", 0f);
	}

	void OnArrowClick () {
		if(!levelSelect.menuActive) return;
		levelSelect.UpdateSelectedZone(direction);
	}

	public void UpdateAfterPageSwitch () {
		if(levelSelect.screens == 0) return;

		bool visible = true;
		// Page ids run from 0 (first page) down to -(screens-1) (last page).
		if(direction > 0 && levelSelect.selectedZoneId >= 0) visible = false;
		if(direction < 0 && levelSelect.selectedZoneId <= -(levelSelect.screens-1)) visible = false;

		gameObject.SetActive(visible);
	}
}

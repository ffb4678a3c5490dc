using UnityEngine;
using Holoville.HOTween;

/// <summary>
/// The "achievement unlocked" banner LevelScript instantiates at the top of the screen. It shows the
/// achievement's title (text key: the last dot segment of the id, as on the achievements screen),
/// slides in, stays a few seconds, slides out and destroys itself.
/// </summary>
public class AchievementUnlockedScript : MonoBehaviour {

	public tk2dTextMesh titleText;
	public float showTime = 3f;
	// how far the banner slides down into view
	public float slideDistance = 200f;

	public void ShowAchievement(string id){
		string[] splitString = id.Split('.');
		titleText.text = LanguageManager.Instance.getText(splitString[splitString.Length-1]);
		titleText.Commit();

		Vector3 shownPosition = new Vector3(transform.position.x, transform.position.y - slideDistance, transform.position.z);
		HOTween.To(transform, 0.4f, new TweenParms().Prop("position", shownPosition).Ease(EaseType.EaseOutBounce));

		Invoke("Hide", showTime);
	}

	void Hide(){
		Vector3 hiddenPosition = new Vector3(transform.position.x, transform.position.y + slideDistance, transform.position.z);
		HOTween.To(transform, 0.4f, new TweenParms().Prop("position", hiddenPosition).Ease(EaseType.EaseInBack));
		Invoke("Remove", 0.5f);
	}

	void Remove(){
		Destroy(gameObject);
	}

	void OnDestroy(){
		HOTween.Kill(transform);
	}
}

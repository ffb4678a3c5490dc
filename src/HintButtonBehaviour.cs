using UnityEngine;
using Holoville.HOTween;

/// <summary>
/// The in-level hint button (under "HintButton", beside its tk2dUIItem). A tap with hints left
/// hands over to the level's SolutionTraceScript, which uses one and replays the level with the
/// solution; with none left it opens the hint shop. GameSettings pulses it when the player struggles.
/// </summary>
public class HintButtonBehaviour : MonoBehaviour
{
	public GameObject hintShopMenuPrefab;
	// shows the hints left
	public tk2dTextMesh amountText;

	int animationAmount;
	bool animating;
	Vector3 newScale;
	float delay;

	// Use this for initialization
	void Start ()
	{
		GetComponent<tk2dUIItem>().OnClick += OnHintButtonClick;
		UpdateAmount();
	}

	void UpdateAmount()
	{
		amountText.text = Hints.amount.ToString();
		amountText.Commit();
	}

	void OnHintButtonClick()
	{
		SoundManager.PlaySFX(SoundManager.Load("interface_and_menu_click"));

		if(Hints.amount > 0)
		{
			GameObject.Find("Level").GetComponent<LevelScript>().solutionTraceScript.OnHintClicked();
			UpdateAmount();
			return;
		}

		// The shop needs the store, as on the level select.
		if(Application.internetReachability == NetworkReachability.NotReachable)
		{
			ApiManager.Instance.ShowNativePopup(LanguageManager.Instance.getText("no_connection"), LanguageManager.Instance.getText("no_connection_content"));
			return;
		}
		GameSettings.Instance.OpenHintShop(hintShopMenuPrefab);
	}

	/// <summary>
	/// Three grow/shrink pulses. Calls made while a pulse runs are ignored.
	/// </summary>
	public void ShowAnimation()
	{
		if(animating) return;
		animating = true;
		delay = 0.3f;
		animationAmount = 0;
		newScale = new Vector3(1.2f, 1.2f, 1.2f);
		TweenButton();
	}

	void TweenButton()
	{
		// Six steps make three pairs, so the button ends at scale 1.
		if(animationAmount >= 6)
		{
			animating = false;
			return;
		}

		animationAmount++;
		HOTween.To(transform, 0.2f, new TweenParms().Prop("localScale", newScale).Delay(delay).OnComplete(TweenButton));

		if(newScale.x == 1) newScale = new Vector3(1.2f, 1.2f, 1.2f);
		else newScale = new Vector3(1, 1, 1);

		delay = 0.1f;
	}

	/// <summary>
	/// One big pulse, skipped while another pulse runs.
	/// </summary>
	public void TweenButtonToBig()
	{
		if(animating) return;
		animating = true;
		HOTween.To(transform, 0.25f, new TweenParms().Prop("localScale", new Vector3(1.5f, 1.5f, 1.5f)).OnComplete(TweenButtonBack));
	}

	void TweenButtonBack()
	{
		HOTween.To(transform, 0.25f, new TweenParms().Prop("localScale", new Vector3(1, 1, 1)).Delay(0.1f).OnComplete(TweenDone));
	}

	void TweenDone()
	{
		animating = false;
	}

	void OnDestroy()
	{
		HOTween.Kill(transform);
	}
}

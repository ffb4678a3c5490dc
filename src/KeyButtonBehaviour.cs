/*
 * Makes a button pulse: the scale alternates between 1.2 and 1 through six chained HOTween tweens,
 * each started from the previous tween's OnComplete. The animating flag ignores new requests while
 * a pulse runs.
 */
using UnityEngine;
using Holoville.HOTween;

public class KeyButtonBehaviour : MonoBehaviour
{
	float delay;
	Vector3 newScale;
	int animationAmount;
	bool animating;

	// Use this for initialization
	void Start ()
	{

	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	public void ShowAnimation(float delay = 0.3f)
	{
		if (animating)
			return;
		animating = true;
		this.delay = delay;
		animationAmount = 0;
		newScale = new Vector3(1.2f, 1.2f, 1.2f);
		TweenButton();
	}

	void TweenButton()
	{
		// Six steps go to 1.2, 1, 1.2, 1, 1.2, 1, so the button ends at normal scale. Only the
		// first step uses the caller's delay; later ones use 0.1.
		if (animationAmount >= 6)
		{
			animating = false;
			return;
		}

		animationAmount++;
		TweenParms parms = new TweenParms();
		parms.Prop("localScale", new Vector3(newScale.x, newScale.y, newScale.z));
		parms.Delay(delay);
		parms.OnComplete(TweenButton);
		HOTween.To(transform, 0.2f, parms);

		if (newScale.x == 1)
			newScale = new Vector3(1.2f, 1.2f, 1.2f);
		else if (newScale.x == 1.2f)
			newScale = new Vector3(1, 1, 1);

		delay = 0.1f;
	}
}

/*
 * Repositions objects marked with ResizeComponent so that a layout built for 1920x1080 fits the
 * current screen. One instance survives scene loads. RequestUpdate sets a flag, and the next
 * LateUpdate does a single pass. In that pass, objects with a side shift toward the visible area
 * when the screen is narrower than the reference width at the same height, and 4:3 screens get
 * each component's iPad overrides. Every CustomResizeComponent then receives the screen size.
 */
using UnityEngine;
using System.Collections.Generic;

public class ResizeManager : MonoBehaviour 
{
	[HideInInspector]
	public bool iPadResolution = false;
	
	private static ResizeManager _singleton;
	/// <summary>
	/// Starts true so the first LateUpdate resizes; it is cleared at the start of each pass.
	/// </summary>
	private bool needsUpdate = true;
		
	public static Vector2 standardScreenSize = new Vector2(1920, 1080);

	/// <summary>
	/// Positions recorded the first time an object is shifted, keyed by GameObject instance id, so
	/// repeated passes offset from the recorded position instead of stacking shifts.
	/// </summary>
	private Dictionary<int,Vector3> originalPositions = new Dictionary<int,Vector3>(); 
	
	public static ResizeManager Instance
	{
		get
		{
			return _singleton;
		}
	}
	
	/// <summary>
	/// The first instance to wake becomes the singleton and keeps itself and its parent across
	/// scene loads. Later instances return early and are never registered.
	/// </summary>
	protected void Awake()
	{
		if(_singleton is ResizeManager)
		{
			return;
		}
		
		_singleton = this;

		DontDestroyOnLoad(this.gameObject);
		DontDestroyOnLoad(this.gameObject.transform.parent);	
	}
	
	public void RequestUpdate()
	{
		needsUpdate = true;
	}
	
	// Use this for initialization
	void Start () 
	{

	}
	
	// Update is called once per frame
	void Update () 
	{
	}
	
	//we use late update because it makes sure all scripts are updated before we kick our resizer
	void LateUpdate()
	{
		if(!needsUpdate)
		{
			return;
		}
		needsUpdate = false;
		
		// Example: at 1024x768, heightScale is 768/1080 ≈ 0.711 and scaledWidth is 1024/0.711 =
		// 1440. That is narrower than 1920, so side objects move by (1920-1440)/2 = 240.
		float heightScale = Screen.height/standardScreenSize.y;
		float scaledWidth = Screen.width/heightScale;
		if(standardScreenSize.x > scaledWidth)
		{
			AdjustItemPosition(scaledWidth);
		}
			
		iPadResolution = false;
		// 1024x768 has a GCD of 256, giving 4:3, and 2048x1536 also reduces to 4:3. iPadResolution
		// is reset first so a non-4:3 screen clears it.
		int gcd = GetGCD(Screen.width, Screen.height);
		if(Screen.width/gcd == 4 && Screen.height/gcd == 3)
		{
			iPadResolution = true;
			AdjustForIPad(scaledWidth);
		}
		
		UpdateCustomResizeComponents(Screen.width, Screen.height);
	}
	
	private void AdjustForIPad(float scaledWidth)
	{		
		float screenNotVisibleX = (standardScreenSize.x - scaledWidth) / 2;
		ResizeComponent[] resizeComponents = FindObjectsOfType(typeof(ResizeComponent)) as ResizeComponent[];
		int l = resizeComponents.Length;
		for(int i=0; i<l; i++)
		{
			ResizeComponent resizeComponent = resizeComponents[i];
			float sideMove = screenNotVisibleX;
			if(resizeComponent.side != null && resizeComponent.side.ToLower() == "right")
			{
				sideMove *= -1.0f;
			}
			Vector3 newPosition = resizeComponent.gameObject.transform.position;
			// With a blank side, a nonzero iPadX sets x absolutely. With a side, iPadX is offset
			// by the hidden margin: positive unless the side is "right", negative for "right". A
			// zero iPadY leaves y unchanged, and a zero iPadScale falls back to iPadScaleVector.
			if((resizeComponent.side == null || resizeComponent.side == string.Empty) && resizeComponent.iPadX != 0)
			{
				newPosition.x = resizeComponent.iPadX;
			}
			else
			{
				if(resizeComponent.iPadX != 0)
				{
					newPosition.x = resizeComponent.iPadX + sideMove;
				}
				else if(resizeComponent.iPadX == 0 && resizeComponent.onlyIpadResize)
				{
					newPosition.x = resizeComponent.iPadX;
				}
			}

			if(resizeComponent.iPadY != 0)
			{
				newPosition.y = resizeComponent.iPadY;
			}	
			if(resizeComponent.iPadScale != 0)
			{
				resizeComponent.gameObject.transform.localScale = new Vector3(resizeComponent.iPadScale, resizeComponent.iPadScale, resizeComponent.iPadScale);
			}
			else
			{
				resizeComponent.gameObject.transform.localScale = resizeComponent.iPadScaleVector;
			}
			resizeComponent.gameObject.transform.position = newPosition;
		}
	}
	
	private void AdjustItemPosition(float scaledWidth)
	{ 
		float screenNotVisibleX = (standardScreenSize.x - scaledWidth)/2;
		ResizeComponent[] resizeComponents = FindObjectsOfType(typeof(ResizeComponent)) as ResizeComponent[];
		int l = resizeComponents.Length;
		for(int i=0; i<l; i++)
		{
			ResizeComponent resizeComponent = resizeComponents[i];
			// Objects flagged onlyIpadResize, or without a side, are left where they are.
			if(resizeComponent.onlyIpadResize || resizeComponent.side == null || resizeComponent.side == string.Empty)
			{
				continue;
			}
			Vector3 currentPosition = resizeComponent.gameObject.transform.position;
			Vector3 newPosition = new Vector3(currentPosition.x,currentPosition.y,currentPosition.z);
			
			if(!originalPositions.ContainsKey(resizeComponent.gameObject.GetInstanceID()))
			{
				originalPositions[resizeComponent.gameObject.GetInstanceID()] = new Vector3(currentPosition.x,currentPosition.y,currentPosition.z);
			}
			else
			{
				newPosition = new Vector3(originalPositions[resizeComponent.gameObject.GetInstanceID()].x,originalPositions[resizeComponent.gameObject.GetInstanceID()].y,originalPositions[resizeComponent.gameObject.GetInstanceID()].z);
			}
	
			if(resizeComponent.side.ToLower() == "right")
			{
				newPosition.x -= screenNotVisibleX;
			}
			if(resizeComponent.side.ToLower() == "left")
			{
				newPosition.x += screenNotVisibleX;
			}

			resizeComponent.gameObject.transform.position = newPosition;
		}
	}

	private void UpdateCustomResizeComponents(int screenWidth, int screenHeight)
	{
		CustomResizeComponent[] customResizeComponents = FindObjectsOfType(typeof(CustomResizeComponent)) as CustomResizeComponent[];
		int l = customResizeComponents.Length;
		for(int i=0; i<l; i++)
		{
			customResizeComponents[i].OnResizeUpdate(screenWidth,screenHeight);
		}
	}

	//get greatest common divider
	private int GetGCD(int a, int b)
	{
		// Euclid's algorithm, e.g. GetGCD(1024,768) → (768,256) → (256,0) → 256.
		return b == 0 ? a : GetGCD(b, a % b);
	}
}

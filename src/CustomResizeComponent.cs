using UnityEngine;

public class CustomResizeComponent : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

	}

	/// <summary>
	/// Does nothing here. Derived components can override it to handle new screen sizes.
	/// </summary>
	public virtual void OnResizeUpdate(int screenWidth, int screenHeight){
	}
}

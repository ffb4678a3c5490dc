/*
 * Stretches the object horizontally so that a background backgroundWidth pixels wide spans the
 * screen width passed in.
 */
using UnityEngine;

public class CustomBackgroundResizeComponent : CustomResizeComponent {
  public int backgroundWidth = 1920;

  // Use this for initialization
  void Start () {
  }

  // Update is called once per frame
  void Update () {
  }

  public override void OnResizeUpdate(int screenWidth, int screenHeight) {
    Debug.Log("CustomBackgroundResizeComponent; OnResizeUpdate called! screenWidth = " + screenWidth + ", screenHeight = " + screenHeight);
    Vector3 tempScale = gameObject.transform.localScale;

    // Float division: a 1280-pixel screen gives 1280/1920 ≈ 0.667, and the y and z scales stay
    // unchanged.
    float newScaleX = screenWidth / (float)backgroundWidth;
    Debug.Log("CustomBackgroundResizeComponent; OnResizeUpdate called! this.backgroundWidth = " + backgroundWidth + ", newScaleX = " + newScaleX);
    
    tempScale.x = newScaleX;
    gameObject.transform.localScale = tempScale;
  }
}

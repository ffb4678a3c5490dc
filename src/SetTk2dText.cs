using UnityEngine;

/// <summary>
/// Sets a tk2d text mesh from a text key at start and registers it so later language switches
/// update it.
/// </summary>
public class SetTk2dText : MonoBehaviour {

    public string TextId;

	// Use this for initialization
	void Start () {
        // An empty key leaves the mesh text as authored and unregistered.
        if (TextId != string.Empty)
        {
            string translatedText = LanguageManager.Instance.getText(TextId);
            // Expects a tk2dTextMesh on the same GameObject.
            tk2dTextMesh textMesh = transform.GetComponent<tk2dTextMesh>();
            textMesh.text = translatedText;
            textMesh.Commit();

            //Register this text mesh to our language manager so we can refresh when we change our language
            LanguageManager.Instance.registerTk2dTextMesh(TextId, textMesh);
        }
	}
}

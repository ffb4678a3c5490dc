/*
 * Keeps one scene-wide language selector that picks the active ILanguage table and forwards text
 * lookups to it. In Awake it maps the device system language through
 * AvailableLanguages.langAbbreviation and falls back to the inspector's m_LanguageType when there
 * is no match. Text meshes registered by SetTk2dText are stored with their ids. When setLanguage
 * switches tables, they are rewritten, and the choice is saved unless it came from loading.
 * Instance stays null and getText cannot work until Awake has run.
 */
using UnityEngine;
using System.Collections.Generic;

public class LanguageManager : MonoBehaviour
{

    /// <summary>
    /// The names of these values are turned into strings with ToString and used as keys into
    /// availableLanguages when the device language is not matched.
    /// </summary>
    public enum Languages
    {
        EN,
        NL,
        TR,
        DE,
        ES,
        IT,
        PI
    }

    //Instance
    private static LanguageManager m_Singleton;

    //Language type
    public Languages m_LanguageType;

    //Available languages
    static Dictionary<string, ILanguage> availableLanguages = new Dictionary<string, ILanguage>()
    {
          { AvailableLanguages.ENGLISH, new EN() }
        , { AvailableLanguages.DUTCH, new NL() }
        , { AvailableLanguages.TURKISH, new TR() }
        , { AvailableLanguages.GERMAN, new DE() }
        , { AvailableLanguages.SPANISH, new ES() }
        , { AvailableLanguages.ITALIAN, new IT() }
        , { AvailableLanguages.PORTUGAL, new PT() }


    };

    //Current selected language
    private ILanguage currentLanguage;
    /// <summary>
    /// Key of the active table, returned by getLanguage so the choice can be saved.
    /// </summary>
    private string currLangStr;

    //Tk2d text mesh refrences
    private Dictionary<tk2dTextMesh, string> tk2dTextList = new Dictionary<tk2dTextMesh, string>();

    //Is Awake called yet
    private static bool created = false;

    //Singleton instance loader
    public static LanguageManager Instance
    {
        get { return m_Singleton; }
    }

    //Create instance of singleton
    protected void Awake()
    {

        // The static flag lets only the first LanguageManager become the singleton.
        if (!created)
        {
            m_Singleton = this;

            string deviceLang = Application.systemLanguage.ToString().ToLower();
            if (AvailableLanguages.langAbbreviation.ContainsKey(deviceLang))
            {
                // deviceLang is already lowercase, so the lookup matches lowercase keys in
                // langAbbreviation.
                currentLanguage = availableLanguages[AvailableLanguages.langAbbreviation[deviceLang.ToLower()]];
                currLangStr = AvailableLanguages.langAbbreviation[deviceLang.ToLower()];
            }
            else
            {
                currentLanguage = availableLanguages[m_LanguageType.ToString()];
                currLangStr = m_LanguageType.ToString();
            }

            created = true;
        }
        else
        {
            // Any later copy destroys its own GameObject, leaving the first instance in charge.
            Destroy(transform.gameObject);
        }
    }

    //Getters and setters
    public string getText(string _ids)
    {
        return currentLanguage.getText(_ids);
    }

    public void registerTk2dTextMesh(string _ids, tk2dTextMesh _textMesh)
    {
        // Dictionary.Add throws ArgumentException if the same text mesh is registered twice.
        tk2dTextList.Add(_textMesh, _ids);
    }

    public void setLanguage(string language, bool fromLoad = false)
    {
        // The values "none", an empty string or an unknown key all fall back to the device
        // language, and then to m_LanguageType, just as in Awake.
        if (language == "none" || language == string.Empty || !availableLanguages.ContainsKey(language.ToString()))
        {
            string deviceLang = Application.systemLanguage.ToString().ToLower();
            if (AvailableLanguages.langAbbreviation.ContainsKey(deviceLang))
            {
                language = AvailableLanguages.langAbbreviation[deviceLang.ToLower()];
            }
            else
            {
                language = m_LanguageType.ToString();
            }
        }



        currentLanguage = availableLanguages[language];
        currLangStr = language;

        //Search for references to tk2dTextMesh's and refresh these
        updateTextMeshes();

        // When fromLoad is true, the change is not written back through GameSettings.
        if(!fromLoad)
            GameSettings.Instance.SaveData();
    }

    public string getLanguage()
    {
        return currLangStr;
    }

    public List<string> GetAvailableLanguages() {
        List<string> languages = new List<string>();
        foreach (var lang in availableLanguages)
        {
            languages.Add(lang.Key);
        }
        return languages;
    }

    //Go through the tk2dTextMesh list and refresh them for the current language
    private void updateTextMeshes()
    {
        foreach (KeyValuePair<tk2dTextMesh, string> entry in tk2dTextList)
        {
            // A destroyed Unity object compares as false, so meshes from unloaded objects are
            // skipped; they still stay in the list.
            if (entry.Key)
            {
                entry.Key.text = getText(entry.Value);
                // Commit makes tk2d rebuild the mesh so the new text appears.
                entry.Key.Commit();
            }
        }
    }


}

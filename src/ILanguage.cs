/// <summary>
/// Contract for looking up a display string by its text key.
/// </summary>
public interface ILanguage {
        
	string getText(string _ids);

}

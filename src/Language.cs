/// <summary>
/// Language indices as DataManager.getLanguage() returns them.
/// </summary>
public enum Language
{
	EN,
	HI
}

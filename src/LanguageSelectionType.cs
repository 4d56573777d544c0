/// <summary>
/// The selectable languages, in the order of DataManager.getLanguage() indices.
/// </summary>
public enum LanguageSelectionType
{
	English,
	Hindi,
	Arabic
}

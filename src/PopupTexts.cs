/// <summary>
/// Localised phrases of the in-game notifications.
/// </summary>
public class PopupTexts
{
	public static readonly PopupTexts instance = new PopupTexts();

	public string FinishedText()
	{
		return Globals.GetText("Finished");
	}

	public string LapCompleteNotificationText()
	{
		return Globals.GetText("Lap_Complete");
	}
}

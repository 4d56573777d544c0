/// <summary>
/// The screen GUIManager.showGUI shows; each value has its panel in GUIManager.
/// </summary>
public enum GUIState
{
	MainMenu,
	InGame,
	Pause,
	EndGame,
	Store,
	Upgrade,
	Missions,
	MissionComplete,
	LevelUp,
	BadgeUnlock,
	Settings,
	About,
	Credits,
	DailyChallenge,
	WeeklyChallenge,
	CharacterSelection,
	SpecialPowerUp,
	Stats,
	Achievements,
	Leaderboard,
	GPGSPanelOpen,
	FreeSpin,
	TimerMysteryBox,
	DiwaliRewardPanel,
	LegalAgreement
}

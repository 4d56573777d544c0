/// <summary>
/// The one-shot sounds AudioManager.playSoundEffect plays.
/// </summary>
public enum SoundEffects
{
	ButtonPress,
	ButtonBack,
	SpeedBoost,
	SpinWheelModeTransitionSound,
	Collectable_Magnet,
	Collectable_Shield,
	Collectable_Token,
	SafeBox,
	Letters,
	SinghamDeflectSfx,
	ProjectileSfx,
	Shambala_Taunt
}

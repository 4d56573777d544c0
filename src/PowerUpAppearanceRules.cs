/// <summary>Placement rules of a power-up pick-up.</summary>
public class PowerUpAppearanceRules : AppearanceRules
{
}

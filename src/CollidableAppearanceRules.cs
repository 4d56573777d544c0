/// <summary>Placement rules of an obstacle.</summary>
public class CollidableAppearanceRules : AppearanceRules
{
}

using System;

/// <summary>Holder of the special power-ups' data.</summary>
[Serializable]
public class SpecialPowerUpData
{
	public SpecialPowerUpInfo data = new SpecialPowerUpInfo();
}

using UnityEngine;

/// <summary>
/// Static obstacle that disables its own component right after registering.
/// </summary>
public class ObsBule : ObsBase
{
	public override void Register()
	{
		base.Register();
		enabled = false;
    }
}

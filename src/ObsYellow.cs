using UnityEngine;

/// <summary>
/// Obstacle with no behavior, which ObsBase names "Obs_yellow" when serialized.
/// </summary>
public class ObsYellow : ObsBase
{
}

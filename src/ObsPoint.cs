using UnityEngine;

/// <summary>
/// Marker object with no behavior, which ObsBase names "Point" when serialized.
/// </summary>
public class ObsPoint : ObsBase
{
}

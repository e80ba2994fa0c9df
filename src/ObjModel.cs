using UnityEngine;

/// <summary>
/// Base of the level elements (ObsBase).
/// </summary>
public class ObjModel : MonoBehaviour
{
}

/*
 * Rigidbody obstacle with no behavior beyond ObsRigidbody.
 */
using UnityEngine;

public class ObsFlower : ObsRigidbody
{
}

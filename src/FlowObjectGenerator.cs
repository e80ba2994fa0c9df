/*
 * Singleton component with no members of its own beyond SingletonSelf.
 */
using UnityEngine;

public class FlowObjectGenerator : SingletonSelf<FlowObjectGenerator>
{

}

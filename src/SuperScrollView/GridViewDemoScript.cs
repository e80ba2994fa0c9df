/*
 * Empty MonoBehaviour: attaching it to a GameObject adds no behaviour.
 */
using UnityEngine;

namespace SuperScrollView
{
    public class GridViewDemoScript : MonoBehaviour
    {
    }
}

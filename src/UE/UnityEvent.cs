/*
 * Declares empty subclasses of UnityEvent with one to three type parameters, in the namespace UE.
 */
using UnityEngine.Events;
namespace UE
{
    public class UnityEvent<T> : UnityEngine.Events.UnityEvent<T>
    {

    }
    public class UnityEvent<T, T1> : UnityEngine.Events.UnityEvent<T, T1>
    {

    }
    public class UnityEvent<T, T1, T2> : UnityEngine.Events.UnityEvent<T, T1, T2>
    {

    }
}

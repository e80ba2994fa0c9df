/*
 * Sends each analytics event, with or without a value, to the SDK manager's Flurry logger and,
 * unless the caller passes false, to its Branch logger too; Awake stores the newest instance in
 * the static field other scripts call through.
 */
using UnityEngine;

public class FlurryTools : MonoBehaviour {
    public static FlurryTools m_instance;

    void Awake()
    {
        m_instance = this;
    }
    void Start () {
	}

    public void FlurryLogEvent(string mEventID, bool SendBranch = true)
    {
        SDKManager.LogByFlurry(mEventID);
        if (SendBranch)
        {
            SDKManager.LogByBranch(mEventID);
        }
    }

    public void FlurryLogEvent(string mEventID, string mEventValue, bool SendBranch = true)
    {
        SDKManager.LogByFlurry(mEventID, mEventValue);
        if (SendBranch)
        {
            SDKManager.LogByBranch(mEventID, mEventValue);
        }
    }
}

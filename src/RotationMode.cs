using System;
using UnityEngine;

/// <summary>
/// Turns a transform's z angle to a target over duration seconds, slowing down towards the end,
/// then calls onComplete and destroys its own object.
/// </summary>
public class RotationMode : MonoBehaviour
{
    public float duration = 3f;

    private Transform target;
    private float startZ;
    private float endZ;
    private float elapsed;
    private Action onComplete;

    public static RotationMode AddRotationMode(Transform target, float angleZ, Action onComplete)
    {
        RotationMode mode = new GameObject("RotationMode").AddComponent<RotationMode>();
        mode.target = target;
        mode.startZ = target.localEulerAngles.z;
        mode.endZ = angleZ;
        mode.onComplete = onComplete;
        return mode;
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        float t = Mathf.Clamp01(elapsed / duration);
        float rest = 1f - t;
        // Cubic ease-out.
        float z = startZ + (endZ - startZ) * (1f - rest * rest * rest);
        Vector3 euler = target.localEulerAngles;
        target.localEulerAngles = new Vector3(euler.x, euler.y, z);
        if (t >= 1f)
        {
            Destroy(gameObject);
            if (onComplete != null)
            {
                onComplete();
            }
        }
    }
}

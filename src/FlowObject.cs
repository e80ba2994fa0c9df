/*
 * Particle of flowing matter. Init gives it a launch velocity from the emitter parent's rotation,
 * Register makes its body dynamic and defaults it to water, and SetState swaps gravity, layer and
 * image for each state. Each frame, water and lava tween their image scale by contact with other
 * particles, and gas is pushed upward. EndLife freezes the body and destroys the object.
 */
using DG.Tweening;
using UnityEngine;

public class FlowObject : ObsRigidbody, ICollisionEnter2D, ICollisionExit2D, ITriggerEnter2D, ITriggerExit2D
{
    /// <summary>
    /// Starts as NONE, so Register can tell whether any state was set yet, and the first real
    /// SetState always differs from it.
    /// </summary>
    private STATES currentState = STATES.NONE;
    public GameObject currentImage;
    public GameObject[] particleImages;
    private float GAS_FLOATABILITY = 7f;
    private float particleLifeTime = 3f;

    private float startTime;
    public float scaleP = 0.3f;

    public LIFESTATE life;
    public float gravity = 1f;

    private int enterFlowObjNum;
    private FlowEmissionInfo emission;
    private float speed_x = 0.8f;
    private float speed_y = 1.5f;
    private float curScaleP;

    /// <summary>
    /// Needs mbody2D from Register, which Instantiate has already run. A z angle of 90 launches
    /// sideways with its sign taken from the rotation's quaternion z, 270 launches left, and any
    /// other angle launches down, each with a small random spread.
    /// </summary>
    public override void Init(object objs)
    {
        emission = objs as FlowEmissionInfo;
        var parent = emission.emissPoint.parent;
        if (parent != null)
        {
            var dir = Vector2.zero;
            // Euler angles read back from the rotation are slightly off, so they are compared
            // approximately.
            if (Mathf.Approximately(Mathf.Abs(parent.localEulerAngles.z), 90))
            {
                dir = new Vector2(Mathf.Sign(parent.localRotation.z) * speed_x, Random.Range(-0.1f, 0.1f));
            }
            else if (Mathf.Approximately(Mathf.Abs(parent.localEulerAngles.z), 270))
            {
                dir = new Vector2(-speed_x, Random.Range(-0.1f, 0.1f));
            }
            else
            {
                dir = new Vector2(Random.Range(-0.1f, 0.1f), -speed_y);
            }

            mbody2D.velocity = dir;
        }
    }

    public override void Register()
    {
        onStartBody = true;
        enterFlowObjNum = 0;
        base.Register();
        if (currentState == STATES.NONE) SetState(STATES.WATER);
    }

    /// <summary>
    /// With scaleP 0.3, touching at least one other particle gives 0.3 and touching none gives
    /// 0.225.
    /// </summary>
    private float ScaleP => enterFlowObjNum != 0 ? scaleP : scaleP * 0.75f;

    public void SetState(STATES newState)
    {
        if (newState != currentState)
        {
            switch (newState)
            {
                case STATES.WATER:
                    mbody2D.gravityScale = gravity;
                    break;
                case STATES.GAS:
                    particleLifeTime = particleLifeTime / 2f;
                    mbody2D.gravityScale = 0f;
                    gameObject.layer = LayerMask.NameToLayer("Gas");
                    break;
                case STATES.LAVA:
                    mbody2D.gravityScale = 0.3f;
                    break;
                case STATES.NONE:
                    // NONE destroys the object, and the guard below leaves currentState unchanged
                    // in that case.
                    Destroy(gameObject);
                    break;
            }

            if (newState != STATES.NONE)
            {
                currentState = newState;
                startTime = Time.time;
                // Zeroing velocity here means that switching away from water after Init discards
                // the launch velocity.
                mbody2D.velocity = new Vector2(0, 0);
                currentImage.SetActive(false);
                // Images are indexed by the enum value (WATER 0, GAS 1, LAVA 2), so the array
                // needs at least three entries.
                currentImage = particleImages[(int) currentState];
                currentImage.SetActive(true);
            }
        }
    }


    private void Update()
    {
        switch (currentState)
        {
            case STATES.WATER:
                MovementAnimation();
                break;
            case STATES.LAVA:
                MovementAnimation();
                break;
            case STATES.GAS:
                // Gas keeps being pushed up only while its upward speed is below 50.
                if (mbody2D.velocity.y < 50f)
                {
                    mbody2D.AddForce(new Vector2(0, GAS_FLOATABILITY));
                }
                break;
            case STATES.NONE:
                break;
        }
    }

    private void MovementAnimation()
    {
        Vector3 targetScale = new Vector3(1f, 1f, 1f) * ScaleP;
        // Velocity stretches the target: with scaleP 0.3, contact with others and velocity (3,
        // -6), the target is (0.4, 0.5, 0.3). The tween starts only when ScaleP changes and uses
        // the velocity at that moment.
        targetScale.x += Mathf.Abs(mbody2D.velocity.x) / 30;
        targetScale.y += Mathf.Abs(mbody2D.velocity.y) / 30;
        if (curScaleP != ScaleP)
        {
            curScaleP = ScaleP;
            currentImage.transform.DOScale(targetScale, 0.5f);
        }

    }

    public void Clear()
    {
        Destroy(gameObject);
    }

    public void OnCollisionEnter2D(Collision2D other)
    {
        // Only objects named as clones of the FlowObj prefab count as neighbours.
        if (other.gameObject.name == "FlowObj(Clone)")
            enterFlowObjNum++;
    }

    public void OnCollisionExit2D(Collision2D other)
    {
        if (other.gameObject.name == "FlowObj(Clone)")
            enterFlowObjNum--;
    }

    public void OnTriggerEnter2D(Collider2D other)
    {
        if (other.name == "area")
        {
        }
    }

    public void OnTriggerExit2D(Collider2D other)
    {
        if (other.name == "area")
        {
        }
    }

    public override void EndLife()
    {
        // base.EndLife disables this component, which stops Update, before the body is made
        // kinematic and the object is destroyed.
        base.EndLife();
        SetRigidbodyState(false);
        Clear();
    }

    public enum LIFESTATE
    {
        GOING,
        ENTER,
        OUT
    }

    public enum STATES
    {
        WATER,
        GAS,
        LAVA,
        NONE
    }
}

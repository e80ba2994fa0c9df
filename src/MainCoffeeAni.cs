/*
 * Runs the animated coffee scene. Start subscribes to water colour changes, starts a burst of flow
 * particles, restarts the flower tweens and applies the selected water colour and flower icon.
 * Update spawns particles in random batches at the set interval until the cap is reached. Each
 * particle is kept in allFlows, so StartGenerator can destroy the previous burst before starting
 * again.
 */
using System.Collections.Generic;
using UnityEngine;

public class MainCoffeeAni : MonoBehaviour
{
    public FlowEmissionInfo emission;
    private Dictionary<FlowObject, GameObject> allFlows = new Dictionary<FlowObject, GameObject>();
    public bool isGenerating = false;
    public Transform particlesParent;
    private UITweener[] tws;
    public Material waterMaterial;

    // ReSharper disable once InconsistentNaming
    public SpriteRenderer picFlowerIcon;

    void Start()
    {
        EventDispatcher.Instance.AddListenerTrigger("Event_SelectWaterColorChange", SetWaterColor);
        StartGenerator();
        PlayTw();

        var itd = SingletonClass<DataModuleManager>.Instance.GetDataModule<ItemTempDataModule>()
            .GetSelectData(ItemTempType.Water);
        SetWaterColor(itd.Data.Icon);
    }

    void OnDestroy()
    {
        EventDispatcher.Instance.RemoveListenerTrigger("Event_SelectWaterColorChange", SetWaterColor);
    }

    public void SetWaterColor(object value)
    {
        var color = CommonTools.HexToColor((string) value);
        waterMaterial.SetColor("_Color", color);
    }

    private void OnEnable()
    {
        PlayTw();
    }

    private void PlayTw()
    {
        // Tweeners under the "flower" child are found once and cached. The first call comes from
        // OnEnable, which runs before Start.
        if (tws == null)
        {
            var flower = transform.Find("flower");
            tws = flower.GetComponentsInChildren<UITweener>();
        }

        for (int i = 0; i < tws.Length; i++)
        {
            tws[i].enabled = true;
            tws[i].ResetToBeginning();
        }
    }

    void Update()
    {
        if (!isGenerating)
            return;

        // Generation stops only once spawnNum particles exist, not merely when the interval has
        // not yet passed.
        bool isComplete = true;
        if (emission.SpawnedNum < emission.spawnNum)
        {
            isComplete = false;
        }

        if (emission.lastSpawnTime + emission.spawn_interval < Time.time &&
            emission.SpawnedNum < emission.spawnNum)
        {
            isComplete = false;
            // The integer upper bound is exclusive, so min 1 and max 3 gives batches of 1 to 3.
            int count = Random.Range(emission.minNumPer, emission.maxNumPer + 1);
            for (int i = 0; i < count; i++)
            {
                GameObject flowObjPrefab = Resources.Load<GameObject>("Prefabs/Flow/FlowObj");
                // Instantiate runs the particle's OnEnable and Register, so its body exists before
                // Init sets the velocity.
                GameObject go = Instantiate(flowObjPrefab);
                FlowObject fr = go.GetComponent<FlowObject>();
                fr.Init(emission);
                fr.SetState(emission.particlesState);
                go.transform.position = emission.emissPoint.transform.position;
                go.transform.parent = emission.emissPoint.parent;
                emission.SpawnedNum++;
                allFlows[fr] = go;
                // Every particle in a batch records the same spawn time.
                emission.lastSpawnTime = Time.time;
                // Stops mid-batch at the cap: with spawnNum 50, 49 spawned and a count of 3, only
                // one more is made.
                if (emission.SpawnedNum >= emission.spawnNum)
                    break;
            }
        }

        if (isComplete)
        {
            isGenerating = false;
        }
    }

    public void StartGenerator()
    {
        Clear();
        isGenerating = true;
        var itd = SingletonClass<DataModuleManager>.Instance.GetDataModule<ItemTempDataModule>()
            .GetSelectData(ItemTempType.Flower);
        picFlowerIcon.sprite = ResourceManager.Load<Sprite>("Texture/" + itd.Data.Icon);
    }

    void Clear()
    {
        foreach (KeyValuePair<FlowObject, GameObject> flow in allFlows)
        {
            // Particles already destroyed elsewhere compare equal to null under Unity's object
            // equality and are skipped.
            if (flow.Key != null)
                flow.Key.Clear();
        }
        allFlows.Clear();
        // lastSpawnTime is not reset here, so the next burst still waits out the interval.
        emission.SpawnedNum = 0;
    }
}

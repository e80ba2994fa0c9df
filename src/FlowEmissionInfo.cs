/*
 * Serializable settings and counters for one emitter: a spawner reads the batch size, interval and
 * cap, and advances the spawned count and last spawn time.
 */
using System;
using UnityEngine;

[Serializable]
public class FlowEmissionInfo
{
    public FlowObject.STATES particlesState;
    public Transform emissPoint;
    private int spawnedNum;
    public int waitTime = 10;
    public int spawnNum = 50;
    public int minNumPer = 1;
    public int maxNumPer = 1;
    public float spawn_interval = 0.015f;
    /// <summary>
    /// float.MinValue makes the first interval check pass at once.
    /// </summary>
    public float lastSpawnTime = float.MinValue;

    public int SpawnedNum
    {
        get { return spawnedNum; }
        set { spawnedNum = value; }
    }

    public void Init()
    {
        spawnedNum = 0;
    }
}

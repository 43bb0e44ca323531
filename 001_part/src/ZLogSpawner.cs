/*
 * Spawns pickups, lady frogs and flies, onto a grid of road rows and onto active objects tagged
 * "Log". It keeps counts that decide when the next pickup may appear. Init picks an update routine
 * by game mode, BattleUpdate, LadyFrogUpdate or MainUpdate, and Update calls it each frame. Each
 * routine waits on a scaled timer and spawns, choosing a free row through SpawnRoad or SpawnRiver.
 * Timers and counters are static so the static Spawn and Decrement methods can change them. Start
 * leaves the component disabled. OnStartGameEvent enables it and reruns Init; round-start and
 * start-screen events disable it and clear spawned objects.
 */
using UnityEngine;
using System.Collections.Generic;

public class ZLogSpawner : MonoBehaviour, ZIGameStateListener {
    public GameObject m_Fly;
    private static float m_FlyTimer;
	public GameObject[] m_Objects;
    private List<Transform> m_SpawnLocations;
	public float m_Frequency = 7.0f;
	private static float m_Wait;
	private int m_Count;
	private int m_MaxObjects = 2;
	private int m_CurrentObject;
	/// <summary>
	/// One slot per grid row, 13 after Init, and a filled slot marks the row as taken. A row's
	/// index is (int)(z - m_Origin.z + 0.1): z -14.5 gives 6.1, thus 6. The 0.1 keeps a z just
	/// under a whole row from truncating one row low.
	/// </summary>
	private GameObject[] m_ClonedObjects;
    /// <summary>
    /// m_LadyCount counts timed lady frog spawns. m_WorldFrogCount also includes frogs added by the
    /// static spawn methods and is capped at m_MaxWorldFrogs.
    /// </summary>
    private static int m_LadyCount;
    private static int m_WorldFrogCount;
    private static int m_MaxFlies = 0;
    public int m_Rows = 13;
    public int m_Columns = 21;
    private static GameObject m_StaticFrog;
    private static int m_FlyCount;
    private static int m_MaxWorldFrogs = 10;
    public static int m_MaxFrogs;
    public Vector3 m_Origin;
    delegate void UpdateFunction();
    private UpdateFunction m_Update;

    AudioSource m_Audio;

    public void OnRoundEndEvent() { }
    public void OnGameEndEvent() { }

    private void BattleUpdate()
    {

        // A lady frog needs the timer elapsed and both caps open. It first removes the current
        // fly, and the branch also counts one fly.
        if ( m_Wait <= 0 && m_LadyCount < m_MaxFrogs && m_WorldFrogCount < m_MaxWorldFrogs)
        {
            DespawnFly();
            m_CurrentObject = 0;
            BattleSpawn();
            m_Wait = m_Frequency;
            m_LadyCount++;
            m_WorldFrogCount++;
            m_FlyCount++;
        }
        else if (m_FlyTimer <= 0 && m_FlyCount < m_MaxFlies && m_LadyCount >= m_MaxFrogs)
        {
            m_CurrentObject = 1;
            BattleSpawn();
            m_Wait = m_Frequency;
            m_FlyCount++;

        }
        else
        {
            // Timers only run down on frames when nothing spawns.
            m_FlyTimer -= Time.deltaTime * ZGameStateManager.m_InstanceRef.GetTimeScale();
            m_Wait -= Time.deltaTime*ZGameStateManager.m_InstanceRef.GetTimeScale();
        }
    }

    void BattleSpawn()
    {
        int row = 7;
        int column = 7;

        // After Init this gives row 0 to 12 and column 0 to 9; SpawnRoad may move the row to a
        // free one.
        row = Random.Range(0, m_Rows);
        column = Random.Range(0, m_Columns);

        Vector3 spawnPosition = SpawnRoad(ref row, column);
        GameObject cloned = (GameObject)Instantiate(m_Objects[m_CurrentObject], spawnPosition, m_Objects[m_CurrentObject].transform.rotation);
        cloned.SetActiveRecursively(true);
        // Each new spawn replaces the shared m_Pickup on ZFrogAIPlayer.
        ZFrogAIPlayer.m_Pickup = cloned;
        int index = (int) (spawnPosition.z - m_Origin.z + 0.1f);
        m_ClonedObjects[index] = cloned;

        if (m_CurrentObject == 1)
        {
            ZAudioManager.m_InstanceRef.PlaySoundEffectAtPoint(ZAudioManager.ZSoundEffect.SE_FlyRez, cloned.transform.position);
            // The previous fly is removed before the new one is stored in m_Fly, so only one fly
            // is tracked.
            DespawnFly();
            m_Fly = cloned;
        }
        else
            ZAudioManager.m_InstanceRef.PlaySoundEffectAtPoint(ZAudioManager.ZSoundEffect.SE_LadyFrogRez, cloned.transform.position);

        m_CurrentObject++;
        if (m_CurrentObject >= m_Objects.Length)
        {
            m_CurrentObject = 0;
        }
        m_Count++;
    }

    void DespawnFly()
    {
        if (m_Fly)
        {
            // m_FlyCount drops only when a tracked fly exists, and never below zero.
            if (m_FlyCount > 0)
                m_FlyCount--;
            Destroy(m_Fly);
        }
    }

    void LadyFrogUpdate()
    {
        if (m_Wait <= 0 && m_LadyCount < m_MaxFrogs && m_WorldFrogCount < m_MaxWorldFrogs)
        {
            m_CurrentObject = 0;
            LadyFrogSpawn();
            m_Wait = m_Frequency;
            m_LadyCount++;
            m_WorldFrogCount++;
        }
        else if (m_FlyCount < m_MaxFlies && m_FlyTimer <= 0)
        {
            m_CurrentObject = 1;
            LadyFrogSpawn();
            m_FlyTimer = 20.0f;
            m_FlyCount++;
        }
        else {
            m_FlyTimer -= Time.deltaTime*ZGameStateManager.m_InstanceRef.GetTimeScale();
            m_Wait -= Time.deltaTime * ZGameStateManager.m_InstanceRef.GetTimeScale();
        }
    }

    void LadyFrogSpawn()
    {
        int row = 7;
        int column = 7;
        
            // After Init this gives row 1 to 11 and column 1 to 8.
            row = Random.Range(1, m_Rows - 1);
            column =  Random.Range(1, m_Columns - 1);

        Vector3 spawnPosition;
        int index = 0;
        // Rows above 6 are river rows: the frog goes on a log, or on road row 1 to 5 when there
        // are no logs.
        if (row > 6)
        {
            if (m_SpawnLocations.Count == 0)
            {
                row = Random.Range(1, 6);
                spawnPosition = SpawnRoad(ref row, column);
            }
            else
            {
                spawnPosition = SpawnRiver(ref row, column, out index);
            }
        }
        else
        {
            spawnPosition = SpawnRoad(ref row, column);
        }

        GameObject cloned = (GameObject)Instantiate(m_Objects[m_CurrentObject], spawnPosition, m_Objects[m_CurrentObject].transform.rotation);
        cloned.SetActiveRecursively(true);

        // Uses the final position, so a river spawn is recorded under its log's row.
        int spawnZ = (int)(spawnPosition.z - m_Origin.z + 0.1f);
        m_ClonedObjects[spawnZ] = cloned;
        // Row is the value SpawnRiver returned, so a road fallback (row 1 to 5) is not parented.
        if (row > 6 && m_SpawnLocations.Count > 0)
        {
            // Parented to the log so it moves with it, at local offset (0, 0, 0.5).
            cloned.transform.parent = m_SpawnLocations[index];
            cloned.transform.localPosition = new Vector3(0.0f, 0.0f, 0.5f);
        }
        
        ZSyncPathBehaviour pathBehaviour = cloned.GetComponent<ZSyncPathBehaviour>();
        Destroy(pathBehaviour);

        m_CurrentObject++;
        if (m_CurrentObject >= m_Objects.Length)
        {
            m_CurrentObject = 0;
        }
        m_Count++;
    }

    void Start()
    {
        m_Audio = gameObject.AddComponent<AudioSource>();
        m_Audio.panLevel = 0.5f;

        // The component stays disabled until OnStartGameEvent. Init runs now so the update routine
        // and arrays already exist.
        this.enabled = false;
        ZGameStateManager.m_InstanceRef.Register(this);
        Init();
    }

    private void Init()
    {
        DespawnFly();

        m_CurrentObject = 0;
        m_Count = 0;
        ZLogSpawner.m_WorldFrogCount = 0;
        ZLogSpawner.m_LadyCount = 0;
        ZLogSpawner.m_FlyCount = 0;
        // Grid origin and size are fixed here, overriding inspector values: 10 columns and 13 rows
        // starting at (-10, 0.5, -20.5).
        m_Origin = new Vector3(-10, 0.5f, -20.5f);
        m_Columns = 10;
        m_Rows = 13;
        m_SpawnLocations = new List<Transform>();

        ZLogSpawner.m_MaxFlies = 0;
        m_Objects = new GameObject[1];

        for (int i = 0; i < transform.childCount; ++i)
        {
            GameObject child = transform.GetChild(i).gameObject;
            if (child.name == "LadyFrog")
            {
                child.SetActiveRecursively(false);
            }
            else if (child.name == "Snake")
            {
                child.SetActiveRecursively(false);
            }

                // Every child is deactivated, whatever its name.
                child.SetActiveRecursively(false);
        }

        m_Objects[0] = ZGameStateManager.m_InstanceRef.m_SpawnManager.GetSpawnObject((uint)ZSpawnManager.SpawnObjects.LADY_FROG);
        ZGameStateManager.GameMode gameMode = ZGameStateManager.m_InstanceRef.GetGameMode();
        
        ZLogSpawner.m_MaxFrogs = 1;
        // Only logs active at this moment become river spawn points.
        GameObject[] waterLogs = GameObject.FindGameObjectsWithTag("Log");

        for (int i = 0; i < waterLogs.Length; ++i)
        {
            if (waterLogs[i].active)
                m_SpawnLocations.Add(waterLogs[i].transform);
        }

        m_ClonedObjects = new GameObject[m_Rows];

        m_StaticFrog = m_Objects[0];
        // Battle allows one lady frog and one fly at a time. Lady frog mode allows five lady
        // frogs, one fly and a 4-second interval. Other modes use MainUpdate with lady frogs only.
        if (gameMode == ZGameStateManager.GameMode.BATTLE)
        {
            ZLogSpawner.m_MaxFrogs = 1;
            ZLogSpawner.m_MaxFlies = 1;
            m_Update = new UpdateFunction(BattleUpdate);
            for (int i = 0; i < transform.childCount; ++i)
            {
                GameObject child = transform.GetChild(i).gameObject;
                if (child.name == "LadyFrog")
                {
                    child.SetActiveRecursively(false);
                }
                else if (child.name == "FlyTrigger")
                {
                    child.SetActiveRecursively(false);
                }
            }

            m_Objects = new GameObject[2];
            m_Objects[0] = ZGameStateManager.m_InstanceRef.m_SpawnManager.GetSpawnObject((uint)ZSpawnManager.SpawnObjects.LADY_FROG);
            m_Objects[1] = ZGameStateManager.m_InstanceRef.m_SpawnManager.GetSpawnObject((uint)ZSpawnManager.SpawnObjects.FLY);
                    
        }
        else if (gameMode == ZGameStateManager.GameMode.LADY_FROG)
        {
            ZLogSpawner.m_MaxFrogs = 5;
            ZLogSpawner.m_MaxFlies = 1;
            m_Update = new UpdateFunction(LadyFrogUpdate);
            m_Frequency = 4.0f;

            m_Objects = new GameObject[2];
            m_Objects[0] = ZGameStateManager.m_InstanceRef.m_SpawnManager.GetSpawnObject((uint)ZSpawnManager.SpawnObjects.LADY_FROG);
            m_Objects[1] = ZGameStateManager.m_InstanceRef.m_SpawnManager.GetSpawnObject((uint)ZSpawnManager.SpawnObjects.FLY);
        }
        else
        {
            m_Update = new UpdateFunction(MainUpdate);
        }

        // Templates are deactivated; each clone is activated when spawned.
        for (int i = 0; i < m_Objects.Length; ++i)
            m_Objects[i].SetActiveRecursively(false);
    }

	// Update is called once per frame
	void Update () {
        // m_Update is set by Init, which Start runs before this component is first enabled.
        m_Update();
    }

    public void OnRestartGameEvent()
    {
        enabled = false;
    }

    public void OnStartGameEvent()
    {
        this.enabled = true;
        Init();
        if (ZGameStateManager.m_InstanceRef.GetGameMode() == ZGameStateManager.GameMode.BATTLE)
        {
            // In battle, objects and the fly left from a previous game are also cleared after
            // Init.
            ResetAndDespawnLadyFrogs();
            DespawnFly();
            m_FlyCount = 0;
            
        }

    }

    public void OnStartScreenEnter()
    {
        this.enabled = false;
        m_Wait = m_Frequency;
        m_SpawnLocations.Clear();
        ResetAndDespawnLadyFrogs();
        DespawnFly();
        m_FlyCount = 0;
    }

    public void OnStartRoundEvent()
    {
        this.enabled = false;
        m_Wait = m_Frequency;
        m_SpawnLocations.Clear();
        ResetAndDespawnLadyFrogs();
        DespawnFly();
        m_FlyCount = 0;
    }

    void MainUpdate()
    {
        // Places at most m_MaxObjects (2) objects until ResetAndDespawnLadyFrogs clears m_Count.
        if (m_Wait <= 0 && m_Count < m_MaxObjects)
        {
            SpawnObject();
            m_Wait = m_Frequency;
        }
        else
        {
            m_Wait -= Time.deltaTime * ZGameStateManager.m_InstanceRef.GetTimeScale();
        }
    }

    void SpawnObject()
    {
        int row = 7;
        int column = 7;
        Vector3 spawnPosition;

        int index = 0;
        // Without logs the object goes on road rows 1 to 5 at column 7; otherwise it is put on a
        // log.
        if (m_SpawnLocations.Count == 0)
        {
            row = Random.Range(1, 6);
            spawnPosition = SpawnRoad(ref row, column);
        }
        else
        {
            spawnPosition = SpawnRiver(ref row, column, out index);



        }

        // A negative row means no free row, and nothing is spawned.
        if (row < 0)
        {
            return;
        }

        GameObject cloned = (GameObject)Instantiate(m_Objects[m_CurrentObject]);
        cloned.SetActiveRecursively(true);
        // Indexing by row matches the z-derived index, since road z is m_Origin.z + row and river
        // rows come from the log's z.
        m_ClonedObjects[row] = cloned;
        cloned.transform.position = spawnPosition;

        if (row > 6 && m_SpawnLocations.Count > 0)
        {
            cloned.transform.parent = m_SpawnLocations[index];
            cloned.transform.localPosition = new Vector3(0.0f, 0.0f, 0.5f);
        }

        m_CurrentObject++;
        if (m_CurrentObject >= m_Objects.Length)
        {
            m_CurrentObject = 0;
        }
        m_Count++;
    }

    public static void SpawnLadyFrogWater(int count, Vector3 position)
    {
        // Count is trimmed so the world total stops at the cap. Example: 8 frogs and count 4 give
        // 12, so count becomes 4 - 2 = 2 and the total 10.
        ZLogSpawner.m_WorldFrogCount += count;
        if (ZLogSpawner.m_WorldFrogCount > ZLogSpawner.m_MaxWorldFrogs)
        {
            count -= ZLogSpawner.m_WorldFrogCount - ZLogSpawner.m_MaxWorldFrogs;
           
            ZLogSpawner.m_WorldFrogCount = ZLogSpawner.m_MaxWorldFrogs;
        }

        GameObject[] waterLogs = GameObject.FindGameObjectsWithTag("Log");

        for (int i = 0; i < count; ++i)
        {
            int rand = Random.Range(0, waterLogs.Length);

            // Scans forward from a random log, wrapping, for one without
            // ZMovingDeathVolumeBehaviour. If every log has one, the scan returns to the starting
            // log and that log is used.
            for (int j = 0; j < waterLogs.Length; ++j)
            {
                ZMovingDeathVolumeBehaviour logDeath = waterLogs[rand].GetComponent<ZMovingDeathVolumeBehaviour>();
                if (!logDeath)
                    break;
                ++rand;
                if (rand >= waterLogs.Length)
                    rand = 0;
            }

            GameObject cloned = (GameObject)Instantiate(m_StaticFrog,
                new Vector3(waterLogs[rand].transform.position.x, 0.5f, waterLogs[rand].transform.position.z),
                Quaternion.identity);
            cloned.SetActiveRecursively(true);
            cloned.transform.parent = waterLogs[rand].transform;
            cloned.transform.localPosition = new Vector3(0.0f, 0.0f, 0.5f);
            ZSyncPathBehaviour pathBehaviour = cloned.GetComponent<ZSyncPathBehaviour>();
            Destroy(pathBehaviour);
        }
    }

    public static void SpawnLadyFrog(int count, Vector3 position)
    {
        ZLogSpawner.m_WorldFrogCount += count;
        if (ZLogSpawner.m_WorldFrogCount > ZLogSpawner.m_MaxWorldFrogs)
        {
            count -= ZLogSpawner.m_WorldFrogCount - ZLogSpawner.m_MaxWorldFrogs;

            ZLogSpawner.m_WorldFrogCount = ZLogSpawner.m_MaxWorldFrogs;
        }

        for (int i = 0; i < count; ++i)
        {
            // Each frog is scattered up to 1.5 units in x and z around position.
            GameObject cloned = (GameObject)Instantiate(m_StaticFrog,
                position + new Vector3(1.0f, 0.0f, 0.0f) * Random.Range(-1.5f, 1.5f) + new Vector3(0.0f, 0.0f, 1.0f) * Random.Range(-1.5f, 1.5f),
                Quaternion.identity);
            cloned.SetActiveRecursively(true);

            ZSyncPathBehaviour pathBehaviour = cloned.GetComponent<ZSyncPathBehaviour>();
            Destroy(pathBehaviour);
        }
    }

    private Vector3 SpawnRiver(ref int row, int column, out int rand)
    {
        // Starts at a random log and steps to the next, wrapping, until one whose row slot is
        // free, checking each log at most once.
        rand = Random.Range(0, m_SpawnLocations.Count);
        int count = 0;
        int rowToCheck = (int)(m_SpawnLocations[rand].position.z - m_Origin.z + 0.1f);
        while (m_ClonedObjects[rowToCheck] != null && count < m_SpawnLocations.Count)
        {
            rand = rand + 1;
            if (rand >= m_SpawnLocations.Count)
            {
                rand = 0;
            }
            rowToCheck = (int)(m_SpawnLocations[rand].position.z - m_Origin.z + 0.1f);
            ++count;
        }
        row = rowToCheck;

        Vector3 spawnPosition = new Vector3(m_SpawnLocations[rand].position.x, m_Objects[m_CurrentObject].transform.position.y,
                m_SpawnLocations[rand].position.z);

        // When every log's row is full the object falls back to a random road row 1 to 5.
        if (count >= m_SpawnLocations.Count)
        {
            row = Random.Range(1, 6);
            return SpawnRoad(ref row, column);
        }

        return spawnPosition;
    }
    
    private Vector3 SpawnRoad(ref int row, int column)
    {
        int count = 0;
        // Walks up from row to the first empty slot, wrapping from 6 back to 0, for at most six
        // steps; the caller sees the new row through ref.
        for (int i = 0; m_ClonedObjects[row] != null && count < 6; ++i)
        {
            row = row + 1;
            if (row > 6)
            {
                row = 0;
            }
            ++count;
        }
        if (count > 7)
        {
            row = -1;
        }
        // Example: row 3 and column 4 give (-6, 0.5, -17.5).
        return new Vector3(m_Origin.x + column, 0.5f, m_Origin.z + row);
    }

    public void ResetAndDespawnLadyFrogs()
    {
        for (int i = 0; i < m_ClonedObjects.Length; ++i)
        {
            // Only the row slots are destroyed; the tracked fly is handled by DespawnFly.
            Destroy(m_ClonedObjects[i]);
        }

        ZLogSpawner.m_WorldFrogCount = 0;
        ZLogSpawner.m_LadyCount = 0;
        m_Count = 0;
    }

    public static void DecrementFlyCount()
    {
        if (ZLogSpawner.m_FlyCount > 0)
        {
            ZLogSpawner.m_FlyCount--;

            // The next fly may come 2 seconds later in battle or 20 seconds later in lady frog
            // mode.
            if (ZGameStateManager.m_InstanceRef.GetGameMode() == ZGameStateManager.GameMode.BATTLE)
                ZLogSpawner.m_FlyTimer = 2.0f;
            else if (ZGameStateManager.m_InstanceRef.GetGameMode() == ZGameStateManager.GameMode.LADY_FROG)
                ZLogSpawner.m_FlyTimer = 20.0f;
        }
    }

    public static void DecrementLadyFrogs(int count)
    {
        // Delays the next timed lady frog by a fixed 7 seconds, independent of m_Frequency.
        ZLogSpawner.m_Wait = 7.0f;
        if (ZLogSpawner.m_LadyCount > 0)
        {
            ZLogSpawner.m_WorldFrogCount -= count;
            // Example: cap 5, 7 frogs in the world and count 3 leave 4, so m_LadyCount becomes 4.
            // While the total stays above the cap, m_LadyCount is unchanged.
            if (ZLogSpawner.m_WorldFrogCount <= ZLogSpawner.m_MaxFrogs)
            {
                ZLogSpawner.m_LadyCount = ZLogSpawner.m_WorldFrogCount;
            }
        }
    }

    public static void DecrementLadyFrogCount()
    {
        ZLogSpawner.m_Wait = 7.0f;
        if (ZLogSpawner.m_LadyCount > 0)
        {
            // m_LadyCount drops only when the world total is within m_MaxFrogs. The world total
            // drops on every call while m_LadyCount is positive.
            if (ZLogSpawner.m_WorldFrogCount <= ZLogSpawner.m_MaxFrogs)
            {
                ZLogSpawner.m_LadyCount--;
            }
            ZLogSpawner.m_WorldFrogCount--;
        }
    }
}

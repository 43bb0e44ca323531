/*
 * Spawns one frog per player at level start from a template, placing each at a sorted spawn point.
 * It then wires each frog's controller, score path, player state, mode-specific auras and
 * per-player mesh or colour. Start gathers spawn points from the first child of its parent and
 * score waypoints from a loaded prefab, sorts the points, then calls SpawnFrogs once. SpawnFrogs
 * ends by queueing the game reset and game start after a one-second delay. The class registers as
 * a game state listener but does nothing on any event.
 */
using UnityEngine;

public class ZFrogSpawner : MonoBehaviour, ZIGameStateListener {
    public GameObject m_BaseFrog;
	public Transform[] m_ScoreWaypoints;
    public Color[] m_FrogColors = new Color[4];
    /// <summary>
    /// Slot 0 is handed to every frog as its goal spawn; slots 1 to 4 are player starts when more
    /// than one frog spawns.
    /// </summary>
    Transform[] m_SpawnLocations = new Transform[5];

    void Start()
    {
        Transform parent = transform.parent.GetChild(0);
        for (int i = 0; i < parent.childCount; ++i)
        {
            m_SpawnLocations[i] = parent.GetChild(i);
        }

        GameObject waypoints = (GameObject)Instantiate(Resources.Load("ScoreWaypoints"));
        m_ScoreWaypoints = new Transform[4];
        for (int i = 0; i < waypoints.transform.childCount; ++i)
        {
            m_ScoreWaypoints[i] = waypoints.transform.GetChild(i);
        }

        // Sorts slots 1 to 4 left to right by x by swapping the transforms' positions, not the
        // array entries, and slot 0 is never moved. The outer bound is the waypoint count of 4, so
        // the last pass compares slots 3 and 4 and leaves the largest x in slot 4.
        for (int i = 1; i < m_ScoreWaypoints.Length; ++i)
        {
            for (int j = i; j < m_SpawnLocations.Length; ++j)
            {
                if (m_SpawnLocations[i].position.x > m_SpawnLocations[j].position.x)
                {
                    Vector3 temp = m_SpawnLocations[i].position;
                    m_SpawnLocations[i].position = m_SpawnLocations[j].position;
                    m_SpawnLocations[j].position = temp;
                }
            }
        }

        // Deactivates the template frog; SpawnFrogs clones it for each player.
        m_BaseFrog.SetActiveRecursively(false);
        ZGameStateManager.m_InstanceRef.Register(this);
        SpawnFrogs();
    }

    public void OnRestartGameEvent() { }
    public void OnStartRoundEvent() { }
    public void OnStartGameEvent() { }
    public void OnStartScreenEnter() { }
    public void OnRoundEndEvent() { }
    public void OnGameEndEvent() { }

    private void SpawnFrogs()
    {
        ZGameStateManager.m_InstanceRef.SetPlayerColors(m_FrogColors);
        uint numPlayers = ZGameStateManager.m_InstanceRef.GetNumPlayers();
        
        // Two-frog mode always spawns exactly two frogs and turns on the multiplayer option,
        // whatever player count is set.
        if (ZGameStateManager.m_InstanceRef.GetGameMode() == ZGameStateManager.GameMode.TWO_FROG)
        {
            numPlayers = 2;
            ZGameStateManager.m_InstanceRef.EnableOption(ZGameStateManager.GameplayOptions.MULTIPLAYER);
        }
                
        // The scene's death volume is kept only as a template: it is disabled here and copied onto
        // each frog in battle mode.
        ZPlayerDeathVolume deathVolume = GetComponentInChildren<ZPlayerDeathVolume>();
        if (deathVolume)
        {
            deathVolume.gameObject.SetActiveRecursively(false);
        }

        for (int i = 0; i < numPlayers; ++i)
        {
            // Example: with one player in a normal mode the frog starts at slot 0, the same point
            // as its goal spawn. With two or more players, or in two-frog mode, frog i uses slot i
            // + 1, so four players fill slots 1 to 4.
            Transform spawnLocation = m_SpawnLocations[i].transform;
            if (ZGameStateManager.m_InstanceRef.GetGameMode() == ZGameStateManager.GameMode.TWO_FROG)
            {
                spawnLocation = m_SpawnLocations[i + 1].transform;
            }
            else if (numPlayers > 1)
            {
                spawnLocation = m_SpawnLocations[i + 1].transform;
            }

            GameObject frog = (GameObject)Instantiate(m_BaseFrog, spawnLocation.position, Quaternion.identity);

            uint numAI = ZGameStateManager.m_InstanceRef.GetNumAi();            
            ZInputControllerBehaviour inputBehaviour = (ZInputControllerBehaviour)frog.GetComponent("ZInputControllerBehaviour");

            if (inputBehaviour)
            {
                // In two-frog mode both frogs read controller 0, so one controller drives both.
                if (ZGameStateManager.m_InstanceRef.GetGameMode() == ZGameStateManager.GameMode.TWO_FROG)
                {
                    inputBehaviour.m_PlayerController = 0;
                }
                else
                {
                    inputBehaviour.m_PlayerController = i;
                }
            }           
            
            if (ZGameStateManager.m_InstanceRef.GetGameMode() == ZGameStateManager.GameMode.BATTLE
                && deathVolume)
            {
                GameObject clonedVolume = (GameObject)Instantiate(deathVolume.gameObject, new Vector3(0.0f, 0.0f, 0.0f), Quaternion.identity);
                clonedVolume.transform.parent = frog.transform;
                clonedVolume.transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
                clonedVolume.SetActiveRecursively(true);
            }

            ZSyncPathBehaviour pathBehaviour = frog.GetComponent<ZSyncPathBehaviour>();
            // A frog without a path gets one whose first waypoint is its own transform. Its second
            // waypoint is the player's score waypoint, set below only for the first four players.
            if (!pathBehaviour)
            {
                pathBehaviour = frog.AddComponent<ZSyncPathBehaviour>();
                pathBehaviour.m_Waypoints = new Transform[2];
                pathBehaviour.m_Waypoints[0] = frog.transform;
                pathBehaviour.m_Speed = 10.0f;
                pathBehaviour.m_Bias = 0.25f;
                pathBehaviour.m_Reverse = false;
                pathBehaviour.m_PathType = ZSyncPathBehaviour.ZPathType.EMPTY;
            }

            if (pathBehaviour && m_ScoreWaypoints != null && i < m_ScoreWaypoints.Length)
                pathBehaviour.m_Waypoints[1] = m_ScoreWaypoints[i];

            ZPlayerStateBehaviour playerState = frog.GetComponent<ZPlayerStateBehaviour>();
            // Clamping to numPlayers - 1 keeps at least one human player.
            if (numAI >= numPlayers)
            {
                numAI = numPlayers - 1;
            }

            if (playerState)
            {
                playerState.m_PlayerSpawn = spawnLocation;
                playerState.m_PlayerId = i;
                playerState.m_TwoFrogId = i;
                playerState.m_GoalSpawn = m_SpawnLocations[0];
            }

            // The last numAI players become AI. Example: 4 players and 2 AI make 2 >= 4 - i true
            // only for i = 2 and 3, so players 0 and 1 stay human.
            if (numAI >= numPlayers - i)
            {
                ZMobileInputManager.m_InstanceRef.InitializeAiController((uint)i, playerState);
            }
            else
            {
                ZMobileInputManager.m_InstanceRef.InitializePlayerController((uint)i);
            }

            ZGameStateManager.GameMode gameMode = ZGameStateManager.m_InstanceRef.GetGameMode();

            //Spawn Powerup
            GameObject clonedFrog = null;

            // Each frog gets its own hidden death animation object at the world origin.
            GameObject deathAnim = (GameObject)Instantiate(Resources.Load("DeathAnim"));
            deathAnim.transform.position = Vector3.zero;
            deathAnim.SetActiveRecursively(false);

            // Battle frogs get a fly powerup with its particles hidden and paint frogs get
            // nothing. Every other mode gets the lady frog particles plus a fly glow with hidden
            // particles.
            switch (gameMode)
            {
                case ZGameStateManager.GameMode.BATTLE:
                    GameObject flyAura = (GameObject)Instantiate(Resources.Load("FlyPowerup"));
                    flyAura.transform.parent = frog.transform;
                    flyAura.transform.localPosition = Vector3.zero;
                    ParticleRenderer particleRenderer = flyAura.GetComponentInChildren<ParticleRenderer>();
                    particleRenderer.enabled = false;
                    break;
                case ZGameStateManager.GameMode.PAINT:
                    break;
                default:
                    GameObject ladyFrogAura = (GameObject)Instantiate(Resources.Load("Particles/LadyFrogParticles"));
                    ladyFrogAura.transform.parent = frog.transform;
                    ladyFrogAura.transform.localPosition = Vector3.zero;

                    GameObject flyGlow = (GameObject)Instantiate(Resources.Load("FlyPowerup"));
                    flyGlow.transform.parent = frog.transform;
                    flyGlow.transform.localPosition = Vector3.zero;
                    ParticleRenderer ladyParticleRender = flyGlow.GetComponentInChildren<ParticleRenderer>();
                    ladyParticleRender.enabled = false;
                    break;
            }
            
            uint levelType = ZGameStateManager.m_InstanceRef.GetLevelType();
            // Outside tron and paint levels the frog's view mesh is replaced by the player's own
            // mesh. The new mesh takes the old animation's parent, the old one is destroyed, and
            // the controller's animation and view model references are pointed at the new object.
            if (levelType != (uint)ZGameStateManager.LevelType.TRON && levelType != (uint)ZGameStateManager.LevelType.PAINT)
            {
                ZInputControllerBehaviour inputController = frog.GetComponent<ZInputControllerBehaviour>();
                if (inputController)
                {
                    
                    clonedFrog = (GameObject)Instantiate(ZGameStateManager.m_InstanceRef.GetFrogMesh((uint)i));
                    clonedFrog.transform.parent = inputController.m_MeshSwapAnim.transform.parent;
                    Destroy(inputController.m_MeshSwapAnim.gameObject);
                    inputController.m_MeshSwapAnim = clonedFrog.GetComponent<ZMeshSwapAnimationBehaviour>();
                    inputController.m_ViewModel = clonedFrog;
                    clonedFrog.transform.localPosition = Vector3.zero;
                    Renderer[] renderers = frog.GetComponentsInChildren<Renderer>();
                    foreach (Renderer renderer in renderers)
                    {
                        if (renderer.gameObject.name == "Deco_Card")
                        {
                            renderer.enabled = false;
                        }
                    }
                }
            }
            else
            {
                // Tron and paint levels keep the default mesh and tint it with this player's
                // colour from m_FrogColors instead.
                Renderer[] renderers = frog.GetComponentsInChildren<Renderer>();
                foreach (Renderer renderer in renderers)
                {
                    if (renderer.gameObject.name == "Deco_Card")
                    {
                        renderer.enabled = false;
                    }
                    else if (renderer.gameObject.name == "FrogPulse")
                    {
                        ParticleAnimator teleportParticleAnimator = renderer.gameObject.GetComponent<ParticleAnimator>();
                        Color[] newColor = new Color[teleportParticleAnimator.colorAnimation.Length];
                        // Each key of the pulse particle's colour animation is multiplied by the
                        // player colour, and the rebuilt array is assigned back.
                        for (int colorIndex = 0; colorIndex < teleportParticleAnimator.colorAnimation.Length; ++colorIndex)
                            newColor[colorIndex] = teleportParticleAnimator.colorAnimation[colorIndex] * m_FrogColors[i];

                        teleportParticleAnimator.colorAnimation = newColor;
                    }
                    else if (renderer.material.HasProperty("_Color"))
                    {
                        Color particleColor = new Color(m_FrogColors[i].r, m_FrogColors[i].g, m_FrogColors[i].b, 0.6f);
                        renderer.material.SetColor("_Color", particleColor);
                        if (renderer.materials.Length > 1)
                        {
                            for (int materialIndex = 1; materialIndex < renderer.materials.Length; materialIndex++)
                            {
                                // Multiplying by (0, 0, 0, 0.6) zeroes the RGB, so extra materials
                                // become black with alpha 0.6 × 0.6 = 0.36.
                                renderer.materials[materialIndex].SetColor("_Color", particleColor * new Color(0.0f, 0.0f, 0.0f, 0.6f));
                            }
                        }
                    }
                }
            }

        }

        // Both events are queued with the same one-second delay, reset first, after every frog has
        // been created and configured.
        ZDelayedEvent.CreateDelayedEvent(gameObject, ZGameStateManager.m_InstanceRef.ResetGame, 1.0f, false);
        ZDelayedEvent.CreateDelayedEvent(gameObject, ZGameStateManager.m_InstanceRef.StartGame, 1.0f, false);
    }
}

/*
 * Prepares the game state singleton when a scene loads. It resets the time scale and fade, then
 * picks the menu or game state. Next it initializes social media, player data, music, UI messages
 * and frog styles. It sets up path and spawner managers only for the modes and level types that
 * need them, and finally instantiates a debug object.
 */
using UnityEngine;

[AddComponentMenu("Zombie/State/GameStateManagerBehaviour")]
public class ZGameStateManagerBehaviour : MonoBehaviour
{
	// Use this for initialization
	void Awake()
	{
		Resources.UnloadUnusedAssets();
		ZGameStateManager.m_InstanceRef.SetTimeScale(1.0f);
		ZGameStateManager.m_InstanceRef.Fade(1.0f, 1.0f, 0.5f, 1.0f);
		ZGameStateManager.m_InstanceRef.SetGameState(ZGameStateManager.GameState.MENU);
	
		// A scene without a menu overrides the MENU state just set, so the final state is GAME.
		if (m_HasMenu == false)
			ZGameStateManager.m_InstanceRef.SetGameState(ZGameStateManager.GameState.GAME);
		
		ZSocialMediaManager.m_InstanceRef.Init();
		
		ZGameStateManager.m_InstanceRef.loadPlayerData();
		ZGameStateManager.m_InstanceRef.CreateMusicManager();
		
		ZGameStateManager.m_InstanceRef.LoadUIMessage();
		ZGameStateManager.m_InstanceRef.LoadFrogStyles();
		
		if (ZGameStateManager.m_InstanceRef.GetGameMode() != ZGameStateManager.GameMode.BATTLE &&
			ZGameStateManager.m_InstanceRef.GetGameMode() != ZGameStateManager.GameMode.PAINT &&
			ZGameStateManager.m_InstanceRef.GetLevelType() != (uint)ZGameStateManager.LevelType.MENU &&
			ZGameStateManager.m_InstanceRef.GetLevelType() != (uint)ZGameStateManager.LevelType.BATTLE &&
			ZGameStateManager.m_InstanceRef.GetLevelType() != (uint)ZGameStateManager.LevelType.CREDIT &&
			ZGameStateManager.m_InstanceRef.GetGameMode() != ZGameStateManager.GameMode.PAINT)
			ZGameStateManager.m_InstanceRef.PathManagerSetup();
		
		// Battle levels get spawners here but no path manager from the check above.
		if (ZGameStateManager.m_InstanceRef.GetGameMode() != ZGameStateManager.GameMode.PAINT &&
			ZGameStateManager.m_InstanceRef.GetLevelType() != (uint)ZGameStateManager.LevelType.MENU &&
			ZGameStateManager.m_InstanceRef.GetLevelType() != (uint)ZGameStateManager.LevelType.CREDIT)
			
			ZGameStateManager.m_InstanceRef.SpawnerSetup();
		
		Instantiate(Resources.Load("DebugObject"));
	}
	
	public bool m_HasMenu = true;
}

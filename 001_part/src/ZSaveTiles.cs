/*
 * Debug tool for authoring tile patterns: it puts the game in DEBUG mode, switches on materials
 * for every tile and sets up the frog brush as a player. Inspector checkboxes act as one-shot
 * commands that clear themselves after running in Update. m_FreezeTime toggles game time between 0
 * and 1, m_Write snapshots each tile's current material index into a ZPaintPattern, and
 * m_ChangeFrogId applies m_FrogId to the brush.
 */
using UnityEngine;

public class ZSaveTiles : MonoBehaviour
{
	private const int m_Columns = 22;
	private const int m_Rows = 5;
	
	public bool m_Write = false;
	
	public int			m_FrogId = 0;
	public bool			m_ChangeFrogId = false;
	
	public GameObject	m_FrogBrush;
	public bool			m_FreezeTime = false;
	
	public GameObject m_TilesUpper;
	public GameObject m_TilesLower;
	
	private ZPaintPattern m_Pattern = null;
	
	// Use this for initialization
	void Start()
	{
		ZGameStateManager.m_InstanceRef.SetGameMode(ZGameStateManager.GameMode.DEBUG);
		
		ZCoopTileBehaviour[] tilesLower = m_TilesLower.GetComponentsInChildren<ZCoopTileBehaviour>();
		ZCoopTileBehaviour[] tilesUpper = m_TilesUpper.GetComponentsInChildren<ZCoopTileBehaviour>();
		// Loops over the lower tiles and indexes the upper array with the same i, so the upper
		// group needs at least as many tiles as the lower.
		for (int i = 0; i < tilesLower.Length; ++i)
		{
			tilesLower[i].OnEnableTileMaterialsEvent();
			tilesUpper[i].OnEnableTileMaterialsEvent();
		}
		
		ZPlayerStateBehaviour playerState = m_FrogBrush.GetComponent<ZPlayerStateBehaviour>();
		// The brush's component id is set to 0 here, while m_FrogId is passed separately to
		// InitializePlayer.
		playerState.m_PlayerId = 0;
		playerState.m_DireFrog = true;
		ZGameStateManager.m_InstanceRef.InitializePlayer((uint)m_FrogId, m_FrogBrush);
	}
	
	void Update()
	{
		if (m_FreezeTime)
		{
			float timeScale = ZGameStateManager.m_InstanceRef.GetTimeScale();
			if (timeScale != 0.0f)
			{
				ZGameStateManager.m_InstanceRef.SetTimeScale(0.0f);
			}
			else
			{
				ZGameStateManager.m_InstanceRef.SetTimeScale(1.0f);
			}
			m_FreezeTime = false;
		}
		
		if (m_Write)
		{
			ZCoopTileBehaviour[] tilesLower = m_TilesLower.GetComponentsInChildren<ZCoopTileBehaviour>();
			ZCoopTileBehaviour[] tilesUpper = m_TilesUpper.GetComponentsInChildren<ZCoopTileBehaviour>();
			
			// The pattern object is created on the first write and reused afterwards, so its
			// arrays keep the tile counts seen on that first write.
			if (m_Pattern == null)
			{
				GameObject patternObj = new GameObject("_PaintPattern");
				m_Pattern = patternObj.AddComponent<ZPaintPattern>();
				m_Pattern.m_TilesLower = new int[tilesLower.Length];
				m_Pattern.m_TilesUpper = new int[tilesUpper.Length];
			}
			
			for (int i = 0; i < tilesLower.Length; ++i)
			{
				m_Pattern.m_TilesLower[i] = (int)tilesLower[i].GetCurrentMaterial();
				m_Pattern.m_TilesUpper[i] = (int)tilesUpper[i].GetCurrentMaterial();
			}
			m_Write = false;
		}
		
		if (m_ChangeFrogId)
		{
			ZPlayerStateBehaviour playerState = m_FrogBrush.GetComponent<ZPlayerStateBehaviour>();
			playerState.m_PlayerId = m_FrogId;
			m_ChangeFrogId = false;
		}
	}
}

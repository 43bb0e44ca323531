/*
 * Paints the board's lower and upper tile sections to the current round's pattern and advances the
 * round once every paintable tile is changed. Start registers with the game state manager and
 * picks the pattern by round number. OnReset and OnNextRound reselect it and call SetTiles, which
 * recolors tiles and counts targets. IncrementTiles tallies changes and triggers the next round at
 * that count.
 */
using UnityEngine;

//! \addtogroup Paint
/*! @{ */

//! Paint the board to a given pattern.
/*! \li \b Requirements: Player, Ground, Hud, Enemy spawner
 * \li \b Required \b by: Nothing
 */
public class ZPaintModeSetup: MonoBehaviour {

	const int m_Columns = 22;
	const int m_Rows = 5;
	
	public GameObject m_TilesLower;	
	public GameObject m_TilesUpper;
	
	public ZPaintPattern[] m_Patterns;
		
	private uint m_PatternIndex;
	
	private int m_TileCount;
	private int m_TilesChanged;

	void Start () {
		ZGameStateManager.m_InstanceRef.RegisterPaintPattern( this ); 
		m_PatternIndex = ZGameStateManager.m_InstanceRef.GetRoundNumber();
	}
	
	private void SetTiles() {
		m_TileCount = 0;
		m_TilesChanged = 0;
		
		ZCoopTileBehaviour[] lowerChildren = m_TilesLower.GetComponentsInChildren<ZCoopTileBehaviour>();
		ZCoopTileBehaviour[] upperChildren = m_TilesUpper.GetComponentsInChildren<ZCoopTileBehaviour>();
		
		if( lowerChildren.Length != upperChildren.Length ) {
			Debug.Log( "Error: The number of tiles in the upper and lower sections of the map do not match");
		}
		
		// Entries pair with tiles by child order and use the lower pattern's length for all four
		// arrays, so each must be at least that long. Values 1 to 4 are counted targets; 0 or
		// above 4 paints material 0.
		for(int a = 0; a < m_Patterns[m_PatternIndex].m_TilesLower.Length; a++) {
			if( m_Patterns[m_PatternIndex].m_TilesLower[a] != 0 && m_Patterns[m_PatternIndex].m_TilesLower[a] <= 4 ) {
				m_TileCount++;
			}

			if( m_Patterns[m_PatternIndex].m_TilesUpper[a] != 0 && m_Patterns[m_PatternIndex].m_TilesUpper[a] <= 4 ) {
				m_TileCount++;
			}
			
			uint lowerPaint = (uint)m_Patterns[m_PatternIndex].m_TilesLower[a];
			uint upperPaint = (uint)m_Patterns[m_PatternIndex].m_TilesUpper[a];
			
			if( lowerPaint > 4 ) {
				lowerPaint = 0;
			}
			
			if( upperPaint > 4 ) {
				upperPaint = 0;
			}
			
			lowerChildren[a].ChangeMaterial( lowerPaint );
			upperChildren[a].ChangeMaterial( upperPaint );
		}
	}

	public void OnReset() {
		m_PatternIndex = ZGameStateManager.m_InstanceRef.GetRoundNumber();
		SetTiles();
	}
	
	public void OnNextRound() {
		m_PatternIndex = ZGameStateManager.m_InstanceRef.GetRoundNumber();
		SetTiles();
	}
	
	public uint GetMaxPatterns() {
		return (uint)m_Patterns.Length;
	}
	
	public void IncrementTiles() {
		m_TilesChanged++;
		
		if( m_TilesChanged >= m_TileCount ) {
			ZGameStateManager.m_InstanceRef.EnterNextRound();
		}
	}
}

/*! @} */

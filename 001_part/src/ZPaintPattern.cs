/*
 * Per-tile paint ids for the board's lower and upper sections.
 */
using UnityEngine;

public class ZPaintPattern : MonoBehaviour {
	
	public int[] m_TilesLower;
	public int[] m_TilesUpper;
	
	void Start () {
	}
}

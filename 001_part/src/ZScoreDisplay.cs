/*
 * Spawns one score panel per player from a prefab at the matching score location and tells each
 * panel which 1-based player it tracks. Each panel's renderers are tinted with that player's entry
 * in the colors array. The stats screen, if assigned, is set up first.
 */
using UnityEngine;

public class ZScoreDisplay : MonoBehaviour
{
    public GameObject m_ScoreBase = null;
    public GameObject[] m_ScoreLocations = new GameObject[4];
    public float m_ScoreWidth = 0;
	public Camera m_Camera = null;
    public ZStatsScreen m_Stats = null;
	
	public Color[] colors = new Color[4];

	// Use this for initialization
	void Start () 
	{
        if(m_Stats)
        {
            m_Stats.Start();
        }

        float[] fPositions = new float[4];
        float fScreenWidthPixels = Screen.width;
		
		m_ScoreWidth = 165.0f;
		
		// These are horizontal fractions of screen width for four slots; on a 1000-pixel screen
		// they are 0.04, 0.225, 0.61 and 0.795.
		fPositions[0] = (40.0f ) / fScreenWidthPixels;
        fPositions[1] = (60.0f + m_ScoreWidth) / fScreenWidthPixels;
        fPositions[2] = (fScreenWidthPixels - (m_ScoreWidth*2.0f + 60.0f)) / fScreenWidthPixels;
        fPositions[3] = (fScreenWidthPixels - (m_ScoreWidth + 40.0f)) / fScreenWidthPixels;
		
		uint numPlayers = ZGameStateManager.m_InstanceRef.GetNumPlayers();                
		for (int i=0; i < numPlayers; i++)
        {			
			Vector3 newPosition = m_ScoreLocations[i].transform.position;
			// Height is fixed at 4 while x and z come from the location marker, and the panel
			// joins the marker's parent rather than the marker itself.
			GameObject newObj = (GameObject)GameObject.Instantiate(m_ScoreBase, new Vector3(newPosition.x, 4.0f, newPosition.z), Quaternion.identity);
			
			ZScoringDisplayBehaviour scoreDisplay = newObj.GetComponent<ZScoringDisplayBehaviour>();
			scoreDisplay.enabled = true;
			scoreDisplay.transform.parent = m_ScoreLocations[i].transform.parent;

            ZScoringDisplayBehaviour scoreText = newObj.GetComponentInChildren<ZScoringDisplayBehaviour>();
            scoreText.m_PlayerIndex = i+1;
            
            Renderer[] arrRenderer = newObj.GetComponentsInChildren<Renderer>();            
            foreach (Renderer curRenderer in arrRenderer)
            {
                //Change Color of "Alive" frogs below scores
                if (curRenderer.material.HasProperty("_Color"))
                {
                    Color matColor = curRenderer.material.GetColor("_Color");
                    
                    // Only RGB is replaced, so each material keeps its own transparency.
                    Color playerColor = new Color(colors[i].r, colors[i].g, colors[i].b, matColor.a);
                    curRenderer.material.SetColor("_Color", playerColor);

                    if (curRenderer.materials.Length > 1)
                    {
                        // A second material gets the player color scaled to 10 percent, giving a
                        // darker shade.
                        curRenderer.materials[1].SetColor("_Color", playerColor * new Color(0.1f,0.1f,0.1f));
                    }
                }
            }
        }
	}
}

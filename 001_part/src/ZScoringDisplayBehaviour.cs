/*
 * Drives one player's HUD panel: score or kill-count text, a "P<n>-" label, life dots, a skull
 * once the player object is gone, and a powerup indicator. Start finds the text children by name,
 * tints or replaces the life dots, shows the initial score, hides the dots in limited-lives games
 * and registers for game-state events. Those events turn the component on at game and round starts
 * and off at round end, game end, restart and the start screen, so Update only runs between those
 * on and off events. Player indices are 1-based here and converted to 0-based for every manager
 * query.
 */
using UnityEngine;

[AddComponentMenu("Zombie/UI/ScoringDisplayBehaviour")]
public class ZScoringDisplayBehaviour : MonoBehaviour, ZIGameStateListener
{
    // The object displaying the score
    private GameObject          m_ScoreObj              = null;
    private GameObject          m_PlayerObj             = null;
	
	private GameObject			m_PlayerLivesObj		= null;    
	
	public GameObject[]			m_LifeDots              = null;
	public GameObject			m_Skull					= null;
    public GameObject			m_Background			= null;
    public GameObject			m_PowerupButton			= null;	
	
    // Reference to the state of the player we are keeping track of
	private ZPlayerStateBehaviour               m_PlayerState = null;

    // The mesh font object we are setting within this text mesh
    private TextMesh m_ScoreTextMesh = null;
    private TextMesh m_PlayerTextMesh = null;
	private TextMesh[] textMeshes = null;

	/// <summary>
	/// These cached values are compared each frame, so the text and dots change only when the
	/// manager's numbers differ.
	/// </summary>
	private int m_PlayerScore = 0;
	private int m_PlayerLives = 0;
	
    // Index of player we are displaying
    public int                  m_PlayerIndex           = 1;
	
	public Material[]			m_Materials				= new Material[2];

	public string				m_MatColor				= "_MainColor";
			
	public void OnRestartGameEvent()
    {
        enabled = false;
    }
    public void OnStartGameEvent()
    {
        enabled = true;
        // The manager stores players 0-based; a missing player object leaves the previous state
        // reference in place.
        GameObject gameObjPlayer = ZGameStateManager.m_InstanceRef.GetPlayer((uint)(m_PlayerIndex - 1));
        if (gameObjPlayer != null)
        {
            m_PlayerState = gameObjPlayer.GetComponent<ZPlayerStateBehaviour>();
        }				
    }
    public void OnStartScreenEnter()
    {
        enabled = false;
    }

    public void OnStartRoundEvent()
    {
        enabled = true;
    }
    
	public void OnRoundEndEvent()
    {       
        enabled = false;		
    }

    public void OnGameEndEvent() 
    {		
        enabled = false;		
    }
	
#region MonoBehaviour
	
	// Use this for initialization
	void Start () 
	{
		// The component stays off until OnStartGameEvent or OnStartRoundEvent enables it.
		enabled = false;		
		m_Skull.renderer.enabled = false;
        m_PowerupButton.renderer.enabled = false;

		textMeshes = gameObject.GetComponentsInChildren<TextMesh>();		
		
		ZColorLoop clColor = GetComponentInChildren<ZColorLoop>();
		if(clColor)
		{
			clColor.enabled = false;
		}
				
		GameObject objLifeDot = null;
		
		foreach(TextMesh tmCur in textMeshes)
		{
			// Score and label objects are found by exact child name; if either is absent, the
			// matching text step below is skipped.
			if(tmCur.name == "ScoreText")
			{
				m_ScoreObj = tmCur.gameObject;
			}
			else if(tmCur.name == "PlayerText")
			{
				m_PlayerObj = tmCur.gameObject;
			}			
		}
		
		for(int i = 0; i < transform.GetChildCount(); i++)
		{
			// If several children are named LifeDot, the last one found becomes the template.
			if(transform.GetChild(i).name == "LifeDot")
			{
				objLifeDot = transform.GetChild(i).gameObject;
			}
			
            if (transform.GetChild(i).name == "Crown")
            {
            }
		}
		
		if(m_ScoreObj)
		{
			m_ScoreTextMesh = m_ScoreObj.GetComponent<TextMesh>();
		}
		
		if(m_PlayerObj)
		{
			m_PlayerTextMesh = m_PlayerObj.GetComponent<TextMesh>();
		}
		
		if(m_LifeDots.Length > 0)
		{
			// Infinite lives replaces the inspector dots with a single clone of the template that
			// uses the second material, tinted with the player's color.
			if(ZGameStateManager.m_InstanceRef.CheckOption(ZGameStateManager.GameplayOptions.INF_LIVES))
			{
				m_LifeDots = new GameObject[1];
				m_LifeDots[0] = (GameObject)GameObject.Instantiate(objLifeDot);
				
				m_LifeDots[0].transform.parent = transform;
				m_LifeDots[0].transform.localScale = new Vector3(0.05f, 0.01f, 0.01f);
				m_LifeDots[0].transform.localPosition = new Vector3(0.3f, 1.0f, -0.06f);
                m_LifeDots[0].renderer.material = m_Materials[1];
                m_LifeDots[0].renderer.material.SetColor("_MainColor", ZGameStateManager.m_InstanceRef.GetPlayerColor((uint)(m_PlayerIndex - 1)));                
				// This final scale overrides the one set above.
				m_LifeDots[0].transform.localScale = new Vector3(0.05f, 0.05f, 0.05f);
							

			}
            else
            {
                for (int i = 0; i < m_LifeDots.Length; i++)
                {
                    m_LifeDots[i].renderer.material.SetColor("_MainColor", ZGameStateManager.m_InstanceRef.GetPlayerColor((uint)(m_PlayerIndex - 1)));
                }
		    }
        }
		
		if(m_ScoreTextMesh)
		{
			m_PlayerScore = (int)ZGameStateManager.m_InstanceRef.GetScore(m_PlayerIndex - 1);
			m_ScoreTextMesh.text = m_PlayerScore.ToString();
		}
		
		if(m_PlayerTextMesh)
		{
			m_PlayerTextMesh.text = "P" + m_PlayerIndex + "-";
		}     
		
		// With limited lives every dot starts hidden; Update shows them once the manager's life
		// count differs from the cached 0.
		if(!ZGameStateManager.m_InstanceRef.CheckOption(ZGameStateManager.GameplayOptions.INF_LIVES))
		{
			SetLivesDisplay(0);
		}
		
        ZGameStateManager.m_InstanceRef.Register(this);		
	}
	
	private void SetLivesDisplay(uint lives)
    {
		// Example: 3 lives with 5 dots shows dots 0 to 2 and hides dots 3 and 4.
		for(int i = 0; i < m_LifeDots.Length; i++)
		{
			if(i < lives)
			{
				m_LifeDots[i].renderer.enabled = true;
			}
			else
			{
				m_LifeDots[i].renderer.enabled = false;
			}
		}
	}
		// Update is called once per frame
	void Update () 
	{		    
        if (!enabled) { return; }
        
        // If out index is valid we're dealing with a player    
        if (m_PlayerIndex > 0)
        {
            // Test to see if the player exists and we dont have the skull showing
			// AND what were not in infinite life mode
			if(!ZGameStateManager.m_InstanceRef.CheckOption(ZGameStateManager.GameplayOptions.INF_LIVES))
        	{
	            // The skull is shown once the player object disappears; while it stays shown, a
	            // later change in life count hides it and redraws the dots.
	            if (!m_Skull.renderer.enabled && ZGameStateManager.m_InstanceRef.GetPlayer((uint)(m_PlayerIndex - 1)) == null)
	            {
	                // Display the skull instead.
	                m_Skull.renderer.enabled = true;

	            }
	            else if (m_PlayerLives != ZGameStateManager.m_InstanceRef.GetLifeCount(m_PlayerIndex - 1))
	            {
	                m_Skull.renderer.enabled = false;
	                // Get the current lives and update the display
	                m_PlayerLives = ZGameStateManager.m_InstanceRef.GetLifeCount(m_PlayerIndex - 1);
	                SetLivesDisplay((uint)m_PlayerLives);
	            }		
			}
			
            // A powerup value of 0 or more shows the button; a negative value, or no player state,
            // hides it.
            if (m_PlayerState && m_PlayerState.m_HasPowerup >= 0)
            {
                m_PowerupButton.renderer.enabled = true;
            }
            else
            {
                m_PowerupButton.renderer.enabled = false;
            }

            if (ZGameStateManager.m_InstanceRef.GetGameMode() != ZGameStateManager.GameMode.BATTLE)
            {
                // Get the score and update it only when it changes
                int uiPlayerScore = (int)ZGameStateManager.m_InstanceRef.GetScore(m_PlayerIndex - 1);
                if (m_PlayerScore != uiPlayerScore)
                {
                    m_PlayerScore = uiPlayerScore;
                    m_ScoreTextMesh.text = m_PlayerScore.ToString();
                }
            }
            else
            {
                // Battle mode shows the player's KILLS stat in the score slot instead of points.
                int roundRank = (int)ZGameStateManager.m_InstanceRef.GetStat((uint)ZPlayerGameStats.KILLS, (uint)(m_PlayerIndex - 1));
                if (m_PlayerScore != roundRank)
                {
                    m_PlayerScore = roundRank;
                    m_ScoreTextMesh.text = m_PlayerScore.ToString();
                }
            }
        }
	}
	
	/// <summary>
	/// Moves scale back and forth between min and max at 0.05 units per second. The direction is
	/// kept in scaleUp, so it persists across calls and flips only once the value passes a bound;
	/// for example, 1.01 with a max of 1.0 starts shrinking.
	/// </summary>
	private void ModScale(ref float scale, float min, float max)
	{
        if (scale > max)
        {
            scaleUp = false;
        }
        else if (scale < min)
        {
            scaleUp = true;
        }

        if (scaleUp)
        {
            scale += 0.05f * Time.deltaTime;
        }
        else
        {
            scale -= 0.05f * Time.deltaTime;
        }
    }

    bool scaleUp = true;
#endregion    
}

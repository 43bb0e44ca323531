/*
 * Builds the end-of-round results screen: per-player name and stat text cloned from a template,
 * frogs moved onto ranked location markers, and a backdrop material picked by player count. Start
 * registers this screen with the game-state manager and creates the text clones. OnRoundEnd later
 * ranks players by local high score, parents the frogs, names and stat strings under the marker
 * set for that player count, and writes the summary text. AppendAward adds lines to each player's
 * stat string afterwards. Freakout always uses the one-player layout.
 */
using UnityEngine;

public class ZStatsScreen : MonoBehaviour
{
    public enum VictoryType
    {
        HIGH_SCORE = 0,
        MOST_DEATHS,
        MOST_LADY,
        MOST_TILES,
        NO_DEATH
    }	
	
	public GameObject m_SaveText = null;
    
    public GameObject m_Particles = null;
    public GameObject m_Confetti = null;
	
    private TextMesh m_BlankText = null;
    
    private GameObject[] m_PlayerNames;
    private GameObject[] m_PlayerStrings;

    /// <summary>
    /// These are the location markers for each player count; index 0 in each set is first place.
    /// </summary>
    public GameObject[] m_1PLocations = new GameObject[1];
    public GameObject[] m_2PLocations = new GameObject[2];
    public GameObject[] m_3PLocations = new GameObject[3];
    public GameObject[] m_4PLocations = new GameObject[4];
    public Material[]  m_Materials    = new Material[4];
    public float[]     m_ZOffsets     = new float[4];

    public GameObject[] m_Frogs = new GameObject[4];
    public GameObject[] m_NXFrogs = new GameObject[4];
    
    public void Start()
    {        
		ZGameStateManager.m_InstanceRef.m_Stats = this;		
        m_BlankText = GetComponentInChildren<TextMesh>();
        uint numPlayers = ZGameStateManager.m_InstanceRef.GetNumPlayers();

        if (m_BlankText)
        {
            // Clones are created for the real player count even when Freakout later forces a
            // one-player layout; they stay unparented until OnRoundEnd places them.
            m_PlayerNames = new GameObject[numPlayers];
            m_PlayerStrings = new GameObject[numPlayers];

            for (int i = 0; i < numPlayers; i++)
            {
                m_PlayerNames[i] = (GameObject)GameObject.Instantiate(m_BlankText.gameObject);
                m_PlayerStrings[i] = (GameObject)GameObject.Instantiate(m_BlankText.gameObject);
            }
        }
        
        if (ZGameStateManager.m_InstanceRef.CheckOption(ZGameStateManager.GameplayOptions.FREAKOUT))
        {
            numPlayers = 1;
        }
        
        if (m_SaveText)
        {
            Destroy(m_SaveText);
        }
        MeshRenderer theScreenMesh = GetComponent<MeshRenderer>();
        // Counts outside 1 to 4 leave the material unchanged.
        switch (numPlayers)
        {
            case 1:
                theScreenMesh.material = m_Materials[0];
                break;
            case 2:
                theScreenMesh.material = m_Materials[1];
                break;
            case 3:
                theScreenMesh.material = m_Materials[2];
                break;
            case 4:
                theScreenMesh.material = m_Materials[3];
                break;
        }
    }

    private void OnEnable()
    {
        if(m_SaveText)
        {
            Destroy(m_SaveText);
        }
		
        // A frog pair is hidden only when both its normal and NX entries are set; OnRoundEnd shows
        // the normal frogs again.
        if(m_Frogs != null && m_NXFrogs != null)
        {
            for(int i = 0; i < m_Frogs.Length; ++i)
            {
                if(m_Frogs[i] && m_NXFrogs[i])
                {
                    m_Frogs[i].renderer.enabled = false;
                    m_NXFrogs[i].renderer.enabled = false;
                }
            }
        }
	}
	
	public void AppendAward(uint[] counter, string award)
	{
		// Entry i of counter is formatted into player i's stat string, so counter must not be
		// longer than the player string array. For example, award "{0} kills\n" with counter {3,
		// 1} appends "3 kills" to player 1 and "1 kills" to player 2.
		for( int i = 0; i < counter.Length; ++i )
		{
			TextMesh text = m_PlayerStrings[i].GetComponent<TextMesh>();			
			
			text.text += string.Format( award, counter[i] );			
		}
    }
	
    public void OnRoundEnd()
    {
        //Save game on round end
        ZGameSaveManager.AutoSaveAsync();
        //Play round end sound effect.
        //Music begins immediately
        ZAudioManager.m_InstanceRef.PlaySoundEffectAsMusic((uint)ZAudioManager.ZSoundEffect.SE_VictoryFanfare);

        uint numPlayers = ZGameStateManager.m_InstanceRef.GetNumPlayers();
        if (ZGameStateManager.m_InstanceRef.CheckOption(ZGameStateManager.GameplayOptions.FREAKOUT))
        {
            numPlayers = 1;
        }

        // Get the localion of our positions depending on the number of players
        GameObject[] arrLocations = null;

        MeshRenderer theScreenMesh = GetComponent<MeshRenderer>();

        // The material and the marker set are chosen together from the player count.
        switch (numPlayers)
        {
            case 1:
                theScreenMesh.material = m_Materials[0];
                arrLocations = m_1PLocations;
                break;
            case 2:
                theScreenMesh.material = m_Materials[1];
                arrLocations = m_2PLocations;
                break;
            case 3:
                theScreenMesh.material = m_Materials[2];
                arrLocations = m_3PLocations;
                break;
            case 4:
                theScreenMesh.material = m_Materials[3];
                arrLocations = m_4PLocations;
                break;
                default:
                break;
        }
        
        //Copy the original players onto the local screen
        GameObject[] arrOriginalFrogs = m_Frogs;
        for (int i = 0; i < numPlayers; ++i)
        {
            m_Frogs[i].renderer.enabled = true; 
        }
        // The particles sit at the first-place marker.
        m_Particles.transform.position = arrLocations[0].transform.position;
        
        // Handle our local high scores so we can rank
        uint[] scores = ZGameStateManager.m_InstanceRef.GetLocalHighScore();
        // This array maps each sorted slot back to its 0-based player, so it is swapped together
        // with scores.
        uint[] playerIndex = { 0, 1, 2, 3 };

        uint totalPlayers = (uint)scores.Length;
        if (scores.Length > numPlayers)
        {
            totalPlayers = numPlayers;
        }

        // This descending selection-style sort fills only the first totalPlayers slots; for
        // example, scores {10, 40, 20} become {40, 20, 10} with playerIndex {1, 2, 0}. Swaps
        // happen only on a strictly lower score. As a result, a slot never XOR-swaps with itself,
        // which would zero it, and a tie never moves a later player ahead.
        for (int i = 0; i < totalPlayers; ++i)
        {
            for (int j = i; j < scores.Length; j++)
            {
                if (scores[i] < scores[j])
                {
                    scores[i] ^= scores[j];
                    scores[j] ^= scores[i];
                    scores[i] ^= scores[j];

                    playerIndex[i] ^= playerIndex[j];
                    playerIndex[j] ^= playerIndex[i];
                    playerIndex[i] ^= playerIndex[j];
                }
            }
        }
        if (playerIndex[0] == 0 
            && ZGameStateManager.m_InstanceRef.GetNumHumans() == 1 
            && ZGameStateManager.m_InstanceRef.GetGameMode() == ZGameStateManager.GameMode.BATTLE 
            && !ZGameStateManager.m_InstanceRef.CheckOption(ZGameStateManager.GameplayOptions.FREAKOUT))
        {
        }
        
        // Assemble
        for (int i = 0; i < totalPlayers; ++i)
        {
            // Move our frogs into the positions we want
            arrOriginalFrogs[playerIndex[i]].transform.parent = arrLocations[i].transform;
            // Each ranked frog becomes a child of its marker and sits at the marker's origin.
            arrOriginalFrogs[playerIndex[i]].transform.localPosition = Vector3.zero;
                        
            // Position the name at an offset

            GameObject newObj = m_PlayerNames[i];
            newObj.transform.parent = arrLocations[i].transform;
            // Name labels are taken in rank order and show the player's number, so "#2" appears on
            // the first-place marker when player 2 leads.
            newObj.transform.localPosition = new Vector3(0, -2.0f, 0);
            // Set the text
            TextMesh textMesh = newObj.GetComponent<TextMesh>();

            if (textMesh)
            {
                textMesh.text = "#" + (playerIndex[i] + 1);
            }

            // Position the stat string
            newObj = m_PlayerStrings[playerIndex[i]];
            newObj.transform.parent = arrLocations[i].transform;
            // Stat strings are indexed by player, not by rank, so each player's own string follows
            // them to their marker; its text is then reset to a single line break.
            newObj.transform.localPosition = new Vector3(0, 0.76f, 0);
            // Set the text
            textMesh = newObj.GetComponent<TextMesh>();
            textMesh.text = "\n";
            
            if (ZGameStateManager.m_InstanceRef.GetGameMode() == ZGameStateManager.GameMode.BATTLE)
            {
            }
        }
        
        //Dirty code fix for game tied achievement
        if (ZGameStateManager.m_InstanceRef.GetGameMode() == ZGameStateManager.GameMode.HI_SCORE && playerIndex[0] == 0 && !ZGameStateManager.m_InstanceRef.CheckOption(ZGameStateManager.GameplayOptions.FREAKOUT))
        {            
            // This is reported when player 1 ranks first in a classic high-score game without
            // Freakout.
            GameCenterBinding.reportAchievement("Game_Tied", 100.0f);
        }
        
        if (ZGameStateManager.m_InstanceRef.CheckOption(ZGameStateManager.GameplayOptions.FREAKOUT))
        {
            TextMesh textMesh = m_PlayerStrings[0].GetComponent<TextMesh>();
            textMesh.text = string.Format(ZStringManager.GetLocalizedString(ZStringManager.StringId.MM_Survive), ZGameStateManager.m_InstanceRef.GetTotalRounds());
        
            // The int cast applies to the time before the multiply, so a time of 12.7 with 5
            // rounds gives 1200 + 500 = 1700.
            textMesh.text += string.Format(ZStringManager.GetLocalizedString(ZStringManager.StringId.MM_ScoreStat), ((int)ZGameStateManager.m_InstanceRef.GetPlayerTime(0) * 100) + ((int)ZGameStateManager.m_InstanceRef.GetTotalRounds() * 100));
        }
        else if (numPlayers == 1)
        {
            TextMesh textMesh = m_PlayerStrings[0].GetComponent<TextMesh>();
            textMesh.text = string.Format(ZStringManager.GetLocalizedString(ZStringManager.StringId.MM_Survive), ZGameStateManager.m_InstanceRef.GetTotalRounds());
            // After sorting, scores[0] holds the highest local score.
            textMesh.text += string.Format(ZStringManager.GetLocalizedString(ZStringManager.StringId.MM_ScoreStat), scores[0]);
        }
    }    
}

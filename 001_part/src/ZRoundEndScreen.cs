/*
 * Fills the between-rounds screen with two text lines cloned from a template TextMesh: a heading
 * and a detail line whose content depends on game mode, player count and options. Start builds the
 * clones once and registers this screen with the game-state manager. OnNextRound can run before
 * Start and calls it itself, so Start returns early once the clones exist. The whole screen
 * switches itself off in paint mode each time it is enabled or asked to show a round.
 */
using UnityEngine;

public class ZRoundEndScreen : MonoBehaviour
{
    public GameObject    m_RoundNamePos      = null;
    public GameObject    m_RoundTextPos      = null;
          
    private TextMesh     m_RoundText         = null;
    private TextMesh     m_RoundChangeText   = null;
    private TextMesh     m_BlankText         = null;


    /// <summary>
    /// Per-round change lists with an empty first slot; the two arrays differ only in the spacing
    /// before line breaks.
    /// </summary>
    private string[]     m_RoundStrings    = 
    {
        string.Empty,
        "∙Faster Cars! \n●Fewer Logs! \n●Croc in River!",		
        "●Faster Cars! \n●Fewer Logs! \n●Otter in River! \n●Snake Patrol Spawns!",		
        "●Faster Cars! \n●Fewer Logs!",		
        "●Faster Cars! \n●Fewer Logs!"
    };

    private string[] m_SinglePlayerStrings =
    {
        string.Empty,
        "∙Faster Cars!\n●Fewer Logs! \n●Croc in River!",
        "●Faster Cars!\n●Fewer Logs! \n●Otter in River! \n●Snake Patrol Spawns!",
        "●Faster Cars!\n●Fewer Logs!",
        "●Faster Cars!\n●Fewer Logs!"
    };

    //This function assumes that OnEnable / Awake have been call
    private void DisableOnPaint()
    {
        // Deactivating recursively also hides every child, including the cloned text objects.
        if (ZGameStateManager.m_InstanceRef.GetGameMode() == ZGameStateManager.GameMode.PAINT)
        {
            gameObject.SetActiveRecursively(false);
        }
    }

    private void OnEnable()
    {
        DisableOnPaint();
    }

	// Use this for initialization
    void Start ()
    {
        // If the heading clone already exists, setup has already run, so a second call must not
        // clone again.
        if(m_RoundText)
        {
            return;
        }
        ZGameStateManager.m_InstanceRef.m_RoundChange = this;

        // Both clones copy the first child TextMesh's object, so they inherit its font and style;
        // each then moves to one of the two marker positions and becomes a child of this screen.
        m_BlankText = gameObject.GetComponentInChildren<TextMesh>();
        GameObject newObj = (GameObject)GameObject.Instantiate(m_BlankText.gameObject);
        m_RoundText = newObj.GetComponent<TextMesh>();
        newObj.transform.position = m_RoundNamePos.transform.position;

        newObj.transform.parent = gameObject.transform;

        newObj = (GameObject)GameObject.Instantiate(m_BlankText.gameObject);
        m_RoundChangeText = newObj.GetComponent<TextMesh>();
        newObj.transform.position = m_RoundTextPos.transform.position;

        newObj.transform.parent = gameObject.transform;
	}
	
    public void OnNextRound()
    {
        //Make sure we have been initalized
		DisableOnPaint();
		
        if (!m_RoundText)
        {
            Start();
        }

        if (ZGameStateManager.m_InstanceRef.GetGameMode() != ZGameStateManager.GameMode.BATTLE)
        {
            m_RoundText.text = "Next Round = " + (ZGameStateManager.m_InstanceRef.GetRoundNumber() + 1);
            if (ZGameStateManager.m_InstanceRef.GetNumPlayers() == 1)
            {
                // Detail strings are consecutive ids starting at the round-2 entry: round number 1
                // picks MM_SingleRoundInfo2 itself, and round 3 picks the id two further on.
                ZStringManager.StringId roundText_StringId = (ZStringManager.StringId)((int)ZStringManager.StringId.MM_SingleRoundInfo2 + (int)ZGameStateManager.m_InstanceRef.GetRoundNumber() - 1);
                m_RoundChangeText.text = ZStringManager.GetLocalizedString(roundText_StringId);
            }
            else
            {
                ZStringManager.StringId roundText_StringId = (ZStringManager.StringId)((int)ZStringManager.StringId.MM_RoundInfo2 + (int)ZGameStateManager.m_InstanceRef.GetRoundNumber() - 1);
                m_RoundChangeText.text = ZStringManager.GetLocalizedString(roundText_StringId);
            }

            // Paint mode overrides the looked-up detail with a fixed message.
            if (ZGameStateManager.m_InstanceRef.GetGameMode() == ZGameStateManager.GameMode.PAINT)
            {
                m_RoundChangeText.text = "Round Complete";
            }
        }
        else if (ZGameStateManager.m_InstanceRef.CheckOption(ZGameStateManager.GameplayOptions.FREAKOUT))
        {
            m_RoundChangeText.text = "Round Complete";
        }
        else
        {
            // Players are 0-based in the manager, so eliminated player 0 is shown as Player 1.
            m_RoundText.text = string.Format("Player {0} has been eliminated.", ZGameStateManager.m_InstanceRef.GetPlayerEliminated() + 1);
        }
    }
}

/*
 * Announces a result when the start screen is entered with two or more players. It clones
 * m_ScoreText as a child and then has ZGameStateManager show one of three messages: the co-op sum
 * of local high scores, the goal-capture winner, or the points winner. A tie is shown in yellow
 * instead. The clone is kept in obj and destroyed on the next start or restart event.
 */
using UnityEngine;

public class ZVictoryScreen : MonoBehaviour, ZIGameStateListener
{
	public GameObject m_ScoreText;
	GameObject obj;
	
	// Use this for initialization
	private void Start()
	{
		// The template is deactivated and serves only as the source of the clone.
		m_ScoreText.SetActiveRecursively(false);
		ZGameStateManager.m_InstanceRef.Register(this);
	}
	
	public void OnRestartGameEvent()
	{
		if(obj)
		{
			Destroy( obj );
		}
	}
	
	public void OnStartGameEvent()
	{
		if(obj)
		{
			Destroy( obj );
		}
	}
	
	public void OnRoundEndEvent()
	{
		
	}
	
	public void OnGameEndEvent()
	{
		
	}

    public void OnStartScreenEnter()
    {
		// determine winner and create a win message
		if( ZGameStateManager.m_InstanceRef.GetNumPlayers() < 2 )
			return;
		
		// obj holds the latest clone, which OnStartGameEvent and OnRestartGameEvent destroy.
		obj = (GameObject)GameObject.Instantiate( m_ScoreText );
		TextMesh text = obj.GetComponent< TextMesh >();
		obj.transform.parent = transform;
		obj.transform.localPosition = m_ScoreText.transform.localPosition;
		obj.transform.localScale = m_ScoreText.transform.localScale;
		
		if(ZGameStateManager.m_InstanceRef.CheckOption(ZGameStateManager.GameplayOptions.COOP))
		{
			uint[] highScores = ZGameStateManager.m_InstanceRef.GetLocalHighScore();
			uint MultiScore = 0;
			// Co-op adds up every entry, so 1200 and 800 give "Combined score was 2000 points.".
			for( int i = 0; i < highScores.Length; ++i )
			{
				MultiScore += highScores[ i ];
			}
			
			ZGameStateManager.m_InstanceRef.DisplayUiMessage("Combined score was " + MultiScore + " points.");
		}
		else if( ZGameStateManager.m_InstanceRef.GetGameMode() == ZGameStateManager.GameMode.GOAL_CAPTURE ) //goal mode versus
        {
			if(text)
			{
			// The scan starts at 0, so if no one scores, every player matches highScore and the
			// result is a tie.
			uint highScore = 0;
			uint[] goalsArray = ZGameStateManager.m_InstanceRef.GetGoals();
			for( int p = 0; p < ZGameStateManager.m_InstanceRef.GetNumPlayers(); ++p )
			{
				if( goalsArray[ p ] > highScore)
				{
					highScore = goalsArray[ p ];
				}
			}
			
			//reset the text so we have just our string
			text.text = string.Empty;
			
			//check for tie and assign winner
			bool isTie = false;
			int winner = 0;
			// The first player who matches the top count becomes the winner and sets isTie. A
			// second match then shows "Tie Game." and returns. Example: goals 3, 5, 5 record
			// player index 1, and index 2 causes the tie.
			for(int j = 0; j < ZGameStateManager.m_InstanceRef.GetNumPlayers(); ++j)
			{
				if(goalsArray[j] == highScore)
				{
					if(isTie)
					{
						ZGameStateManager.m_InstanceRef.ChangeUiFontColor(Color.yellow);
						ZGameStateManager.m_InstanceRef.DisplayUiMessage("Tie Game.");

						//exit the function
						return;
					}
					isTie = true;
					winner = j;
				}
			}
			// Indices are zero-based, so index 1 with 5 goals reads "Player 2 won with 5 goals."
			// in that player's colour.
			ZGameStateManager.m_InstanceRef.ChangeUiFontColor(ZGameStateManager.m_InstanceRef.GetPlayerColor((uint)winner));
			ZGameStateManager.m_InstanceRef.DisplayUiMessage("Player " + (winner + 1).ToString() + " won with " + highScore + " goals.");
			}
		}
        else //regular score checking for challenge campaign mode
        {
			if(text)
			{
				uint highScore = 0;
				uint[] highScores = ZGameStateManager.m_InstanceRef.GetLocalHighScore(); 
				for( int i = 0; i < ZGameStateManager.m_InstanceRef.GetNumPlayers(); ++i )
				{
					if( highScores[ i ] > highScore)
					{
						highScore = highScores[ i ];
					}
				}
				
                //reset the text so we have just our string
				text.text = string.Empty;
				
                //check for tie and assigning win to a given player
				int NumOfTie = 0;
                int winner = 0;
				// The tie rule is the same as in goal mode, but counted in NumOfTie. Scores 900
				// and 400 give winner 0 and "Player 1 won with 900 points.".
				for(int j = 0; j < ZGameStateManager.m_InstanceRef.GetNumPlayers();++j)
    			{
					if(highScores[j] == highScore)
                    {
						//a second player on the high score is a tie
                        if(NumOfTie > 0)
                        {
							ZGameStateManager.m_InstanceRef.ChangeUiFontColor(Color.yellow);
							ZGameStateManager.m_InstanceRef.DisplayUiMessage("Tie Game.");
                            return;
                        }
                        if(NumOfTie == 0)
                        {
                            winner = j;
                        }
                        NumOfTie += 1;
                    }
                }
				ZGameStateManager.m_InstanceRef.ChangeUiFontColor(ZGameStateManager.m_InstanceRef.GetPlayerColor((uint)winner));
				ZGameStateManager.m_InstanceRef.DisplayUiMessage("Player " + (winner + 1).ToString() + " won with " + highScore + " points.");
			}
		}
    }
	
	public void OnStartRoundEvent()
	{
		
	}
}

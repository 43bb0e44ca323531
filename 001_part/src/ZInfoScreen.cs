/*
 * Builds the pre-match info screen for the current mode. Start sets the header and the normal or
 * freakout rules by mode index, hides every player-slot marker, then shows the set matching the
 * player count and clones the child TextMesh under each marker as Human or CPU. Update creates one
 * frog model per player over its marker once all prefabs are available, turns each frog toward the
 * latest directional button, and plays that player's jump sound when the buttons are released.
 */
using UnityEngine;

public class ZInfoScreen : MonoBehaviour
{
	public TextMesh m_HeaderText;
	public TextMesh m_RulesText;
	public Transform[] OnePlayerPos = new Transform[1];
	public Transform[] TwoPlayerPos = new Transform[2];
	public Transform[] ThreePlayerPos = new Transform[3];
	public Transform[] FourPlayerPos = new Transform[4];
	/// <summary>
	/// Holds the per-player label clones made in Start, sized for at most four players.
	/// </summary>
	TextMesh[] m_PlayerText = new TextMesh[4];
	GameObject[] m_Frogs;
	/// <summary>
	/// Set per player while any button is held, so the jump sound fires once on release.
	/// </summary>
	bool[] m_UpKeyTechnique;
	float[] m_SeDelay;
	Transform[] m_FrogLocations;

	/// <summary>
	/// Indexed by the GameMode value cast to uint, so the entries must stay in the enum's order.
	/// </summary>
	string[] m_Headers = { "Tile Capture",
								"Classic",
								"Lily Pad Capture",
								"Lady Frog Rescue",
								"Twin Frogger", 
								"Battle Royale",
							    "Paint Mode",
								"Tile Race" };
	string[] m_Rules = {	"Capture and Hold Tiles for Points!\nLock Tiles for 15 seconds by getting home!\n\nGRAB FLIES FOR POWERUPS!\nRed =Teleport Opponents\nBlue = Freeze Opponents\nGreen = Invert Opponents' Controls",
						"Get 7 Frogs Home To Advance\nEarn Extra Lives at 20,000, 50,000, 90,000 130,000\nFlies and Lady Frogs = Bonus Points\nAvoid Snakes, Otters, Crocodiles.",
						"Get Your Frog Home to Earn Points!\nWhen All Lily Pads are Full, Next Round Begins\n\nGRAB FLIES FOR POWERUPS!\nRed =Teleport Opponents\nBlue = Freeze Opponents\nGreen = Invert Opponents' Controls",
						"Rescue Lady Frogs, Bring Them Home\n1 Lady Frog = 1,000 Points\n2 Lady Frog = 3,000 Points\n3 Lady Frog = 10,000 Points\n\nGRAB FLIES FOR POWERUPS!\nRed =Teleport Opponents\nBlue = Freeze Opponents\nGreen = Invert Opponents' Controls",
						"Classic Rules \nControl 2 Frogs Simultaneously\nGet 6 Frogs Home To Advance\nEarn Extra Lives at 20,000, 50,000, 90,000 130,000\nFlies and Lady Frogs = Bonus Points\nAvoid Snakes, Otters, Crocodiles.",
						"Lose All Your Lives And Face Elimination! \nGrab The Lady Frog And Become King Frog! \nSquish Your Opponents!\n\nGRAB FLIES FOR POWERUPS!\nRed =Teleport Opponents\nBlue = Freeze Opponents\nGreen = Invert Opponents' Controls",
					  	"Paint The Tile Patterns To Advance To Next Round\nDon't Paint Outside The Lines!\nWatch Your Timer!",
						"Tile Race Rules" };
	
	/// <summary>
	/// Parallel to m_Rules and indexed the same way; used when the FREAKOUT option is on.
	/// </summary>
	string[] m_FreakoutRules = { "Capture and Hold Tiles for Points!\nLock Tiles for 15 seconds by getting home!\n\n",
						"Get 7 Frogs Home To Advance\nEarn Extra Lives at 20,000, 50,000, 90,000 130,000\nFlies and Lady Frogs = Bonus Points\nAvoid Snakes, Otters, Crocodiles.",
						"Get Your Frog Home to Earn Points!\nWhen All Lily Pads are Full, Next Round Begins\n\n",
						"Rescue Lady Frogs, Bring Them Home\n1 Lady Frog = 1,000 Points\n2 Lady Frog = 3,000 Points\n3 Lady Frog = 10,000 Points\n\n",
						"Classic Rules \nControl 2 Frogs Simultaneously\nGet 6 Frogs Home To Advance\nEarn Extra Lives at 20,000, 50,000, 90,000 130,000\nFlies and Lady Frogs = Bonus Points\nAvoid Snakes, Otters, Crocodiles.",
						"Lose All Your Lives And Face Elimination! \nGrab The Lady Frog And Become King Frog! \nSquish Your Opponents!\nGrab The Fly And Dethrone The King Frog!\n",
						"Paint The Tile Patterns To Advance To Next Round\nDon't Paint Outside The Lines!\nWatch Your Timer!",
						"Tile Race Rules" };
	
    // Use this for initialization
	void Start()
    {
		ZGameStateManager.GameMode mode = ZGameStateManager.m_InstanceRef.GetGameMode();
		
		if (m_HeaderText)
        {
			m_HeaderText.text = m_Headers[(uint)mode];
        }
		if (m_RulesText)
		{
			if(ZGameStateManager.m_InstanceRef.CheckOption(ZGameStateManager.GameplayOptions.FREAKOUT))
			{
	       		m_RulesText.text = m_FreakoutRules[(uint)mode];
			}
			else
			{
				m_RulesText.text = m_Rules[(uint)mode];				
			}	 
        }
	
		//instantiate playertext	
		TextMesh copyMesh = gameObject.GetComponentInChildren<TextMesh>();
		uint numPlayers = ZGameStateManager.m_InstanceRef.GetNumPlayers();
		
		// Hides all ten markers first so that only the set chosen below is visible; the checks on
		// i keep each array within its length.
		for(int i = 0; i < 4; ++i)
		{
			if( i < 1)
			{
				OnePlayerPos[i].gameObject.SetActiveRecursively(false);	
			}
			if( i < 2)
			{
				TwoPlayerPos[i].gameObject.SetActiveRecursively(false);	
			}
			if( i < 3)
			{
				ThreePlayerPos[i].gameObject.SetActiveRecursively(false);	
			}			
			if( i < 4)
			{
				FourPlayerPos[i].gameObject.SetActiveRecursively(false);	
			}
		}
		
		// Any count outside 1 to 4 falls back to the four-player markers.
		switch(numPlayers)
		{
			case 1:
				m_FrogLocations = OnePlayerPos;
				break;
			case 2:
				m_FrogLocations = TwoPlayerPos;
				break;
			case 3:
				m_FrogLocations = ThreePlayerPos;
				break;
			case 4:
				m_FrogLocations = FourPlayerPos;
				break;
			default:
				m_FrogLocations = FourPlayerPos;
				break;
		}
		m_UpKeyTechnique = new bool[numPlayers];
		
		for(uint i = 0; i < numPlayers; ++i)
		{					
			m_FrogLocations[i].gameObject.SetActiveRecursively(true);
			m_UpKeyTechnique[i] = false;
			
			GameObject temp = (GameObject)Instantiate(copyMesh.gameObject);
			m_PlayerText[i] = temp.GetComponent<TextMesh>();
			
			// Humans take the first slots: with 4 players and 1 AI, players 0 to 2 read Human and
			// player 3 reads CPU.
			if( i < numPlayers - ZGameStateManager.m_InstanceRef.GetNumAi())
			{
				m_PlayerText[i].text = "Human";
			}
			else
			{
				m_PlayerText[i].text = "CPU";
			}
			
			temp.transform.parent = m_FrogLocations[i];
			temp.transform.localPosition = new Vector3(0, 0, -0.4f);
		}
		
		// The source TextMesh is hidden only after all the clones are made, so the clones stay
		// active.
		copyMesh.gameObject.SetActiveRecursively(false);
    }


	// Update is called once per frame
    void Update()
    {
		uint numPlayers = ZGameStateManager.m_InstanceRef.GetNumPlayers();
		// Frog creation is retried every frame until it succeeds; until then nothing below runs.
		if (m_Frogs == null  && !CreateFrogInstance() )
		{
			return;
		}
		uint joybutt;
		//update frog positions to be above the respective player text
		for (uint i = 0; i < numPlayers; ++i)
		{
			m_Frogs[i].SetActiveRecursively(true);
			Vector3 temp = m_FrogLocations[i].position;
			
			// Keeps each frog 0.3 further along z than its marker, every frame.
			m_Frogs[i].transform.position = new Vector3(temp.x, temp.y, temp.z + 0.3f);
			joybutt = ZMobileInputManager.m_InstanceRef.GetJoyStickButtons(i);
			//rotate frog based on most recent key pressed
			if (joybutt != 0)
			{
				m_UpKeyTechnique[i] = true;

				//up and usually forward
				if ((joybutt & (uint)ZJoystickEvent.DigitalButtons.eLeftStickUp) != 0)
				{
					m_Frogs[i].transform.forward = new Vector3(0, 0, 1);
				}
				//down
				else if ((joybutt & (uint)ZJoystickEvent.DigitalButtons.eLeftStickDown) != 0)
				{
					m_Frogs[i].transform.forward = new Vector3(0, 0, -1);
				}
				//left
				else if ((joybutt & (uint)ZJoystickEvent.DigitalButtons.eLeftStickLeft) != 0)
				{
					m_Frogs[i].transform.forward = new Vector3(-1, 0, 0);
				}
				//right
				else if ((joybutt & (uint)ZJoystickEvent.DigitalButtons.eLeftStickRight) != 0)
				{
					m_Frogs[i].transform.forward = new Vector3(1, 0, 0);
				}
			}
			else if (m_UpKeyTechnique[i])
			{
				// Player i gets the sound i steps after SE_FrogJump in the enum, so player 2
				// plays SE_FrogJump + 2. This relies on those sounds being consecutive enum
				// values.
				ZAudioManager.m_InstanceRef.PlaySoundEffectAtPoint((ZAudioManager.ZSoundEffect)((uint)ZAudioManager.ZSoundEffect.SE_FrogJump + i), new Vector3(0, 1, -14.5f));
				m_UpKeyTechnique[i] = false;
			}
		}
	}

	private bool CreateFrogInstance()
	{
		GameObject[] prefabs = ZGameStateManager.m_InstanceRef.GetFrogModels();
		// The array is sized by the prefab count, but only the first numPlayers entries are
		// filled, with one instance of prefab i for player i.
		m_Frogs = new GameObject[prefabs.Length];
		uint numPlayers = ZGameStateManager.m_InstanceRef.GetNumPlayers();
		for (uint i = 0; i < numPlayers; ++i)
		{
			// A missing prefab for any player clears m_Frogs and returns false, so Update tries
			// again next frame.
			if (!prefabs[i])
			{
				m_Frogs = null;
				return false;
			}
			m_Frogs[i] = (GameObject)Instantiate(prefabs[i]);
			
			// Parenting each frog to the screen keeps it under this object.
			m_Frogs[i].transform.parent = transform;
			m_Frogs[i].transform.position = m_FrogLocations[i].position;
		}


		return true;
	}
}

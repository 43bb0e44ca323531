/*
 * Checks a sequence of on-screen direction and A/B presses against m_CodeTrigger. Once every entry
 * has matched in order, it sets the profile unlock flag and saves the player data. Each handler
 * compares its own code with the entry at m_CurrentIndex: a match advances the index, and a
 * mismatch shows an error and starts over from the first entry.
 */
using UnityEngine;
using System.Collections;

public class Mobile_EnterCode : MonoBehaviour 
{
	public enum KCode : int
	{
		NONE = 0,
		UP,
		DOWN,
		LEFT,
		RIGHT,
		A,
		B
	}
	
	public KCode[] m_CodeTrigger;
	
	public GameObject Up;
	public GameObject Down;
	public GameObject Left;
	public GameObject Right;
	public GameObject A;
	public GameObject B;
	
	public TextMesh Msg;
	
	/// <summary>
	/// Position of the next expected entry in m_CodeTrigger. The array must be non-empty, since
	/// every handler indexes it here.
	/// </summary>
	private uint m_CurrentIndex;

	private KCode prevState;
	private bool State;
	
	// Use this for initialization
	void Start () 
	{
		m_CurrentIndex = 0;
	
		Msg.text = "Please enter unlock code";
		
		prevState = KCode.NONE;
		State = false;
	}
	
	void resetState()
	{
		Msg.text = "Incorrect Code. Please retry!";
		m_CurrentIndex = 0;
		
		StartCoroutine ("delayMsg");
	}
	
	/// <summary>
	/// Started by name from resetState; restores the prompt one second later.
	/// </summary>
	IEnumerator delayMsg()
	{
	    yield return new WaitForSeconds(1f);
		Msg.text = "Please enter unlock code";
    }
	
	void successCode()
	{
		ZGameStateManager.m_InstanceRef.m_ProfileData.Unlocked_Contra = true;
		ZGameStateManager.m_InstanceRef.savePlayerData();
		Msg.text = "Congratulations! Contra Unlocked!";
	}
	
	void IncrementCodeIndex()
	{
		m_CurrentIndex += 1;
		
		// With a three-entry code such as UP, UP, DOWN, the third correct press makes the index 3,
		// which wraps it to 0 and unlocks.
		if(m_CurrentIndex >= m_CodeTrigger.Length) 
		{
			// done, success, unlock contra
			m_CurrentIndex = 0;
			successCode();
		}
	}
	
	void onUp ()
	{
		if(m_CodeTrigger[m_CurrentIndex] == KCode.UP) 
		{
			IncrementCodeIndex();
		}
		else 
		{
			resetState();
		}
	}

	void onDown ()
	{
		if(m_CodeTrigger[m_CurrentIndex] == KCode.DOWN) 
		{
			IncrementCodeIndex();
		}
		else 
		{
			resetState();
		}	
	}
	
	void onLeft ()
	{
		if(m_CodeTrigger[m_CurrentIndex] == KCode.LEFT) 
		{
			IncrementCodeIndex();
		}
		else 
		{
			resetState();
		}
	}

	void onRight ()
	{
		if(m_CodeTrigger[m_CurrentIndex] == KCode.RIGHT) 
		{
			IncrementCodeIndex();
		}
		else 
		{
			resetState();
		}
	}
	
	void onA ()
	{
		if(m_CodeTrigger[m_CurrentIndex] == KCode.A) 
		{
			IncrementCodeIndex();
		}
		else 
		{
			resetState();
		}
	}

	void onB ()
	{
		if(m_CodeTrigger[m_CurrentIndex] == KCode.B) 
		{
			IncrementCodeIndex();
		}
		else 
		{
			resetState();
		}
	}
}

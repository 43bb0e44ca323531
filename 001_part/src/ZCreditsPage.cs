/*
 * Rolls the credits: Start turns each m_Strings entry into an object, either the assigned logo or
 * a coloured, scaled clone of m_TextTemplate holding a ZCreditsManager string, and stacks them
 * downward in z by each entry's blank space. Update moves every entry along the template's y axis.
 * Once an entry passes m_FadeOutHeight, its _Color alpha is faded and the entry is destroyed when
 * the alpha drops under 0.01. Destroying the last entry switches the level type and loads the
 * selected level.
 */
using UnityEngine;

public class ZCreditsPage : MonoBehaviour 
{
	public GameObject m_TextTemplate;
	public float m_CreditsSpeed = 1.0f;
	public float m_FadeOutHeight;
	public float m_FadeSpeed = 0.1f;

    [System.Serializable]
    public class ZStringSettings
    {
        public Color m_Color;
        public ZCreditsManager.StringId m_StringId;
		public float m_BlankSpace;
		public GameObject m_Logo;
		public float m_Size = 1.0f;
    }
	
	public ZStringSettings[] m_Strings;
	
	GameObject[] m_Credits;
	uint m_CurrentIndex = 0;
	float m_HeightDelta = 0.0f;
	// Use this for initialization
	void Start ()
	{
		ZGameStateManager.m_InstanceRef.Fade(1.5f, 1.0f, 1.0f);
		m_Credits = new GameObject[m_Strings.Length];
		// This is a running total: with template z at 10 and blank spaces of 0, 2 and 3, the
		// entries sit at z 10, 8 and 5.
		m_HeightDelta = m_TextTemplate.transform.position.z;
		//for the amount of credites to roll
		for (int i = 0; i < m_Credits.Length; ++i)
		{
			//check if it is a logo or a text
			if(m_Strings[i].m_Logo != null)
			{
				//logo assigned to credits
				m_Credits[i] = m_Strings[i].m_Logo;
				//deduct the blank space from delta z
				m_HeightDelta -= m_Strings[i].m_BlankSpace;
				//position the image
				Vector3 pos = m_TextTemplate.transform.position;
				m_Credits[i].transform.position = new Vector3(pos.x, pos.y, m_HeightDelta);
			}
			else
			{
				//create a new text instance
				GameObject temp = (GameObject)Instantiate(m_TextTemplate);
				//sets the color of the text
				temp.renderer.material.SetColor("_Color", m_Strings[i].m_Color);
				//get text mesh
				TextMesh mesh = temp.GetComponent<TextMesh>();
				//sets the text based on the enum
				mesh.text = ZCreditsManager.GetCreditsString(m_Strings[i].m_StringId);
				//deduct the blank space from delta z
				m_HeightDelta -= m_Strings[i].m_BlankSpace;
				//position the text
				Vector3 pos = temp.transform.position;
				temp.transform.position = new Vector3(pos.x, pos.y, m_HeightDelta);
				//scale the text
				temp.transform.localScale = new Vector3(m_Strings[i].m_Size, 
					m_Strings[i].m_Size, m_Strings[i].m_Size);
				//assign it
				m_Credits[i] = temp;
			}
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		float deltaTime = Time.deltaTime;
		//move the text upwards
		for (int i = 0; i < m_Credits.Length; ++i)
		{
			if(m_Credits[i])
			{
				// Moving in the template's space gives every entry the same direction, whatever
				// its own rotation.
				m_Credits[i].transform.Translate(0, m_CreditsSpeed * deltaTime, 0, m_TextTemplate.transform);
				//if passed the fadeout height, fade it out
				if(m_Credits[i].transform.position.z > m_FadeOutHeight)
				{
					//get the current alpha
					float alpha = m_Credits[i].renderer.material.GetColor("_Color").a;
					//if it is faded out, change settings
					if( alpha < 0.01)
					{
						Destroy(m_Credits[i] );
						m_Credits[i] = null;
						// When blank spaces are positive, the last entry is placed lowest, so it
						// is the last to fade and its removal ends the roll.
						if( i == m_Credits.Length-1)
						{
							ZGameStateManager.m_InstanceRef.SetLevelType((uint)ZGameStateManager.LevelType.MENU);
							ZGameStateManager.m_InstanceRef.EmptyListeners();
							ZGameStateManager.m_InstanceRef.LoadSelectedLevel();
						}
					}
					else//fadout
					{
						// The target is the current alpha less m_FadeSpeed times the frame time,
						// so each frame lowers it a little until it reaches the cut-off above.
						ZTween.FadeTo(m_Credits[i], alpha - m_FadeSpeed * deltaTime, 1.0f, 0.0f, "_Color");
					}
					
				}
			}
		}
	}
}

/*
 * Animates one card in a chain of title cards by driving the alpha of its materials' _MainColor
 * with a sine wave for m_Duration seconds. When time runs out, the card hides itself, reports
 * finished and activates m_Next, so the cards play one after another. It can also destroy an
 * attached chain object at that point. Only a card with m_Start set activates itself; the rest
 * wait for their predecessor.
 */
using UnityEngine;


[AddComponentMenu("Zombie/UI/Animated Title Card")]
public class ZAnimatedTitleCardBehaviour : MonoBehaviour
{
	public ZAnimatedTitleCardBehaviour m_Next;
	public ZDestroyChainBehaviour m_DestroyChain;

	public float m_Amplitude = 1.0f;
	public float m_Frequency = 0.1f;
	public float m_Phase = 0.0f;
	public float m_BaseX = 0.1f;
	
	public float m_EaseIn = 0.1f;
	public float m_EaseOut = 0.1f;
	
	public float m_Duration = 6.0f;


	public enum Platform
	{
		All = 0,
		PlayStation3,
		Xbox360,
		Wii,
		Windows,
		Android,
		iOS,
	}
	public Platform m_Platform;

	public bool m_Start = false;
	
	bool m_Skip = false;
	bool m_Active = false;
	
	float m_Timer = 0.0f;
	bool m_Finished = false;



	public bool IsFinished()
	{
		return m_Finished;
	}

	void GotoNextCard()
	{
		m_Finished = true;
		m_Active = false;
		SetMeshAlpha(this.gameObject, 0.0f);
		if(m_Next)
		{
			m_Next.m_Active = true;
		}

		if(m_DestroyChain)
		{
			m_DestroyChain.DestroyChain();
		}

	}

	public void Setup()
	{
		if(m_Start)
		{
			// Clearing m_Start means a second Setup call, such as Unity's Start after an external
			// call, does not reset the timer.
			m_Start = false;
			m_Active = true;
			m_Timer = 0.0f;			
		}
	}

	// Use this for initialization
	void Start ()
	{
		Setup();
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(m_Active)
		{
			if(m_Skip)
			{
				GotoNextCard();
			}
			else
			{
				m_Timer += Time.deltaTime;
				
				if( m_Timer > m_Duration)
				{
					GotoNextCard();
				}
				else if( m_Timer >= 0.0f)
				{
					// With the default values at m_Timer 2.5: f2 = 0.25, x = 0.25, y = 1, so alpha
					// = 1.1. The wave repeats every 1 / m_Frequency seconds.
					float f2 =  (m_Timer+ m_Phase) * m_Frequency;
					float x = f2 - Mathf.Floor(f2);
					float y = Mathf.Sin(x * 2.0f * Mathf.PI);
	
					float final = (m_Amplitude * y) + m_BaseX;
					
					SetMeshAlpha(this.gameObject, final);
				}
			}
		}
	}
	
	void SetMeshAlpha(GameObject gobj, float alpha)
	{
		MeshRenderer mrend = gobj.GetComponent<MeshRenderer>();		
		foreach (Material mtrl in mrend.materials) 
		{
			if( mtrl.HasProperty("_MainColor") == true)
			{
				Color col = mtrl.GetColor("_MainColor");
				col.a = alpha;
				mtrl.SetColor("_MainColor", col);
			}
		}
	}

}

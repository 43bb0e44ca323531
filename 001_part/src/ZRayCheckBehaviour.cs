/*
 * Each LateUpdate, casts rays along x for hazards beside the player. A hit on a Train-tagged
 * object is stored, and Update then pushes the player while beside it. Any other hit sends the
 * player back to spawn, sends Death and removes a life; with no lives left it drops the player far
 * below and shows the lose text. OnTriggerGoal counts down five goals to the win text.
 */
using UnityEngine;

[AddComponentMenu("Zombie/Ray Check Behaviour")]
public class ZRayCheckBehaviour : MonoBehaviour
{
	public Transform m_Spawn;
	public Transform m_Player;
	public TextMesh m_Text;
	public float m_Range = 64.0f;
	public GameObject[] m_Lifes = new GameObject[4];
	public GameObject m_DeathEffect;
	public GameObject m_PlayerGO;

	private int m_Lives = 4;
	private int m_Goals = 5;
	private GameObject m_Train;
	private Vector3 m_TrainOffset;
	
	void Update()
	{
		if( m_Train )
		{
			float x = m_Train.transform.position.x;
			float x1 = m_Player.transform.position.x;
			float z = m_Train.transform.position.z;
			float z1 = m_Player.transform.position.z;
			
			// Beside the train means within 700 units in z with the train further along x. The
			// push is 10 units per frame.
			if( z1 < z + (700.0f) && z1 > z - (700.0f) && x > x1 )
			{
				m_Player.transform.Translate( 10.0f, 0.0f, 0.0f );
			}
		}
	}
	
	void Hit( RaycastHit hit )
	{
		if( m_Player && m_Spawn )
		{	
			GameObject go = hit.collider.gameObject;
			
			if( go && go.CompareTag( "Train" ) )
			{
				m_Train = go;
				if( Debug.isDebugBuild )
				{
					Debug.Log( "All aboard the crazy train.", this );
				}
			}
			else
			{
				m_Train = null;
				
				if( m_DeathEffect )
				{
					Vector3 pos = transform.position;
					pos.y += 10*64.0f;
			        GameObject effect = (GameObject) Instantiate(m_DeathEffect, pos, transform.localRotation );
					Destroy( effect, 3.0f );
				}
				
				m_Player.position = m_Spawn.position;
				m_Player.SendMessage("Death", SendMessageOptions.DontRequireReceiver);
				
				if( m_Lives > 0 )
				{
					m_Lives--;
					// Lives are decremented before indexing, so four lives hide icons 3, 2, 1 and
					// 0 in turn, and the fifth hit takes the else branch.
					if( m_Lifes[m_Lives] )
					{
						m_Lifes[m_Lives].renderer.enabled = false;
					}
				}
				else
				{
					m_Player.transform.Translate( 0.0f, -16*64.0f, 0.0f );
					if( m_Text )
					{
						m_Text.text = "YOU IS LOSE";
					}
				}
				
			}
		}
	}
	
	void LateUpdate()
	{
		Vector3 leftCheck = new Vector3( -1.0f, 0.0f, 0.0f );
		Vector3 rightCheck = new Vector3( 1.0f, 0.0f, 0.0f );
		RaycastHit hit;

		bool hasHit = Physics.Raycast( transform.position, leftCheck, out hit, m_Range );
		// The right ray is cast only when the left one misses, so hit holds whichever ray struck.
		hasHit = hasHit || Physics.Raycast( transform.position, rightCheck, out hit, m_Range );
		
		if( hasHit )
		{
			if( Debug.isDebugBuild )
			{
				Debug.Log( "HIT", this );
			}
			
			Hit( hit );
		}
		else
		{
			Vector3 vRay = new Vector3( 0.5f, 0.0f, 0.5f );
			hasHit = Physics.Raycast( transform.position, vRay, out hit, m_Range );
			
			if( hasHit )
			{
				GameObject go = hit.collider.gameObject;
				
				if( go && go.tag != "Goal" )
				{
				}
			
			}
		}
	}

	private void OnTriggerDeath()
	{
		m_Train = null;
		m_Player.SendMessage("Death", SendMessageOptions.DontRequireReceiver);
		m_Player.position = m_Spawn.position;

		if( m_Lives > 0 )
		{
			m_Lives--;
			if( m_Lifes[m_Lives] )
			{
				// Unlike Hit, this moves the life icon down 128 units instead of hiding its
				// renderer.
				m_Lifes[m_Lives].transform.Translate( 0.0f, -10*64.0f/5, 0.0f );
			}
		}
		else
		{
			m_Player.transform.Translate( 0.0f, -16*64.0f, 0.0f );
			if( m_Text )
			{
				m_Text.text = "YOU IS LOSE";
			}
		}
	}
	
	private void OnTriggerGoal()
	{
		m_Goals--;
		if( m_Goals == 0 )
		{
			if( m_Text )
			{
				m_Text.text = "YOU IS WIN";
			}
			if( Debug.isDebugBuild )
			{
				Debug.Log( "Winnar", this );
			}
			m_Player.transform.Translate( 0.0f, -16*64.0f, 0.0f );
		}
	}
}

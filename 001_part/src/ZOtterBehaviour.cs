/*
 * Drives an otter through a delegate state machine: Update invokes whichever of Move, Dive, Wait
 * or Rise is stored in m_State, and each state swaps in the next. The otter swims along +x and
 * wraps from past 12 back to -18 until OnCollide starts a dive. After sinking to m_Dive and
 * waiting m_Wait, it teleports beside one of m_Platforms and rises while drifting at that
 * platform's path speed. All motion uses the game manager's time scale, so a scale of 0 freezes
 * every state.
 */
using UnityEngine;

public class ZOtterBehaviour : MonoBehaviour
{
	public OtterState m_Teleport;
	public ZSyncPathAgentBehaviour m_PathAgent;
	private OtterState m_State;
	/// <summary>
	/// Height at which a dive ends and the underwater wait begins.
	/// </summary>
	public float m_Dive = 0.1f;
	public float m_DiveSpeed = 3.0f;
	private float m_Speed = 4.0f;
	public float m_Wait = 2.0f;
	public global::System.Collections.Generic.List<ZPathPlatformBehaviour> m_Platforms = new global::System.Collections.Generic.List<ZPathPlatformBehaviour>();
	private float m_WaitTimer;
	private float m_PlatformSpeed = 1.0f;
	
	public delegate void OtterState();
	
	// Use this for initialization
	private void Start()
	{
		m_State = new OtterState(this.Move);
		m_Teleport = new OtterState(this.Teleport);
		// Forward is forced to +x so that Move, Dive and Rise all advance along world x.
		base.transform.forward = new Vector3(1.0f, 0.0f, 0.0f);
	}
	
	private void Update()
	{
		m_State();
	}
	
	private void Move()
	{
		float delta = Time.deltaTime * ZGameStateManager.m_InstanceRef.GetTimeScale() * m_Speed;
		base.transform.position += base.transform.forward * delta;
		// Example: at x = 12.1 the otter jumps to x = -18 and keeps its y and z.
		if (base.transform.position.x > 12.0f)
		{
			TeleportWrap();
		}
	}
	
	private void Dive()
	{
		float delta = Time.deltaTime * ZGameStateManager.m_InstanceRef.GetTimeScale() * m_Speed;
		base.transform.position += base.transform.forward * delta;
		float y = base.transform.position.y - Time.deltaTime * ZGameStateManager.m_InstanceRef.GetTimeScale() * m_DiveSpeed;
		base.transform.position = new Vector3(base.transform.position.x, y, base.transform.position.z);
		if (y <= m_Dive)
		{
			m_WaitTimer = m_Wait;
			m_State = new OtterState(this.Wait);
		}
	}
	
	private void Rise()
	{
		float delta = Time.deltaTime * ZGameStateManager.m_InstanceRef.GetTimeScale() * m_PlatformSpeed;
		base.transform.position += base.transform.forward * delta;
		// Rises at half the dive speed while moving at m_PlatformSpeed, so it keeps pace with the
		// platform it was placed beside.
		float y = base.transform.position.y + Time.deltaTime * ZGameStateManager.m_InstanceRef.GetTimeScale() * m_DiveSpeed * 0.5f;
		base.transform.position = new Vector3(base.transform.position.x, y, base.transform.position.z);
		if (y >= 1.0f)
		{
			// Clamped to exactly 1 so the overshoot from the last frame does not carry into Move.
			base.transform.position = new Vector3(base.transform.position.x, 1.0f, base.transform.position.z);
			m_State = new OtterState(this.Move);
		}
	}
	
	private void Wait()
	{
		if (0.0f < m_WaitTimer)
		{
			m_WaitTimer -= Time.deltaTime * ZGameStateManager.m_InstanceRef.GetTimeScale();
		}
		else
		{
			m_Teleport = new OtterState(this.Teleport);
			m_State = new OtterState(this.Rise);
			Teleport();
		}
	}
	
	public void OnCollide()
	{
		m_State = new OtterState(this.Dive);
	}
	
	private void TeleportWrap()
	{
		base.transform.position = new Vector3(-18.0f, base.transform.position.y, base.transform.position.z);
	}
	
	private void Teleport()
	{
		// m_Platforms must hold at least one entry, otherwise the indexing below fails.
		int index = UnityEngine.Random.Range(0, m_Platforms.Count);
		BoxCollider collider = m_Platforms[index].GetComponent<BoxCollider>();
		// Places the otter 2 units past the collider's right edge. Example: a platform at x = -6
		// with a 4-wide collider gives -6 + 2 + 2 = -2.
		float posX = m_Platforms[index].transform.position.x + 2.0f + (collider.bounds.size.x * 0.5f);
		float posZ = m_Platforms[index].transform.position.z;
		base.transform.position = new Vector3(posX, base.transform.position.y, posZ);
		
		ZSyncPathAgentBehaviour pathAgent = m_Platforms[index].GetComponent<ZSyncPathAgentBehaviour>();
		// A platform without a path agent keeps the speed left from the previous teleport.
		if (pathAgent)
		{
			m_PlatformSpeed = pathAgent.m_Path.m_Speed;
		}
		
		int count = 0;
		// While the otter and the current candidate platform both lie at positive x, the otter is
		// placed beside successive platforms in list order, wrapping at the end. count limits this
		// to one pass over the list.
		while (0.0f < base.transform.position.x && count < m_Platforms.Count && 0.0f < m_Platforms[index].transform.position.x)
		{
			collider = m_Platforms[index].GetComponent<BoxCollider>();
			posX = m_Platforms[index].transform.position.x + 2.0f + (collider.bounds.size.x * 0.5f);
			posZ = m_Platforms[index].transform.position.z;
			base.transform.position = new Vector3(posX, base.transform.position.y, posZ);
			
			pathAgent = m_Platforms[index].GetComponent<ZSyncPathAgentBehaviour>();
			if (pathAgent)
			{
				m_PlatformSpeed = pathAgent.m_Path.m_Speed;
			}
			
			++index;
			if (m_Platforms.Count <= index)
			{
				index = 0;
			}
			
			++count;
		}
	}
	
	private void WaitTeleport()
	{
		
	}
}

using UnityEngine;

/// <summary>
/// Behavior for the pick up. This thing will slide along the ground and when 
/// the player slides into it, the thing will stick to the player and enable a 
/// jump and glide ability
/// </summary>
public class ZLadyFrogPickup : MonoBehaviour 
{
	// Handle to the player
	private GameObject m_Player;
	// Maximum distance the pickup can travel
	public float m_MaxX;
	// Minimum distance the pickup can travel
	public float m_MinX;
	// Velocity to move the pickup on the X axis.
	public float m_VelocityX;
	
	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Don't update if we just start the level or the game is paused
		if (ZGameStateManager.m_InstanceRef.GetGameState() == ZGameStateManager.GameState.MENU 
			|| ZGameStateManager.m_InstanceRef.GetGameState() == ZGameStateManager.GameState.OPTIONS)
		{
			SafeDestroy();
			return;
		}
		
		// Updeat rate for the pickup
		float frameTime = Time.deltaTime * ZGameStateManager.m_InstanceRef.GetTimeScale();
		
		// Stick the thing on the player and make it rotate with player
		if (m_Player)
		{
			this.transform.position = new Vector3(m_Player.transform.position.x, m_Player.transform.position.y + 10.0f, m_Player.transform.position.z);
			this.transform.rotation = m_Player.transform.rotation;
		}
		else
		{
			// Don't update when you go past the bounds set for the pickup
			if(this.transform.position.x <= m_MinX || this.transform.position.x >= m_MaxX)
			{
				SafeDestroy();
			}
			else
			{
				this.transform.position = new Vector3(this.transform.position.x +(m_VelocityX * frameTime), this.transform.position.y, this.transform.position.z);
			}
			
		}
		
	}
	
	/// <summary>
	// Safely destroys our object, by first freeing references it has
	/// </summary>
	void SafeDestroy()
	{
		if (m_Player && gameObject)
		{
			m_Player = null;
		}
		
		if (this != null)
		{
			Destroy(gameObject);
		}
		
	}
	
	/// <summary>
	// Remove the reference to the player
	/// </summary>
	void RemoveFromPlayer()
	{
		if (m_Player)
		{
			m_Player = null;
		}
	}
	
	void OnTriggerEnter(Collider other)
	{
		if (other.tag == "Player" && m_Player)
		{
			return;
		}
		
		//Filter any tagged objects we dont care about
		if (other.tag == "Player" && m_Player == null)
		{
			m_Player = other.gameObject;
		}
	}
	
	
	public void OnPlayerDeath()
	{
		SafeDestroy();
	}
	/// <summary>
	/// Called when the player passes the goal trigger, lets the pickup destroy itself
	/// </summary>
	public void OnGoalTrigger()
	{
		if (m_Player)
		{
			//Get the player's frog pickup script and tell it about the lady frog
			ZFrogPickupBehavior player = m_Player.GetComponent<ZFrogPickupBehavior>();
			player.LadyFrogPickup();
		}
		
		SafeDestroy();
	}
}

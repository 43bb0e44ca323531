/*
 * Goal trigger that the first player to reach claims: that player's own goal model is shown and
 * that player's particle burst plays. Any player who enters after that is sent to the death volume
 * handler. Start builds per-player copies of the models and particles from the game state manager
 * and hands this goal to RegisterGoal. The round start, restart and start-screen events hide the
 * copies and clear m_Triggered. OnTriggerEnter passes an unclaimed player to OnGoalEnter, and
 * LateTrigger makes the claim.
 */
using UnityEngine;

/// <summary>
/// Neo Goal trigger
/// </summary>
[AddComponentMenu("Zombie/Trigger/Neo Goal Behaviour")]
public class ZNeoGoalTriggerBehaviour : MonoBehaviour, ZIGameStateListener
{
	public Renderer m_ViewModel;
	
	public SkinnedMeshRenderer m_ViewSkinnedModel;

	private bool m_Triggered = false;
	/// <summary>
	/// These arrays have four slots indexed by player id, so GetNumPlayers and the number of
	/// goal-particle prefabs must each stay at four or fewer.
	/// </summary>
	private GameObject[] m_ViewModels = new GameObject[4];
	private GameObject[] m_GoalParticles = new GameObject[4];
	//
	// Events that this object need to respond too
	// When the round starts reset the object
	//==========================================================================
	public void OnStartRoundEvent()
	{
		for(int i = 0; i < m_ViewModels.Length; i++)
		{
			if(m_ViewModels[i] != null)
			{
				m_ViewModels[i].SetActiveRecursively(false);				
			}			
		}
		// Clearing the flag reopens the goal, so the next player to arrive can claim it.
		m_Triggered = false;
		if(m_ViewModel != null)
		{
			// The shared model stays hidden until TriggerModel shows it again.
			m_ViewModel.renderer.enabled = false;												
		}

		if(m_ViewSkinnedModel != null)
		{
			m_ViewSkinnedModel.enabled = false;												
		}
	}
	private static Color m_EditorColor = new Color(0.25f, 0.5f, 0.0f, 1.0f);
	void OnDrawGizmos ()
	{
		// Shows the outlines of certain elements in the scene
		Gizmos.color = m_EditorColor;
		BoxCollider collider = GetComponent<BoxCollider>();
		if (collider)
		{
			Gizmos.DrawWireCube(transform.position + collider.center, collider.size);
		}
	}
	public void OnRestartGameEvent()
	{
		for(int i = 0; i < m_ViewModels.Length; i++)
		{
			if(m_ViewModels[i] != null)
			{
				m_ViewModels[i].SetActiveRecursively(false);				
			}			
		}
		m_Triggered = false;
		if(m_ViewModel != null)
		{
			m_ViewModel.renderer.enabled = false;												
		}	
		
		if(m_ViewSkinnedModel != null)
		{
			m_ViewSkinnedModel.enabled = false;												
		}
		
	}
	
	public void OnStartGameEvent()
	{
		
	}
	
	public void OnStartScreenEnter()
	{
		for(int i = 0; i < m_ViewModels.Length; i++)
		{
			if(m_ViewModels[i] != null)
			{
				m_ViewModels[i].SetActiveRecursively(false);				
			}			
		}
		// Unlike the other reset events, this one leaves the shared renderers as they are.
		m_Triggered = false;
	}
	
	public void OnRoundEndEvent()
	{
		
	}
	
	public void OnGameEndEvent()
	{
		
	}
#region Monobehaviour Methods					
	//
	// Create the goal models and particles for each player
	//==========================================================================
	void Start ()
	{
		for(uint i = 0; i < ZGameStateManager.m_InstanceRef.GetNumPlayers(); i++)
		{
			GameObject model = ZGameStateManager.m_InstanceRef.GetGoalMesh(i);
			// Each copy stays hidden under this trigger until LateTrigger shows the one whose
			// index matches the claiming player's id.
			m_ViewModels[i] = (GameObject)GameObject.Instantiate(model);
			m_ViewModels[i].transform.parent = this.transform;
			m_ViewModels[i].transform.position = this.transform.position;
			m_ViewModels[i].SetActiveRecursively(false);
		}
		
		GameObject[] goalParticles = ZGameStateManager.m_InstanceRef.GetGoalParticles();
		
		for(int i = 0; i < goalParticles.Length; i++)
		{
			m_GoalParticles[i] = (GameObject)GameObject.Instantiate(goalParticles[i]);
			m_GoalParticles[i].transform.parent = this.transform;
			m_GoalParticles[i].transform.localPosition = Vector3.zero;
			
			ParticleEmitter[] pe = m_GoalParticles[i].GetComponentsInChildren<ParticleEmitter>();
			foreach(ParticleEmitter particle in pe)
			{
				// The emitter is stopped and given a disabled one-shot, so the burst plays only
				// when LateTrigger enables and starts it.
				particle.emit = false;
				ZParticleOneShot particleOneShot = particle.gameObject.AddComponent<ZParticleOneShot>();
				particleOneShot.enabled = false;
			}
		}
		
		ZGameStateManager.m_InstanceRef.RegisterGoal(this);
	}
#endregion
#region ZGoalTrigger Methods
	public bool GetTriggered()
	{
		return m_Triggered;
	}
	/// <summary>
	/// This marks the goal as claimed and shows the shared model, but no per-player copy or
	/// particles.
	/// </summary>
	public void TriggerModel()
	{
		if(m_ViewModel != null)
		{
			m_ViewModel.renderer.enabled = true;		
		}

		if(m_ViewSkinnedModel != null)
		{
			m_ViewSkinnedModel.enabled = true;		
			if(m_ViewSkinnedModel.animation)
			{
				m_ViewSkinnedModel.animation.Play("Idle");	
			}
		}
		
		m_Triggered = true;
	}

	//Called when something collides with this trigger		
	void OnTriggerEnter (Collider other)
	{
		//Filter any tagged objects we dont care about
		if (other.gameObject.tag == "Player")
		{
			//Get Player script and send message that the player has been hit
			ZPlayerStateBehaviour player = (ZPlayerStateBehaviour)other.gameObject.GetComponent("ZPlayerStateBehaviour");
			// Once the goal is claimed, it acts as a death volume for every player who enters.
			if(m_Triggered)
			{
				player.OnEnterDeathVolume(gameObject);
			}
			else if (player)
			{
				// A player whose m_GoalTrigger is already set is ignored here.
				if(player.m_GoalTrigger)
				{
					return;
				}
				player.OnGoalEnter(gameObject);
			}
		}
	}
	
	/// <summary>
	/// Returns true only when this call claims the goal. If the goal is already claimed, the player
	/// is sent to OnEnterDeathVolume and it returns false. For a dying player it returns false and
	/// changes nothing.
	/// </summary>
	public bool LateTrigger(ZPlayerStateBehaviour player)
	{
		if(m_Triggered)
		{
			player.OnEnterDeathVolume(gameObject);
			return false;
		}
		if (!player.m_Dying)
		{
			// A missing model for this id still lets the claim go through, just without visuals.
			if(m_ViewModels[player.m_PlayerId] != null)
			{
				
				m_ViewModels[player.m_PlayerId].SetActiveRecursively(true);
				if(m_GoalParticles[player.m_PlayerId] != null)
				{
					ZParticleOneShot[] psos = m_GoalParticles[player.m_PlayerId].GetComponentsInChildren<ZParticleOneShot>();
					foreach(ZParticleOneShot particleOneShot in psos)
					{
						particleOneShot.enabled = true;
						particleOneShot.Start();
					}
				}
			}
			m_Triggered = true;		
			return true;
		}	
		return false;
	}
#endregion
}

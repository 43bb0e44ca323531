/*
 * Flips a croc mouth between shut (index 0) and open (index 1) every m_Pause seconds of scaled
 * game time, by playing clips from m_AnimSelected or by swapping which m_Mesh renderer is visible,
 * and enables the death volume's collider only while shut.
 */
using UnityEngine;

public class ZCrocMouthBehavior : MonoBehaviour 
{
	// Declare References
	public Animation m_Animation;
	public GameObject[] m_Mesh;
	public string[] m_AnimSelected;
	public AnimationBlendMode m_Blend;
	public float m_Speed = 1f;
	public float m_Pause = 2f;
	float m_Wait;		  									// Time Count
	/// <summary>
	/// Only ever 0 or 1, flipped with XOR, so m_AnimSelected and m_Mesh each need at least two
	/// entries.
	/// </summary>
	uint m_AnimIndex;    									// Animation Index
	ZMovingDeathVolumeBehaviour m_DeathVolume;

	// Use this for initialization
	void Start () 
	{
		if( null == m_Mesh || m_Mesh.Length <= 0)					//	check to see if we don't have an alternate means of animating the croc mouth
			m_Animation = gameObject.transform.parent.gameObject.GetComponentInChildren<Animation>();   //	find the runtime animation in the construcdtion croc

		if( null != m_Animation)
			m_Animation["Swim"].blendMode = m_Blend;

		if( null != m_Mesh && m_Mesh.Length > 0)		//	check to see if we have an alternate means of animating the croc mouth
		{
			m_Mesh[0].renderer.enabled = false;
			m_AnimIndex = 1;
		}

		m_DeathVolume = GetComponent<ZMovingDeathVolumeBehaviour>();
		m_DeathVolume.gameObject.collider.enabled = (m_AnimIndex == 0);

		// Keeps the current clip's speed in step with the game's time scale, and is removed again
		// in OnDestroy.
		ZGameStateManager.m_InstanceRef.m_TimeScaleObjects += OnTimeScaleChange;
		m_Wait = m_Pause;
	}

	public void OnTimeScaleChange()
	{
		if( m_Animation)
			m_Animation[m_AnimSelected[m_AnimIndex]].speed = m_Speed * ZGameStateManager.m_InstanceRef.GetTimeScale();
	}

	// Update is called once per frame
	void Update () 
	{
		// tick off time until pause is over
		if( m_Wait <= 0)
		{
			m_Wait = m_Pause;
			if( m_Animation)
			{
				m_Animation["Swim"].blendMode = m_Blend;
				// For example, 1 ^ 1 gives 0 (shut, collider on), then 0 ^ 1 gives 1 (open,
				// collider off).
				m_AnimIndex = m_AnimIndex ^ 1u;
				m_DeathVolume.gameObject.collider.enabled = (m_AnimIndex == 0);
				m_Animation.Play(m_AnimSelected[m_AnimIndex]);
				
				m_Animation.Blend("Swim");
			}
			else if ( null != m_Mesh)
			{
				// Hides the current mesh before the index flips, so exactly one of the two meshes
				// stays visible.
				m_Mesh[m_AnimIndex].renderer.enabled = false;
				m_AnimIndex = m_AnimIndex ^ 1u;

				m_Mesh[m_AnimIndex].renderer.enabled = true;
				m_DeathVolume.gameObject.collider.enabled = (m_AnimIndex == 0);
			}
		}
		else
			m_Wait -= Time.deltaTime * ZGameStateManager.m_InstanceRef.GetTimeScale();
	}

	void OnDestroy()
	{
		ZGameStateManager.m_InstanceRef.m_TimeScaleObjects -= OnTimeScaleChange;
	}

}

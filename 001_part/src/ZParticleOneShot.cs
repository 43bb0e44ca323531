/*
 * Emits particles for one maxEnergy span of game time, then stops emitting and deactivates the
 * whole object. Re-enabling the object restarts the burst.
 */
using UnityEngine;

public class ZParticleOneShot : MonoBehaviour
{
	private ParticleEmitter m_Emitter;
	private float m_Wait;
	
	public void Start()
	{
		m_Emitter = base.gameObject.GetComponent<ParticleEmitter>();
		m_Emitter.emit = true;
		m_Wait = m_Emitter.maxEnergy;
	}
	
	void OnEnable()
	{
		// Unity calls OnEnable before the first Start, when the emitter is not cached yet, so
		// Start handles that first run.
		if (m_Emitter)
		{
			m_Emitter.emit = true;
			m_Wait = m_Emitter.maxEnergy;
		}
	}
	
	void Update()
	{
		if (0.0f >= m_Wait)
		{
			m_Emitter.emit = false;
			m_Emitter.gameObject.SetActiveRecursively(false);
		}
		else
		{
			m_Wait -= Time.deltaTime * ZGameStateManager.m_InstanceRef.GetTimeScale();
		}
	}
}

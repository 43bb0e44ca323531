/*
 * Pops a hazard out along m_Axis after a delay. Start sinks it by m_Duck, Update raises it back
 * once m_AttackTime of scaled game time has passed, and then destroys it m_DespawnTime later. It
 * kills a player only while raised.
 */
using UnityEngine;

public class ZCrocTriggerBehavior : MonoBehaviour {

    public Vector3 m_Axis = new Vector3(1, 0, 0); //Disregard y axis.
    public float m_Duck = 0.0f;
    public float m_AttackTime = 1.5f;
    float m_WaitTime = 0;
    bool m_Moved = false;
    public float m_DespawnTime = 1.0f;

    // Use this for initialization
	void Start () 
    {
        transform.position += (m_Axis * -m_Duck);
        m_WaitTime = m_AttackTime;
        m_Moved = false;
	}
	
	// Update is called once per frame
	void Update () 
    {
        // With the default times and a time scale of 1, the hazard rises at 1.5 s and is destroyed
        // at 2.5 s.
        m_WaitTime -= Time.deltaTime * ZGameStateManager.m_InstanceRef.GetTimeScale();

        if (m_WaitTime <= 0 && !m_Moved)
        {
            transform.position += (m_Axis * m_Duck);
            m_Moved = true;
            m_WaitTime = m_DespawnTime;
        }
        else 
            if(m_WaitTime <= 0 && m_Moved)
            {
                Destroy(gameObject);
            }
                
	}

    void OnTriggerEnter(Collider other)
    {
        // Contact before the rise is harmless.
        if (!m_Moved)
        {
            return;
        }

        if (other.tag == "Player")
        {
            ZPlayerStateBehaviour state = (ZPlayerStateBehaviour)other.gameObject.GetComponent("ZPlayerStateBehaviour");
            if (state)
            {
                state.OnEnterDeathVolume(gameObject);
            }
        }
    }
}

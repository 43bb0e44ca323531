using UnityEngine;

public class ZDespawn : MonoBehaviour {
    public float m_Despawn;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
    void Update()
    {
        m_Despawn -= Time.deltaTime * ZGameStateManager.m_InstanceRef.GetTimeScale();
        if (m_Despawn <= 0)
        {
            Destroy(gameObject);
        }
    }
}

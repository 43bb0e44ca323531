using UnityEngine;

public class ZDecoSpinner : MonoBehaviour {

	public float m_Yaw = 1.0f;
	
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		transform.Rotate(0f, m_Yaw, 0f);
		
	}
}

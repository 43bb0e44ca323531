/*
 * While the right stick is pushed past a small dead zone, rendering switches from the scene camera
 * to m_Camera, which rises or falls between m_Start's and m_End's heights. On release it parks at
 * m_End and the scene camera returns.
 */
using UnityEngine;

[AddComponentMenu("Zombie/Input/Camera Scrubber")]

public class ZInGameCameraScrubber : MonoBehaviour {
	public Camera m_SceneCamera;
	public Camera m_Camera;
	public Transform m_Start;

	public Transform m_End;

	private string m_StickX = "RightStickX";
	private string m_StickY = "RightStickY";

	void Start () {
	}

	void Update () {
		Vector3 stickPos = new Vector3( Input.GetAxis( m_StickX ), 0.0f, Input.GetAxis( m_StickY ) );

		if( stickPos.magnitude > 0.1f ) {
			m_Camera.enabled = true;
			m_SceneCamera.enabled = false;

			float oneHalf = Mathf.Clamp01( stickPos.magnitude );
			float zeroHalf = 1.0f - oneHalf;

			// Only height is blended; x and z stay at m_End's.
			Vector3 endPos = new Vector3(m_End.transform.position.x, zeroHalf * m_Start.transform.position.y + oneHalf * m_End.transform.position.y, m_End.transform.position.z);
			m_Camera.transform.position = endPos;

		}
		else {
			m_Camera.transform.position = m_End.transform.position;
			m_Camera.enabled = false;
			m_SceneCamera.enabled = true;
		}
	}
}

/*
 * Moves a camera from its starting spot toward m_End, widening its field of view as far as the
 * right stick is pushed, and snaps back on release. Start records the start position and FOV that
 * Update blends against each frame.
 */
using UnityEngine;

[AddComponentMenu("Zombie/Input/Camera Scrubber Travel")]

public class ZCameraScrubberTravel : MonoBehaviour {
	public Camera m_Camera;

	public float m_StartFov = 76.0f;
	public float m_EndFov = 90.0f;

	private Vector3 m_StartPos;
	public Transform m_End;

	private string m_StickX = "RightStickX";
	private string m_StickY = "RightStickY";

	void Start () {
		// Replaces the inspector value, so the blend starts from the camera's own FOV.
		m_StartFov = m_Camera.fieldOfView;
		m_StartPos = m_Camera.transform.position;
	}

	void Update () {
		Vector3 stickPos = new Vector3( Input.GetAxis( m_StickX ), 0.0f, Input.GetAxis( m_StickY ) );

		if( stickPos.magnitude > 0.1f ) {
			// A stick deflection of 0.5 gives a halfway blend; diagonals above 1 are clamped to
			// the end.
			float oneHalf = Mathf.Clamp01( stickPos.magnitude );
			float zeroHalf = 1.0f - oneHalf;

			Vector3 endPos = new Vector3(zeroHalf * m_StartPos.x + oneHalf * m_End.transform.position.x, zeroHalf * m_StartPos.y + oneHalf * m_End.transform.position.y, zeroHalf * m_StartPos.z + oneHalf * m_End.transform.position.z);
			m_Camera.transform.position = endPos;

			m_Camera.fieldOfView = zeroHalf * m_StartFov + oneHalf * m_EndFov;
		}
		else {
			m_Camera.transform.position = m_StartPos;
			m_Camera.fieldOfView = m_StartFov;
		}
	}
}

using UnityEngine;

/// <summary>
/// Rotates our objects in the scene
/// </summary>
public class ZRotateObject : MonoBehaviour 
{
	public float YawRotationRate; // Degrees per second
	
	public float RollRotationRate; // Degrees per second
	
	public float PitchRotationRate; // Degrees per second

	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Pitch rotation
		transform.Rotate(Vector3.right * Time.deltaTime * PitchRotationRate);
		
		// Yaw rotation
		transform.Rotate(Vector3.up * Time.deltaTime * YawRotationRate);
		

		// Roll rotation
		transform.Rotate(Vector3.forward * Time.deltaTime * RollRotationRate);
		
		
		
	}
}

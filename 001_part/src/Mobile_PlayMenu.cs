using UnityEngine;

public class Mobile_PlayMenu : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{

	
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
}

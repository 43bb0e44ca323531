using UnityEngine;

public class Mobile_MainMenu : MonoBehaviour 
{	
	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
}

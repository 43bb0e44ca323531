/*
 * Builds the lanes of moving objects for each round. It loads a trolley prefab and a
 * round-settings prefab from Resources, gathers the ZSyncPathBehaviour objects whose names start
 * with "Path" and sorts them by z. It then fills each path with agents counted and spaced by the
 * current round's settings. LoadTrolleySettings and LoadRoundSettings must run before Init, since
 * SetupPaths reads m_Trolleys, m_Croc, m_Otter and m_RoundSettings. OnNextRound destroys the
 * agents and otter, then rebuilds for the new round number, which indexes m_RoundSettings.
 */
using UnityEngine;
using System.Collections.Generic;

public class ZPathManager
{
	
	public GameObject m_Croc;
	public GameObject m_Otter;
	
	public ZTrolleySettings m_Trolleys;
	
	/// <summary>
	/// Filled by LoadRoundSettings, one entry per child of the loaded prefab; a prefab with more
	/// than five children overruns the array.
	/// </summary>
	public ZPathSettings[] m_RoundSettings = new  ZPathSettings[5];
	
	private ZSyncPathBehaviour[] m_Paths = new ZSyncPathBehaviour[11];
	
	private int m_Round = 0;
	
	/// <summary>
	/// Takes the first model of the child clusters named "Croc" and "Otter". The per-path trolley
	/// models come from the ZTrolleySettings on the prefab root.
	/// </summary>
	public  void LoadTrolleySettings( string TrolleyType )
	{
		GameObject temp = (GameObject)GameObject.Instantiate(Resources.Load( "Trolleys/" + TrolleyType ));
		m_Trolleys = temp.GetComponent<ZTrolleySettings>();
		
		ZTrolleyCluster[] tempTrolleys = temp.GetComponentsInChildren<ZTrolleyCluster>();
		foreach (ZTrolleyCluster t in tempTrolleys) 
		{
			if( t.name == "Croc")
			{
				m_Croc = t.m_Models[0];
			}
			else if( t.name == "Otter" )
			{
				m_Otter = t.m_Models[0];
			}
		}
	}
	
	public void LoadRoundSettings( string RoundType )
	{
		GameObject temp = (GameObject)GameObject.Instantiate(Resources.Load( RoundType ));
		for (int i = 0; i < temp.transform.childCount; i++) 
		{
			m_RoundSettings[i] = temp.transform.GetChild(i).GetComponent<ZPathSettings>();
		}
	}
	
	public void Init()
	{ 
		m_Round = (int)ZGameStateManager.m_InstanceRef.GetRoundNumber();
		
		ZSyncPathBehaviour[] tempPaths = (ZSyncPathBehaviour[])GameObject.FindObjectsOfType(typeof(ZSyncPathBehaviour));
		List<ZSyncPathBehaviour> paths = new List<ZSyncPathBehaviour>();
		
		for (int i = 0; i < tempPaths.Length; i++)
	    {
        	if (tempPaths[i].name.StartsWith("Path") && tempPaths[i].name != "Snake" && tempPaths[i].name != "_CameraPath")
		    {
                paths.Add(tempPaths[i]);            
            }		
        }
		
		m_Paths = Sort(paths).ToArray();
		
		SetupPaths();
	}
	
	/// <summary>
	/// Mirrors five entries between slots 0-4 and 6-10, both in the trolley list and in every
	/// round's path settings. False copies the low block up and true copies the high block down;
	/// slot 5 is left as it is.
	/// </summary>
	private void DuplicateSettings(bool upper) 
	{
		if (!upper) 
		{
			int n = 6;
			for (int i = 0; i < 5; i++) 
			{
				m_Trolleys.m_Trolleys[n] = m_Trolleys.m_Trolleys[i];
				n++;
			}
			
			for (int o = 0; o < m_RoundSettings.Length; o++) 
			{
				n = 6;
				for (int j = 0; j < 5; j++) 
				{
					m_RoundSettings[o].m_PathSettings[n] = m_RoundSettings[o].m_PathSettings[j];
					n++;
				}
			}
		}
		else
		{
			
			int n = 6;
			for (int i = 0; i < 5; i++) 
			{
				m_Trolleys.m_Trolleys[i] = m_Trolleys.m_Trolleys[n];
				n++;
			}
			
			for (int o = 0; o < m_RoundSettings.Length; o++) 
			{
				n = 6;
				for (int j = 0; j < 5; j++) 
				{
					m_RoundSettings[o].m_PathSettings[j] = m_RoundSettings[o].m_PathSettings[n];
					n++;
				}
			}
		}
	}
	
    private List<ZSyncPathBehaviour> Sort(List<ZSyncPathBehaviour> paths)
    {
    	if (paths.Count <= 1)
        	return paths;
        	
    	List<ZSyncPathBehaviour> less = new List<ZSyncPathBehaviour>();
    	List<ZSyncPathBehaviour> greater = new List<ZSyncPathBehaviour>();
    	// Recursive quicksort on world z, with the middle element as pivot and ties going to the
    	// greater side. With z values 3, 1, 2 the pivot is 1, so less is empty and greater {3, 2}
    	// sorts to 2, 3, giving 1, 2, 3.
    	int midpoint = paths.Count / 2;
    	
    	for (int i = 0; i < paths.Count; i++)
    	{
    		if (i == midpoint)
    			continue;
    			
    		//If object in paths is < pivot, add to objects less than
    		if (paths[i].transform.position.z < paths[midpoint].transform.position.z)
    			less.Add(paths[i]);
			//Else, add to objects greater than
    		else
    			greater.Add(paths[i]);
		}
		
		List<ZSyncPathBehaviour> sortedList = Sort(less);
		sortedList.Add(paths[midpoint]);	
		sortedList.AddRange(Sort(greater));
		
		return sortedList;
    }
	
    public void EmptyPaths()
    {
    	GameObject oldOtter = GameObject.Find("Otter(Clone)");
		
		if (oldOtter)
			GameObject.Destroy(oldOtter);
    
    	for (int p = 0; p < m_Paths.Length; p++)
    	{
    		if (m_Paths[p] == null)
    			continue;
			
			ZSyncPathAgentBehaviour[] agents = m_Paths[p].GetComponentsInChildren<ZSyncPathAgentBehaviour>();
			foreach (ZSyncPathAgentBehaviour agent in agents)
			{
				agent.m_Path.UnRegisterImmediate(agent);
				// Destroy takes effect only at the end of the frame, so the agent is first
				// unregistered and deactivated to drop it at once.
				agent.gameObject.active = false;
				GameObject.Destroy(agent.gameObject);
			}
		}
    }
	
	private void SetupPaths()
    {
		GameObject otterObj = null;
		ZOtterBehaviour otter = null;
		
		if (m_RoundSettings[m_Round].HasOtter) 
		{
			otterObj = (GameObject)GameObject.Instantiate(m_Otter);
			otterObj.transform.position = new Vector3(0, 1, -13.5f);
			otter = otterObj.GetComponent<ZOtterBehaviour>();
		}
		
		for (int p = 0; p < m_Paths.Length; p++)
    	{
    		m_Paths[p].m_Speed = m_RoundSettings[m_Round].m_PathSettings[p].Speed;
    		// Each path is placed at x = -9, and its first two waypoints get local x -6 and 25,
    		// keeping their y and z.
    		m_Paths[p].transform.position = new Vector3(-9, m_Paths[p].transform.position.y, m_Paths[p].transform.position.z);
			Vector3 vec1 = m_Paths[p].m_Waypoints[0].localPosition;
    		m_Paths[p].m_Waypoints[0].localPosition = new Vector3(-6, vec1.y, vec1.z); // hack to mve the start point
			Vector3 vec2 = m_Paths[p].m_Waypoints[1].localPosition;
			m_Paths[p].m_Waypoints[1].localPosition = new Vector3(25, vec2.y, vec2.z);  // hack to mve the start point
    		
    		GameObject tempObj = null;
    		
    		for (int r = 0; r < m_RoundSettings[m_Round].m_PathSettings[p].Count; r++)
    		{
    			// CrocIndex counts from 1, so 0 places no croc and 2 makes the second agent (r =
    			// 1) the croc. Every other agent uses the path's trolley model chosen by
    			// ModelIndex.
    			if( m_RoundSettings[m_Round].m_PathSettings[p].CrocIndex-1 == r)	// MAGIC NUMBER, croc element used to be +1
    			{
    				tempObj = CreatePathObject(m_Croc, p, r);
    			}
    			else
    			{
    				tempObj = CreatePathObject(m_Trolleys.m_Trolleys[p].m_Models[m_RoundSettings[m_Round].m_PathSettings[p].ModelIndex], p, r);
    			}
				
				if (r == 0) 
				{
        		    // Instantiate adds a "(Clone)" suffix to names. Only the first agent of a
        		    // turtle path gets a dive behaviour, with depth -0.4.
        		    if (tempObj.name == "Turtles2(Clone)" || tempObj.name == "Turtles3(Clone)") 
					{
        		         ZTurtleDiveBehaviour d = tempObj.transform.GetChild(0).gameObject.AddComponent<ZTurtleDiveBehaviour>();
						 d.m_Depth = -0.4f;
					}
				}
				
			}
			
			// tempObj is the last agent created on this path, so at most one platform per path
			// reaches the otter, and only from a non-turtle agent. A path with zero agents adds
			// none.
			if( otterObj && tempObj && !tempObj.name.Contains( "Turtle" ) )
			{	
				ZPathPlatformBehaviour platform = tempObj.GetComponentInChildren<ZPathPlatformBehaviour>();
				
				if( platform )
				{
					otter.m_Platforms.Add( platform );
				}
			}
    	}
    }
	
    private GameObject CreatePathObject(GameObject agent, int path, int col)
    {
    	GameObject obj = (GameObject)GameObject.Instantiate(agent);
	    //Now set its parent to the path
    	obj.transform.parent = m_Paths[path].transform;
    	// Agents sit in a row along the path's local x, col times Spacing apart; with Spacing 4,
    	// agent 2 sits at local x 8.
    	obj.transform.localPosition = new Vector3(col * m_RoundSettings[m_Round].m_PathSettings[path].Spacing, 0, 0);
    	ZSyncPathAgentBehaviour thisAgent = obj.GetComponent<ZSyncPathAgentBehaviour>();
    	
    	thisAgent.m_Path = m_Paths[path];
    	
    	// Reversed paths start agents at waypoint 1 and forward ones at waypoint 0, and the
    	// agent's y is then matched to that waypoint.
    	if (m_Paths[path].m_Reverse)
    		thisAgent.m_Start = 1;
    	else
    		thisAgent.m_Start = 0;
    	
    	obj.transform.position = new Vector3(obj.transform.position.x, m_Paths[path].m_Waypoints[thisAgent.m_Start].position.y, obj.transform.position.z);
		return obj;
	}
	
	public void OnNextRound()
	{
		EmptyPaths();
		m_Round = (int)ZGameStateManager.m_InstanceRef.GetRoundNumber();
		SetupPaths(); 
	}
}

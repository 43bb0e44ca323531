/*
 * Moves an enemy one grid tile at a time, choosing a hop every m_Delay seconds of scaled time.
 * Start files every hazard and path speed by grid row, so the per-hop checks only look at one
 * row's hazards. RandomMove picks a free neighbour tile, and Dodge may then replace that choice.
 * Each hop ends by snapping to the grid.
 */
using UnityEngine;
using System.Collections.Generic;

public class ZAILadyFrog : MonoBehaviour {
	public GameObject m_Model;
	public int        m_Rows = 13;
	public int        m_Columns = 21;
	
	public float      m_MinZ = -20.5f;
	public float      m_MinX = -11;
	
	/// <summary>
	/// Added before truncating to int so float error just under a tile boundary still maps to that
	/// tile: z = -18.5 with m_MinZ = -20.5 gives (int)2.1 = 2.
	/// </summary>
	private float 	  m_Bias = 0.1f;
	private float[]   m_Speeds;
	private List<ZMovingDeathVolumeBehaviour>[] m_DeathVolumes;
	
	private bool  m_Moving;
	private float m_Delta;
	private Vector3 m_Dir;

	private float m_Delay = 0.2f;
	private float m_Wait;

	// Use this for initialization
	void Start () {
		// If the downward water trace from the spawn point hits, the component disables itself
		// before any lists are built.
		if(ZTraceWorld.TraceWater(transform.position, new Vector3(0, -1, 0), 6))
		{
			enabled = false;
			return;
		}
		
		m_Wait = 0;
		m_Delta = 0;
		
		ZMovingDeathVolumeBehaviour[] hazards = (ZMovingDeathVolumeBehaviour[])FindObjectsOfType(typeof(ZMovingDeathVolumeBehaviour));
		
		m_DeathVolumes = new List<ZMovingDeathVolumeBehaviour>[m_Rows];
		
		for(int i=0; i<m_Rows; i++)
		{
			m_DeathVolumes[i] = new List<ZMovingDeathVolumeBehaviour>();
		}
		
		for(int i=0; i<hazards.Length; i++)
		{
			// Positions outside the grid are clamped into the first or last row.
			int index = (int)(hazards[i].transform.position.z-m_MinZ+m_Bias);
			
			index = Mathf.Clamp(index, 0, m_Rows-1);
			
			m_DeathVolumes[index].Add(hazards[i]);
		}
		
		ZSyncPathBehaviour[] paths = (ZSyncPathBehaviour[])FindObjectsOfType(typeof(ZSyncPathBehaviour)); 
		
		m_Speeds = new float[m_Rows];
		
		// Rows with no path keep speed 0, and where a row has several paths the last one found
		// wins.
		for(int i=0; i<paths.Length;i++)
		{
			int index = (int)(paths[i].transform.position.z-m_MinZ+m_Bias);
			
			index = Mathf.Clamp(index, 0, m_Rows-1);
			
			m_Speeds[index] = paths[i].m_Speed;
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(m_Moving)
		{
			// Progress and movement use the same rate, so one hop takes half a second at time
			// scale 1.
			m_Delta += Time.deltaTime*2*ZGameStateManager.m_InstanceRef.GetTimeScale();
			
			transform.position += m_Dir*Time.deltaTime*2*ZGameStateManager.m_InstanceRef.GetTimeScale();
			
			if(m_Delta >= 1.0f)
			{
				// m_Delta has passed 1, so this steps back by the overshoot.
				transform.position += m_Dir*(1.0f-m_Delta);
				
				m_Moving = false;
				
				m_Delta = 0;
				
				int indexz = (int)(transform.position.z-m_MinZ+m_Bias);
				int indexx = (int)(transform.position.x-m_MinX+m_Bias);
				
				indexz = Mathf.Clamp(indexz, 0, m_Rows-1);
				indexx = Mathf.Clamp(indexx, 0, m_Columns-1);
				
				// Snapping to the clamped tile stops frame-timing drift from building up.
				transform.position = new Vector3(m_MinX+indexx, transform.position.y, m_MinZ+indexz);
			}
		}
		else
		{
			if(m_Wait <= 0)
			{
				m_Wait = m_Delay;
				
				int indexz = (int)(transform.position.z-m_MinZ+m_Bias);
				
				indexz = Mathf.Clamp(indexz, 0, m_Rows-1);
				
				RandomMove();
				
				float dsq = 0.0f;

				// Dodge runs after RandomMove and can override its direction; row 0 is never
				// checked.
				if(indexz > 0 && indexz < m_DeathVolumes.Length)
				{
					for(int i=0; i<m_DeathVolumes[indexz].Count; i++)
					{
						if(m_DeathVolumes[indexz][i] != null)
						{
							dsq = DistanceSq(transform.position, m_DeathVolumes[indexz][i].transform.position);	
							
							// Speed 2 gives (3+2)^2 = 25, so a hazard within 5 units triggers a
							// dodge.
							if(dsq <= Mathf.Pow(3+m_Speeds[indexz],2))
							{
								Dodge();
								break;
							}
						}
					}
				}
			}
			else
			{
				m_Wait -= Time.deltaTime*ZGameStateManager.m_InstanceRef.GetTimeScale();
			}
		}
	}
	
	private void RandomMove()
	{		
		Vector3[] dirlist = {new Vector3(0,0,1), new Vector3(0,0,-1), new Vector3(1,0,0), new Vector3(-1,0,0)};
		
		bool trapped = false;
		
		// Tries the four directions in wrap-around order from a random start; if all fail, the
		// enemy waits for the next turn.
		int rand = Random.Range(0,4);			
		
		for(int i=0; i<4;i++)
		{
			Vector3 npos = transform.position+dirlist[rand];
			
			int indexz = (int)(npos.z-m_MinZ+m_Bias);
			
			indexz = Mathf.Clamp(indexz, 0, m_Rows-1);
			
			trapped = false;
			
			Vector3 zombiepos = transform.position;
			
			if(ZTraceWorld.TraceBlockingVolume(ref zombiepos, ref dirlist[rand], 0.75f)
			|| ZTraceWorld.TraceWater(npos, new Vector3(0, -1, 0), 0.75f)
			|| indexz < 0 || indexz >= m_DeathVolumes.Length)
			{
				rand = (rand + 1) % 4;
				continue;
			}
			
			for(int j=0; j<m_DeathVolumes[indexz].Count; j++)
			{
				// A tile counts as trapped when a hazard in its row is within 0.5 plus that row's
				// speed.
				if(m_DeathVolumes[indexz][j] != null && DistanceSq(npos, m_DeathVolumes[indexz][j].transform.position) <= Mathf.Pow(0.5f+m_Speeds[indexz],2))
				{
					trapped = true;
					break;
				}
			}
			
			if(!trapped)
			{
				m_Model.transform.forward = -dirlist[rand];
				m_Dir = dirlist[rand];
				m_Moving = true;
				break;
			}
			else
			{
				rand++;
				
				if(rand >= 4)
				rand = 0;
			}
		}
	}
	
	private void Dodge()
	{	
		// Directions are tried in fixed order (+z, -z, +x, -x), so dodges favour +z.
		Vector3[] dirlist = {new Vector3(0,0,1), new Vector3(0,0,-1), new Vector3(1,0,0), new Vector3(-1,0,0)};
		
		bool trapped = false;
		
		for(int i=0; i<4;i++)
		{
			Vector3 npos = transform.position+dirlist[i];
			
			int indexz = (int)(npos.z-m_MinZ+m_Bias);
			
			indexz = Mathf.Clamp(indexz, 0, m_Rows-1);
			
			trapped = false;
			
			Vector3 zombiepos = transform.position;
			
			if(ZTraceWorld.TraceBlockingVolume(ref zombiepos, ref dirlist[i], 0.75f)
			|| ZTraceWorld.TraceWater(npos, new Vector3(0, -1, 0), 0.75f)
			|| indexz < 0 || indexz >= m_DeathVolumes.Length)
				continue;
			
			for(int j=0; j<m_DeathVolumes[indexz].Count; j++)
			{
				if(m_DeathVolumes[indexz][j] != null && DistanceSq(npos, m_DeathVolumes[indexz][j].transform.position) <= Mathf.Pow(0.5f+m_Speeds[indexz],2))
				{
					trapped = true;
					break;
				}
			}
			
			if(!trapped)
			{
				m_Model.transform.forward = -dirlist[i];
				m_Dir = dirlist[i];
				m_Moving = true;
				break;
			}
		}
	}
	
	private float DistanceSq(Vector3 v1, Vector3 v2)
	{
		// Only the x-z plane counts; height is ignored.
		return Mathf.Pow((v1.x-v2.x),2)+Mathf.Pow((v1.z-v2.z),2);
	}
}

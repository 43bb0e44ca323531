/*
 * Registers with the game state manager as a listener, though its event handlers do nothing. Sets
 * a renderer's material to an entry of m_Materials or m_LockMaterials chosen by id.
 */
using UnityEngine;

[AddComponentMenu("Zombie/Material/Tile Mateial Settings")]
public class ZTileMaterialSettingsBehaviour : MonoBehaviour, ZIGameStateListener 
{
	public Material[] m_Materials;
	public Material[] m_LockMaterials;
	
	// Use this for initialization
	void Start () 
	{
		ZGameStateManager.m_InstanceRef.Register(this);
	}
	
	public void RequestMaterialChange(Renderer pRenderer, uint id)
	{
		if(pRenderer)
		{	
			uint index = id;
			// An id past the end falls back to entry 0: with three materials, id 5 gives index 0.
			// A null renderer is ignored.
			if(id > m_Materials.Length - 1)
			{	
				index = 0;
			}
			
			pRenderer.material = m_Materials[index];
		}
	}
	
	public void RequestMaterialLock(Renderer pRenderer, uint id)
	{
		if(pRenderer)
		{	
			uint index = id;
			if(id > m_LockMaterials.Length - 1)
			{	
				index = 0;
			}
			
			pRenderer.material = m_LockMaterials[index];
		}
	}
	
	
	public void OnStartRoundEvent()
	{
	}
	
	public void OnRestartGameEvent()
	{	
	}

	public void OnStartGameEvent()
	{
	}
	
	public void OnStartScreenEnter()
	{
	}
	
	public void OnRoundEndEvent()
	{
	}
	
	public void OnGameEndEvent()
	{
		
	}
}

/*
 * Every m_Frequency game-seconds, clones m_ScaleObj under the same parent with the same local
 * transform. It then attaches components that despawn the clone after m_Life, fade it over m_Life
 * and grow it toward m_MaxScale. m_Wait starts at 0, so the first clone appears on the first
 * Update.
 */
using UnityEngine;

public class ZScaleAndFade : MonoBehaviour
{
	public GameObject m_ScaleObj;
	
	public float m_MaxScale = 2.0f;
	public float m_Frequency = 2.0f;
	public float m_Life = 3.0f;
	private float m_Wait;
	
	// Use this for initialization
	void Start()
	{
		m_Wait = 0.0f;
	}
	
	void Update()
	{
		m_Wait -= (Time.deltaTime * ZGameStateManager.m_InstanceRef.GetTimeScale());
		
		if (m_Wait <= 0.0f)
		{
			SpawnObject();
			m_Wait = m_Frequency;
		}
	}
	
	void SpawnObject()
	{
		GameObject obj = Instantiate(m_ScaleObj) as GameObject;
		SetObjTransform(ref obj);
		
		// Add despawn
		ZDespawn de = obj.AddComponent<ZDespawn>();
		de.m_Despawn = m_Life;
		
		// Add fade
		ZFadeInOut fi = obj.AddComponent<ZFadeInOut>();
		fi.m_MaxFade = 1.0f;
		fi.m_FadeTime = m_Life;
		fi.m_FadeSpeed = 1.0f;
		fi.m_MatColor = "_Color";
		fi.Init(1.0f);
		
		// Add scale up
		ZScaleInOut si = obj.AddComponent<ZScaleInOut>();
		si.m_ScaleSpeed = 1.0f;
		si.m_MaxScale = m_MaxScale;
	}
	
	void SetObjTransform(ref GameObject obj)
	{
		// Copy original attributes
		obj.transform.parent = m_ScaleObj.transform.parent;
		obj.transform.localPosition = m_ScaleObj.transform.localPosition;
		obj.transform.localRotation = m_ScaleObj.transform.localRotation;
		obj.transform.localScale = m_ScaleObj.transform.localScale;
	}
}

/*
 * Holds four-entry inspector arrays of materials, mesh models, goal models and goal particle
 * objects; Start does nothing.
 */
using UnityEngine;

public class ZFrogStyles : MonoBehaviour 
{
    public Material[] m_NextGenMaterials = new Material[4];
    public GameObject[] m_MeshModels = new GameObject[4];
    public GameObject[] m_GoalModels = new GameObject[4];
    public GameObject[] m_GoalParticles = new GameObject[4];
	public GameObject[] m_HyperGoalParticles = new GameObject[4];
	
	void Start()
    {

    }
}

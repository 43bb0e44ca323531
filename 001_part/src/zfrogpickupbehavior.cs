/*
 * Holds the tile offset pattern a frog gains from pickups. A fly sets the centre plus four
 * diagonal neighbours, a lady frog sets the centre plus four orthogonal neighbours, and death
 * clears the pattern to null. All offsets lie in the x-z plane with y at zero.
 */
using UnityEngine;

public class ZFrogPickupBehavior : MonoBehaviour
{
    public Vector3[] m_TilePattern;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void FlyPickup()
    {
        UnityEngine.Debug.Log("Picked up fly");
        m_TilePattern = new Vector3[5] {new Vector3(0, 0, 0),
                                        new Vector3(1, 0, 1),
                                        new Vector3(-1, 0, 1),
                                        new Vector3(1, 0, -1),
                                        new Vector3(-1, 0, -1) };
    }

    public void LadyFrogPickup()
    {
        UnityEngine.Debug.Log("Got Lady Frog to goal");
        m_TilePattern = new Vector3[5] {new Vector3(0, 0, 0),
                                        new Vector3(0, 0, -1),
                                        new Vector3(0, 0, 1),
                                        new Vector3(-1, 0, 0),
                                        new Vector3(1, 0, 0) };
    }

    public void ResetOnDeath()
    {
        m_TilePattern = null;
    }
}

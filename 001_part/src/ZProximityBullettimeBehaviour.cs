/*
 * Holds a public m_Distance value and private forward and speed fields, but Update is empty, so it
 * has no per-frame effect.
 */
using UnityEngine;

[AddComponentMenu("Zombie/Sensors/ZProximityBullettimeBehaviour")]
public class ZProximityBullettimeBehaviour : MonoBehaviour
{
  //
  // Members
  //

  // Result
  public float m_Distance;

  private Vector3 m_Forward = new Vector3();

  private float m_Speed = 0.0f;

  //
  // Functions
  //

  void Update()
  {

  }
}

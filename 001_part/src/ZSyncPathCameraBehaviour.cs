/*
 * Moves a camera rig toward a waypoint chosen on every Tick, either a fixed m_Target or the path
 * waypoint that best fits the direction from player to centroid, and eases m_GObj's rotation
 * toward that waypoint's rotation. Start registers it as an agent, so the path's Update drives
 * Tick. Show, Hide and Reset are empty, so round scaling never hides or resets it.
 */
using UnityEngine;

[AddComponentMenu("Zombie/AI/SyncPathCameraBehaviour")]
public class ZSyncPathCameraBehaviour: MonoBehaviour, ZSyncPathAgent
{
  // Links
  public GameObject m_GObj;

  // Scene Objs
  public Transform m_Centroid;
  public Transform m_Player;
  public Transform m_Target;

  // Variables
  private Transform m_WaypointB = null;
  public ZSyncPathBehaviour m_Path;
  public int m_Start = 1;

  private uint m_CurrentWaypoint;
  private Quaternion m_Orientation;

  public float m_PullBias = 0.5f;


  public void Show() { }
  public void Hide() { }
  public void Reset() { }

  public void Tick(float deltaTime, float bias)
  {
    if (m_Target)
    {
      m_WaypointB = m_Target;
    }
    else
    {
      m_Path.GetBestFitWaypointByVector(ref m_Centroid, ref m_Player, ref m_CurrentWaypoint, ref m_WaypointB);
    }


    Vector3 stowards = m_WaypointB.transform.position - transform.position;

    // Stops once within bias of the waypoint. Translate works in local space by default, and the
    // step length is deltaTime times m_PullBias.
    if (stowards.magnitude > bias)
    {
      stowards.Normalize();
      transform.Translate(stowards * deltaTime * m_PullBias);
    }

    // Using deltaTime as the Slerp factor makes the rotation ease rather than snap, closing a
    // fraction of the remaining angle each frame.
    m_GObj.transform.rotation = Quaternion.Slerp(m_GObj.transform.rotation, m_WaypointB.transform.rotation, deltaTime);
  }

  public void TickFollow(float deltaTime)
  {
    Vector3 stowards = m_WaypointB.transform.position - transform.position;
    stowards.Normalize();

    transform.Translate(stowards * deltaTime);

    // Turns toward the orientation stored by NextNode, not the one of the current waypoint.
    m_GObj.transform.rotation = Quaternion.Slerp(m_GObj.transform.rotation, m_Orientation, deltaTime);
  }

  public float GetEncroach()
  {
    return Vector3.Distance(transform.position, m_WaypointB.transform.position);
  }

  public void NextNode()
  {
    m_Path.GetNextControlPoint(ref m_CurrentWaypoint, ref m_WaypointB);

    m_Orientation = m_WaypointB.transform.rotation;
  }

  void Start()
  {
    m_CurrentWaypoint = (uint)m_Start;

    m_Orientation = m_GObj.transform.rotation;

    m_Path.Register(this);
    // The first target is one step past m_Start in the path direction: with m_Start 1 on a forward
    // path, waypoint 2.
    m_Path.GetNextControlPoint(ref m_CurrentWaypoint, ref m_WaypointB);
  }
}

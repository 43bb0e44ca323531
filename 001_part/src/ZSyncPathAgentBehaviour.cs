/*
 * The path agent on a log, car, turtle or other platform that rides a ZSyncPathBehaviour. Start
 * registers it with m_Path and heads it for the waypoint after m_Start; each Tick moves it toward
 * that waypoint and hands the step to the ZSyncPathAgentTickCallback components below it, so that
 * a platform carries its riders. Within bias of the waypoint it takes the next one; when the path
 * wraps round it goes back to the first waypoint, so agents run along the path as on a belt.
 * Hide and Show switch the agent off and on; Reset puts it back where it started.
 */
using UnityEngine;

[AddComponentMenu("Zombie/Path/SyncPathAgentBehaviour")]
public class ZSyncPathAgentBehaviour : MonoBehaviour, ZSyncPathAgent
{
  public ZSyncPathBehaviour m_Path;
  public int m_Start = 1;

  private uint m_CurrentWaypoint;
  private Transform m_WaypointB = null;
  private Vector3 m_StartPosition;

  public void Show()
  {
    gameObject.SetActiveRecursively(true);
  }

  public void Hide()
  {
    gameObject.SetActiveRecursively(false);
  }

  public void Reset()
  {
    transform.position = m_StartPosition;
    m_CurrentWaypoint = (uint)m_Start;
    m_Path.GetNextControlPoint(ref m_CurrentWaypoint, ref m_WaypointB);
  }

  public void Tick(float deltaTime, float bias)
  {
    if (GetEncroach() <= bias)
    {
      NextNode();
    }

    TickFollow(deltaTime);
  }

  public void TickFollow(float deltaTime)
  {
    Vector3 stowards = m_WaypointB.position - transform.position;
    stowards.Normalize();

    transform.position += stowards * deltaTime;

    foreach (ZSyncPathAgentTickCallback callback in GetComponentsInChildren<ZSyncPathAgentTickCallback>())
    {
      callback.OnPathAgentTick(stowards, deltaTime);
    }
  }

  public float GetEncroach()
  {
    return Vector3.Distance(transform.position, m_WaypointB.position);
  }

  public void NextNode()
  {
    uint previous = m_CurrentWaypoint;
    m_Path.GetNextControlPoint(ref m_CurrentWaypoint, ref m_WaypointB);

    if (m_Path.GetReverse() ? m_CurrentWaypoint > previous : m_CurrentWaypoint < previous)
    {
      OnPathEnd();
    }
  }

  protected virtual void OnPathEnd()
  {
    transform.position = m_WaypointB.position;
    m_Path.GetNextControlPoint(ref m_CurrentWaypoint, ref m_WaypointB);
  }

  public void RegisterPath(ZSyncPathBehaviour path)
  {
    m_Path = path;
    m_StartPosition = transform.position;
    m_Path.Register(this);
    m_CurrentWaypoint = (uint)m_Start;
    m_Path.GetNextControlPoint(ref m_CurrentWaypoint, ref m_WaypointB);
  }

  void Start()
  {
    RegisterPath(m_Path);
  }
}

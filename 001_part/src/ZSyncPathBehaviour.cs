/*
 * Moves every registered agent along a looping array of waypoint transforms, ticking all of them
 * each frame with a delta scaled by the game time scale and this path's speed. Agents join through
 * Register and leave through UnRegister, which only queues them; LateUpdate does the actual
 * removal after the Update loop has finished. SetPathAgents, called per round, rescales speed and
 * decides how many agents stay visible. Waypoint lookups always wrap, so indices past either end
 * continue from the other end.
 */
using UnityEngine;
using System.Collections.Generic;

[AddComponentMenu("Zombie/Path/SyncPathBehaviour")]
public class ZSyncPathBehaviour : MonoBehaviour
{
  //
  // Members
  //

  private float m_SpeedConst;

  public float m_Speed = 3.0f;
  /// <summary>
  /// Passed to every agent's Tick; the camera agent treats it as the distance at which it stops
  /// moving toward its waypoint.
  /// </summary>
  public float m_Bias = 0.25f;
  public bool m_Reverse;
  public ZPathType m_PathType = ZPathType.EMPTY;

  private List<ZSyncPathAgent> m_Agents = new List<ZSyncPathAgent>();
  private List<ZSyncPathAgent> m_AgentsGarbageCollection = new List<ZSyncPathAgent>();

  public enum ZPathType
  {
    EMPTY,
    RIVER,
    ROAD,
  }

  public Transform[] m_Waypoints;

  private float timeleft;
  float updateInterval = 0.1f;

  /// <summary>
  /// Deferred so an agent can leave from inside its own Tick without changing m_Agents while
  /// Update's foreach runs over it, which would throw.
  /// </summary>
  public void UnRegister(ZSyncPathAgent agent)
  {
    m_AgentsGarbageCollection.Add(agent);
  }

  /// <summary>
  /// Edits m_Agents directly, so it must not be called while Update is iterating.
  /// </summary>
  public void UnRegisterImmediate(ZSyncPathAgent agent)
  {
    m_Agents.Remove(agent);
  }

  public void Register(ZSyncPathAgent agent)
  {
    m_Agents.Add(agent);
  }

  public bool GetReverse()
  {
    return m_Reverse;
  }

  public void GetControlPoint(ref uint cpIndex, ref Transform current)
  {
    if (cpIndex >= m_Waypoints.Length)
    {
      cpIndex = 0;
    }

    current = m_Waypoints[cpIndex];
  }

  /// <summary>
  /// Steps one waypoint in the path direction with wrap-around: with 4 waypoints, forward from 3
  /// gives 0 and reverse from 0 gives 3.
  /// </summary>
  public void GetNextControlPoint(ref uint currentIndex, ref Transform current)
  {
    if (m_Reverse)
    {
      if (currentIndex > 0)
        --currentIndex;
      else
        currentIndex = (uint)m_Waypoints.Length - 1;
    }
    else
    {
      ++currentIndex;

      if (currentIndex >= m_Waypoints.Length)
        currentIndex = 0;
    }

    current = m_Waypoints[currentIndex];
  }

  /// <summary>
  /// Picks the waypoint whose offset from c has the smallest absolute dot product with the p-to-c
  /// direction, i.e. the most nearly perpendicular one. The vectors are not normalized, so distance
  /// affects the score, and a waypoint is only taken if its score is below 1; if none is,
  /// waypointIndex is still reset to 0 but waypoint keeps its old value.
  /// </summary>
  public void GetBestFitWaypointByVector(ref Transform c, ref Transform p, ref uint waypointIndex, ref Transform waypoint)
  {
    Vector3 forward = c.transform.position - p.transform.position;

    waypointIndex = 0;

    float dot = 1.0f;

    for (uint index = 0; index < m_Waypoints.Length; ++index)
    {
      Vector3 stowards = c.transform.position - m_Waypoints[index].transform.position;

      float mdot = Vector3.Dot(forward, stowards);

      if (Mathf.Abs(mdot) < dot)
      {
        dot = Mathf.Abs(mdot);
        waypointIndex = index;
        waypoint = m_Waypoints[index].transform;
      }
    }
  }

  //
  // Functions
  //

  void Start()
  {
    ZGameStateManager.m_InstanceRef.RegisterPath(this);

    m_SpeedConst = m_Speed;

    timeleft = updateInterval;
  }

  void DefaultBehavior()
  {

  }

  void Update()
  {
    float deltaTime = Time.deltaTime * ZGameStateManager.m_InstanceRef.GetTimeScale() * m_Speed;
    timeleft -= Time.deltaTime;

    foreach (ZSyncPathAgent agent in m_Agents)
    {
      agent.Tick(deltaTime, m_Bias);
    }
  }

  void LateUpdate()
  {
    foreach (ZSyncPathAgent agent in m_AgentsGarbageCollection)
    {
      m_Agents.Remove(agent);
    }

    m_AgentsGarbageCollection.Clear();
  }

  public void SetPathAgents()
  {

    float percentage;
    int numAgents = m_Agents.Count;
    int activeAgents;
    int round = (int)ZGameStateManager.m_InstanceRef.GetRoundNumber();

    if (m_PathType == ZPathType.RIVER)
    {
      // River paths thin out by 20% per round: 10 agents in round 3 gives 6, and round 6 or later
      // gives 0 before the minimum below.
      percentage = 1.0f - (0.2f * (round - 1));
      activeAgents = (int)(numAgents * percentage);
    }
    else if (m_PathType == ZPathType.ROAD)
    {
      // Road paths fill up by a fifth per round: 10 agents in round 2 gives 4.
      percentage = round / 5.0f;
      activeAgents = (int)(numAgents * percentage);
    }
    else
      return;

    // Adds 5% of the base speed per round after the first: base 3 in round 3 gives 3.3. Relies on
    // Start having captured the base speed.
    m_Speed = m_SpeedConst + m_SpeedConst * ((round - 1) * 0.05f);

    if (activeAgents < 2)
      activeAgents = 2;
    
    // Every agent is shown and reset first, then the counter hides all agents after the first
    // activeAgents in list order: with 2 active, agents 0 and 1 stay visible.
    foreach (ZSyncPathAgent agent in m_Agents)
    {
      agent.Show();
      agent.Reset();

      if (activeAgents < 1)
      {
 	      agent.Hide();	
      }

      activeAgents -= 1;
    }
  }

  void OnDrawGizmos()
  {
    Gizmos.color = Color.blue;
    Gizmos.DrawCube(transform.position, new Vector3(1.0f, 1.0f, 1.0f));
  }
}

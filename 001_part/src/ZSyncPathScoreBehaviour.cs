/*
 * A score, fly or extra-life particle that flies along the player's ZSyncPathBehaviour: it waits
 * until RegisterPath hands it the path, flies from waypoint to waypoint, and is removed at the end
 * of the path instead of running round it again.
 */
using UnityEngine;

[AddComponentMenu("Zombie/Path/SyncPathScoreBehaviour")]
public class ZSyncPathScoreBehaviour : ZSyncPathAgentBehaviour
{
  protected override void OnPathEnd()
  {
    m_Path.UnRegister(this);
    Destroy(gameObject);
  }

  void Start()
  {
  }
}

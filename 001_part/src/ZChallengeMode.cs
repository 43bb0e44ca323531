/*
 * Records completion of one challenge as bit m_ChallengeNumber of the profile's m_Challenges mask.
 * Each Check method tests its own completion condition. On success it sets that bit, sends the
 * game back to the start screen and returns true. GetChallengeState reads the bit back, so
 * SetChallengeNumber must run before any check.
 */
using UnityEngine;

public class ZChallengeMode
{
    public uint m_ChallengeNumber;
    public uint m_ChallengeStat;
    public uint m_MaxChallengeStat;
    public uint m_MaxRounds;

    public bool GetChallengeState()
    {
        // Example: for challenge number 3 the test mask is 1 << 3 = 8.
        if ((ZGameStateManager.m_InstanceRef.m_ProfileData.m_Challenges & (1 << (int)m_ChallengeNumber)) != 0)
        {
            return true;
        }
        return false;
    }

    public void SetChallengeNumber(uint challengeNumber)
    {
        m_ChallengeNumber = challengeNumber;
    }

    public bool CheckChallengeStat(uint stat, uint playerId)
    {
        // A zero m_MaxChallengeStat disables this check, and only the stat this challenge tracks
        // counts toward it.
        if (m_MaxChallengeStat > 0 && m_ChallengeStat == stat && ZGameStateManager.m_InstanceRef.GetStat(stat, playerId) >= m_MaxChallengeStat)
        {
            ZGameStateManager.m_InstanceRef.m_ProfileData.m_Challenges |= (uint)(1 << (int)m_ChallengeNumber);
            ZGameStateManager.m_InstanceRef.EnterStartScreen();
            return true;
        }
        return false;
    }

    public bool CheckRoundEnd()
    {
        if (m_MaxRounds > 0 && ZGameStateManager.m_InstanceRef.GetTotalRounds() >= m_MaxRounds)
        {
            ZGameStateManager.m_InstanceRef.m_ProfileData.m_Challenges |= (uint)(1 << (int)m_ChallengeNumber);
            ZGameStateManager.m_InstanceRef.EnterStartScreen();
            return true;
        }
        return false;
    }

    public bool CheckScoreTarget(uint scoreTarget, uint score)
    {
        if (scoreTarget != 0 && score >= scoreTarget)
        {
            ZGameStateManager.m_InstanceRef.m_ProfileData.m_Challenges |= (uint)(1 << (int)m_ChallengeNumber);
            ZGameStateManager.m_InstanceRef.EnterStartScreen();
            return true;
        }
        return false;
    }
}

/*
 * Holds one player's score, lives, time, next-life threshold and ten stat counters as public
 * fields.
 */
using UnityEngine;

public class ZGamePlayerState 
{
    public GameObject m_PlayerObject;
    public uint m_Score;
    public uint m_Lives;
    public float m_Time;
    public uint m_DeltaScore;
    public uint m_NextLife;
    public uint[] m_Stats = new uint[10];
}

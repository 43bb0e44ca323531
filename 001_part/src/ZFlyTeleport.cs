/*
 * Every m_Frequency seconds of scaled game time, moves the object to a random grid cell at height
 * 0.5.
 */
using UnityEngine;

public class ZFlyTeleport : MonoBehaviour
{
    float m_Wait;
    float m_Frequency = 5.0f;
    int m_Columns = 11;
    float m_MinZ = -20.5f;

    void Start()
    {

        m_Wait = m_Frequency;

    }

    // Update is called once per frame
    void Update()
    {
        if (m_Wait <= 0)
        {
            // The integer Range overload excludes its top value, so x is -5 to 4 and z is one of
            // 11 lanes, -20.5 to -10.5.
            float posX = Random.Range(-5, 5);
            float posZ = Random.Range(0, m_Columns) + m_MinZ;
            transform.position = new Vector3(posX, 0.5f, posZ);

            m_Wait = m_Frequency;
        }
        else
        {
            m_Wait -= Time.deltaTime * ZGameStateManager.m_InstanceRef.GetTimeScale();
        }
    }
}

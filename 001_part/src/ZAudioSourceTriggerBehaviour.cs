/*
 * Starts m_AudioSrc when a collider tagged m_Tag enters the trigger, and stops m_AudioSrcMute at
 * the same moment so the two sources swap rather than overlap.
 */
using UnityEngine;

[AddComponentMenu("Zombie/Trigger/Audio")]
public class ZAudioSourceTriggerBehaviour : MonoBehaviour 
{
    public AudioSource m_AudioSrc;
    public AudioSource m_AudioSrcMute;
    public string m_Tag = "Player";
   
    void OnTriggerEnter(Collider other)
    {
        if (m_AudioSrc != null && other.gameObject.tag == m_Tag)
        {            
                m_AudioSrc.Play();

                if (m_AudioSrcMute != null)
                {
                    m_AudioSrcMute.Stop();
                }
       }
    }
}

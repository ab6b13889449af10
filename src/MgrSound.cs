using UnityEngine;

public class MgrSound : MonoBehaviour
{
    AudioSource m_AudioSource;

    private static MgrSound s_Instance = null;
    public static MgrSound instance
    {
        get
        {
            if (s_Instance == null)
            {
                s_Instance = new GameObject("MgrSound").AddComponent(typeof(MgrSound)) as MgrSound;
            }
            return s_Instance;
        }
    }

    void Awake()
    {
        m_AudioSource = gameObject.AddComponent(typeof(AudioSource)) as AudioSource;
    }

    public void PlayFX(string name)
    {
        m_AudioSource.PlayOneShot(Resources.Load<AudioClip>("Sound/" + name));
    }
}

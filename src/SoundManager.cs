using UnityEngine;

/// <summary>
/// Plays the game's sounds by id. Nothing is heard here: each play is logged.
/// </summary>
public class SoundManager
{
    private static SoundManager m_Instance;

    public static SoundManager Instance()
    {
        if (m_Instance == null)
        {
            m_Instance = new SoundManager();
        }
        return m_Instance;
    }

    public void PlaySound2D(int id, float volume)
    {
        Play(id, "2D");
    }

    public void PlaySound3D(int id, Vector3 pot, float volume)
    {
        Play(id, "3D at " + pot);
    }

    void Play(int id, string where)
    {
        Debug.Log("sound " + id + " " + where);
    }
}

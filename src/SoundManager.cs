using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Plays the game's sounds by id. Nothing is heard here: each play is logged and counted.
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

    /// Times each id was played.
    private Dictionary<int, int> m_PlayCounts = new Dictionary<int, int>();

    public void PlaySound2D(int id, float volume)
    {
        Play(id, "2D");
    }

    public void PlaySound3D(int id, Vector3 pot, float volume)
    {
        Play(id, "3D at " + pot);
    }

    public int GetPlayCount(int id)
    {
        int n;
        m_PlayCounts.TryGetValue(id, out n);
        return n;
    }

    void Play(int id, string where)
    {
        m_PlayCounts[id] = GetPlayCount(id) + 1;
        Debug.Log("sound " + id + " " + where);
    }
}

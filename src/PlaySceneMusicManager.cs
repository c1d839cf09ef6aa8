using UnityEngine;

/// <summary>
/// Starts the play scene's music (a sound id) when the scene starts.
/// </summary>
public class PlaySceneMusicManager : MonoBehaviour
{
    public int musicId;

    void Start()
    {
        SoundManager.Instance().PlaySound2D(musicId, 1f);
    }
}

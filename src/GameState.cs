/*
 * Keeps the play, result and scene states in one shared instance, created on the first Init or
 * Instance call. The constructor runs Reset, which sets the play and result states to EMPTY and
 * the scene to MENUSCENE.
 */
using UnityEngine;

//游戏当前整体状态管理
public class GameState
{

    private static GameState g_Instance;
    //游戏状态属性
    public PlayState M_PlayState
    {
        get;
        set;
    }
    public GameResultState M_GameResultState
    {
        get;
        set;
    }
    public SceneState M_SceneState
    {
        get;
        set;
    }

    private GameState()
    {
        Reset();
    }

    public static void Init()
    {
        Instance();
    }
    public static GameState Instance()
    {
        if (g_Instance == null)
        {
            g_Instance = new GameState();
        }
        return g_Instance;
    }

    public void Reset()
    {
        M_PlayState = PlayState.EMPTY;
        M_GameResultState = GameResultState.EMPTY;
        M_SceneState = SceneState.MENUSCENE;
    }
}

/*
 * Shows queued icon-and-text tips one at a time. AddTip enqueues a tip and starts showing it only
 * when nothing is on screen. Update counts down the current tip's time. ShowNext then dequeues the
 * next tip, or hides both widgets once the queue is empty.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Small gain tips (an icon and a text such as "x100") shown one after another, each for SHOW_TIME.
/// </summary>
public class DynamicTipWidget : MonoBehaviour
{
    public const float SHOW_TIME = 1.5f;

    public UISprite icon_Sprite;
    public UILabel tip_Label;

    private Queue<string[]> m_Tips = new Queue<string[]>();
    /// <summary>
    /// Seconds left for the shown tip. Zero or less means nothing is showing, so Update does
    /// nothing and AddTip shows at once.
    /// </summary>
    private float m_LeftTime;

    public void AddTip(string spriteName, string text)
    {
        m_Tips.Enqueue(new string[] { spriteName, text });
        if (m_LeftTime <= 0)
        {
            ShowNext();
        }
    }

    void Update()
    {
        if (m_LeftTime <= 0)
        {
            return;
        }
        m_LeftTime -= Time.deltaTime;
        if (m_LeftTime <= 0)
        {
            ShowNext();
        }
    }

    void ShowNext()
    {
        bool show = m_Tips.Count > 0;
        M3DUtil.SetItemVisible(icon_Sprite, show, true);
        M3DUtil.SetItemVisible(tip_Label, show, true);
        if (show)
        {
            string[] tip = m_Tips.Dequeue();
            icon_Sprite.spriteName = tip[0];
            tip_Label.text = tip[1];
            m_LeftTime = SHOW_TIME;
        }
    }
}

/*
 * Moves pooled UISprite icons linearly over FLY_TIME seconds in Update, one Flight per
 * StartAnimation call. Landed icons go to a free stack for reuse and their DBData is reset and
 * freed, after the box dialog reads it.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Flying reward icons: StartAnimation(data) flies an icon of data.type from startPot to endPot
/// (scaling startScale to endScale). Callers credit the reward themselves; when the icon lands its
/// DBData goes back to pool_DBData and, with showDlg, the box dialog shows what the box held.
/// </summary>
public class DynamicBonusEffect : MonoBehaviour
{
    public const float FLY_TIME = 1f;

    private static DynamicBonusEffect m_Instance;

    public static DynamicBonusEffect Instance()
    {
        return m_Instance;
    }

    public ObjectPool<DBData> pool_DBData;
    /// Shows the contents of a box when it lands.
    public AskDlgManager boxDlgMgr;

    /// <summary>
    /// One icon in the air; t runs from 0 to 1 over FLY_TIME.
    /// </summary>
    class Flight
    {
        public DBData data;
        public UISprite icon;
        public float t;
    }

    private List<Flight> m_Flights = new List<Flight>();
    /// <summary>
    /// Landed icons are deactivated and kept here instead of being destroyed.
    /// </summary>
    private Stack<UISprite> m_FreeIcons = new Stack<UISprite>();

    void Awake()
    {
        // Instance() returns null until this Awake has run.
        m_Instance = this;
        pool_DBData = new ObjectPool<DBData>(5, 5);
        pool_DBData.NewObject = NewDBData;
        pool_DBData.Init();
    }

    DBData NewDBData()
    {
        return new DBData();
    }

    public void StartAnimation(DBData data)
    {
        Flight flight = new Flight();
        flight.data = data;
        flight.icon = GetIcon();
        flight.icon.spriteName = GetIconName(data.type, data.internalId);
        flight.icon.transform.position = data.startPot;
        flight.icon.transform.localScale = data.startScale;
        m_Flights.Add(flight);
    }

    void Update()
    {
        // Walks backwards so RemoveAt does not skip the next flight.
        for (int i = m_Flights.Count - 1; i >= 0; i--)
        {
            Flight flight = m_Flights[i];
            // Capped at 1 so the icon ends exactly at endPot: with a 0.25 s frame, t goes 0.25,
            // 0.5, 0.75, 1 and lands on the fourth frame.
            flight.t = Mathf.Min(1f, flight.t + Time.deltaTime / FLY_TIME);
            Transform tf = flight.icon.transform;
            tf.position = Vector3.Lerp(flight.data.startPot, flight.data.endPot, flight.t);
            tf.localScale = Vector3.Lerp(flight.data.startScale, flight.data.endScale, flight.t);
            if (flight.t >= 1f)
            {
                m_Flights.RemoveAt(i);
                OnLanded(flight);
            }
        }
    }

    void OnLanded(Flight flight)
    {
        flight.icon.gameObject.SetActive(false);
        m_FreeIcons.Push(flight.icon);
        DBData data = flight.data;
        // showDlg is read before Reset clears it and the data goes back to the pool.
        if (data.showDlg)
        {
            boxDlgMgr.OnShow("The box holds " + GetContentName(data), false);
        }
        data.Reset();
        pool_DBData.Free(data);
    }

    UISprite GetIcon()
    {
        if (m_FreeIcons.Count > 0)
        {
            UISprite icon = m_FreeIcons.Pop();
            icon.gameObject.SetActive(true);
            return icon;
        }
        // No free icon: a new one is made as a child of this object.
        GameObject go = new GameObject("DBIcon");
        go.transform.parent = transform;
        return go.AddComponent<UISprite>();
    }

    public static string GetIconName(DynamicEffectType type, int internalId)
    {
        switch (type)
        {
            case DynamicEffectType.COIN:
                return UISpriteName.COIN_ICON;
            case DynamicEffectType.GEM:
                return UISpriteName.GEM_REWARD_ICON;
            case DynamicEffectType.BOX:
                return UISpriteName.BOX;
            case DynamicEffectType.HAMBURGER:
                return UISpriteName.HAMBURGER;
            default:
                // Anything else is shown as a weapon part sprite named by internalId.
                return UISpriteName.PARTS + internalId;
        }
    }

    /// What a box holds, as the dialog says it: "2 hamburgers", "3 x weapon part 12".
    public static string GetContentName(DBData data)
    {
        // Uses internalType, what the box holds, not type, the icon that flew.
        switch (data.internalType)
        {
            case DynamicEffectType.COIN:
                return data.num + " coins";
            case DynamicEffectType.GEM:
                return data.num + " gems";
            case DynamicEffectType.HAMBURGER:
                return data.num + " hamburgers";
            default:
                return data.num + " x weapon part " + data.internalId;
        }
    }
}

/*
 * Shows and hides scene objects by their horizontal distance from the position
 * SimulatorWorldController.instance.BPC reports, in four groups of two HideNode roots each: AI
 * people, dynamic objects, static objects and plants. Init gathers each root's objects into cached
 * lists and starts an MTime whose OnTime callback, pumped from Update, runs the range check over
 * the list of every assigned root. Static and plant lists hold direct children only, while people
 * and dynamic lists hold objects carrying a PeopleController or Rigidbody beneath the root. The
 * instance registered as the world controller's hideManager also refreshes ObjectLayerManager's
 * cell layers after each check.
 */
using UnityEngine;
using System.Collections.Generic;
using HackBase;

/// <summary>
/// 多节点动态隐藏管理器
/// </summary>
public class HideManager : MonoBehaviour
{
    // hide node
    public HideNode AI_People_HideNode0 = null; // ai people
    /// <summary>
    /// Any root may stay null; gathering and checking both skip a null root, and each root's range
    /// field sets the show distance for the objects under it.
    /// </summary>
    public HideNode AI_People_HideNode1 = null; // ai people

    public HideNode Dynamic_HideNode0 = null; // 动态物体1
    public HideNode Dynamic_HideNode1 = null; // 动态物体2

    public HideNode Static_HideNode0 = null;  // static 1
    public HideNode Static_HideNode1 = null;  // static 2

    public HideNode Plants_HideNode0 = null;   // plants 1
    public HideNode Plants_HideNode1 = null;   // plants 2

    /// <summary>
    /// Filled only by the GetHide methods, so objects added under a root after Init are not checked
    /// until Init runs again.
    /// </summary>
    private List<GameObject> AI_People_HideNode0_GOs = new List<GameObject>();
    private List<GameObject> AI_People_HideNode1_GOs = new List<GameObject>();

    private List<GameObject> Dynamic_HideNode0_GOs = new List<GameObject>();
    private List<GameObject> Dynamic_HideNode1_GOs = new List<GameObject>();

    private List<GameObject> Static_HideNode0_GOs = new List<GameObject>();
    private List<GameObject> Static_HideNode1_GOs = new List<GameObject>();

    private List<GameObject> Plants_HideNode0_GOs = new List<GameObject>();
    private List<GameObject> Plants_HideNode1_GOs = new List<GameObject>();

    private MTime mTime = null;

    #region private function

    // 获得静态物体子物体
    private void GetHideStaticGOs()
    {
        // Clearing first makes a repeated Init rebuild the lists rather than append duplicates.
        Static_HideNode0_GOs.Clear();
        Static_HideNode1_GOs.Clear();

        if (Static_HideNode0 != null)
        {
            // Only direct children are listed; deeper descendants switch along with their parent
            // through SetActiveRecursively.
            for (int i = 0; i < Static_HideNode0.transform.childCount; i++)
            {
                Static_HideNode0_GOs.Add(Static_HideNode0.transform.GetChild(i).gameObject);
            }
        }

        if (Static_HideNode1 != null)
        {
            for (int i = 0; i < Static_HideNode1.transform.childCount; i++)
            {
                Static_HideNode1_GOs.Add(Static_HideNode1.transform.GetChild(i).gameObject);
            }
        }
    }

    // 获得植物子物体
    private void GetHidePlantsGOs()
    {
        Plants_HideNode0_GOs.Clear();
        Plants_HideNode1_GOs.Clear();

        if (Plants_HideNode0 != null)
        {
            for (int i = 0; i < Plants_HideNode0.transform.childCount; i++)
            {
                Plants_HideNode0_GOs.Add(Plants_HideNode0.transform.GetChild(i).gameObject);
            }
        }
        if (Plants_HideNode1 != null)
        {
            for (int i = 0; i < Plants_HideNode1.transform.childCount; i++)
            {
                Plants_HideNode1_GOs.Add(Plants_HideNode1.transform.GetChild(i).gameObject);
            }
        }
    }

    // 获得ai人子物体
    private void GetHidePeopleGOs()
    {
        AI_People_HideNode0_GOs.Clear();
        AI_People_HideNode1_GOs.Clear();
        PeopleController[] people = null;

        if (AI_People_HideNode0 != null)
        {
            // GetComponentsInChildren also checks the root and every descendant, and without
            // includeInactive it skips inactive objects, so people already hidden at Init are
            // never tracked.
            people = AI_People_HideNode0.GetComponentsInChildren<PeopleController>();
            for (int i = 0; i < people.Length; i++)
            {
                // On low-end settings only every fourth person is kept: with 10 people, indices 0,
                // 4 and 8 are tracked, while the other seven are deactivated and, left out of the
                // list, never shown again here.
                if( PerformanceUtil.IsWorstConfigure || PerformanceUtil.IsLowConfigure )
                {
                    if( i %4 == 0 )
                      AI_People_HideNode0_GOs.Add(people[i].gameObject);
                    else
                    {
                        people[i].gameObject.SetActiveRecursively(false);
                    }
                }
                else
                {
                    AI_People_HideNode0_GOs.Add(people[i].gameObject);
                }
            }
        }

        if (AI_People_HideNode1 != null)
        {
            // The second people root is not thinned on low-end settings; every person found is
            // tracked.
            people = AI_People_HideNode1.GetComponentsInChildren<PeopleController>();
            for (int i = 0; i < people.Length; i++)
            {
                AI_People_HideNode1_GOs.Add(people[i].gameObject);
            }
        }
    }

    // 获得动态物体子物体
    private void GetHideDynamicGOs()
    {
        Dynamic_HideNode0_GOs.Clear();
        Dynamic_HideNode1_GOs.Clear();

        Rigidbody[] rrm = null;
        if (Dynamic_HideNode0 != null)
        {
            rrm = Dynamic_HideNode0.GetComponentsInChildren<Rigidbody>();
            for (int i = 0; i < rrm.Length; i++)
            {
                Dynamic_HideNode0_GOs.Add(rrm[i].gameObject);
            }
        }

        if (Dynamic_HideNode1 != null)
        {
            rrm = Dynamic_HideNode1.GetComponentsInChildren<Rigidbody>();
            for (int i = 0; i < rrm.Length; i++)
            {
                Dynamic_HideNode1_GOs.Add(rrm[i].gameObject);
            }
        }
    }

    #endregion

    void Start()
    {

    }

    /// <summary>
    /// Only pumps mTime each frame; the hide checks themselves run when mTime raises OnTime, not on
    /// every frame.
    /// </summary>
    void Update()
    {
        if (mTime != null)
            mTime.Update();
    }

    // 初始化隐藏数据
    public void Init()
    {
        GetHidePeopleGOs();
        GetHideDynamicGOs();
        GetHideStaticGOs();
        GetHidePlantsGOs();

        // A new timer replaces any earlier one, and since Update pumps only the current mTime, the
        // old subscription stops firing and a repeated Init does not double the checks.
        mTime = new MTime(1);
        mTime.OnTime += OnTime;
        mTime.Restart(true);
    }

    private void OnTime()
    {
        CheckDynamicObjecHide();
        CheckPeopleHide();
        CheckStaticObjectHide();
        CheckPlantsObjectHide();
        // Only the world controller's registered hideManager drives the shared static layer
        // update, so extra managers do not repeat it.
        if (this == SimulatorWorldController.instance.hideManager)
        {
            ObjectLayerManager.UpdateLayer();
        }
    }

    private void CheckStaticObjectHide()
    {
        if (Static_HideNode0 != null)
        {
            CheckDynamicHide(Static_HideNode0_GOs, Static_HideNode0.range);
        }

        if (Static_HideNode1 != null)
        {
            CheckDynamicHide(Static_HideNode1_GOs, Static_HideNode1.range);
        }
    }

    private void CheckPlantsObjectHide()
    {
        if (Plants_HideNode0 != null)
        {
            CheckDynamicHide(Plants_HideNode0_GOs, Plants_HideNode0.range);
        }

        if (Plants_HideNode1 != null)
        {
            CheckDynamicHide(Plants_HideNode1_GOs, Plants_HideNode1.range);
        }
    }

    private void CheckDynamicObjecHide()
    {
        if (Dynamic_HideNode0 != null)
        {
            CheckDynamicHide(Dynamic_HideNode0_GOs, Dynamic_HideNode0.range);
        }

        if (Dynamic_HideNode1 != null)
        {
            CheckDynamicHide(Dynamic_HideNode1_GOs, Dynamic_HideNode1.range);
        }
    }

    private void CheckPeopleHide()
    {
        if (AI_People_HideNode0 != null)
        {
            CheckDynamicHide(AI_People_HideNode0_GOs, AI_People_HideNode0.range);
        }

        if (AI_People_HideNode1 != null)
        {
            CheckDynamicHide(AI_People_HideNode1_GOs, AI_People_HideNode1.range);
        }
    }


    // 检测物体是否隐藏
    private void CheckDynamicHide(List<GameObject> gos, float range)
    {
        // range is a copy, so scaling it leaves the node's value alone: a range of 50 with an
        // adjust rate of 0.8 is checked as 40.
        range *= PerformanceUtil.hideRange_AdjustRate;
        GameObject g = null;
        for (int i = 0; i < gos.Count; i++)
        {
            g = gos[i];
            // Destroyed objects compare equal to null in Unity, so entries destroyed elsewhere are
            // skipped.
            if (g == null) continue;

            // Each object moves at most one way per tick: active ones hide when out of range,
            // inactive ones return when back in range.
            if (g.active)
            {
                if (!IsInHideRange(g, range))
                {
                    if (g.rigidbody != null)
                    {
                        // A body still moving at or above this squared speed stays active and is
                        // rechecked on the next tick.
                        if (g.rigidbody.velocity.sqrMagnitude < 0.010000001f)
                        {
                            g.SetActiveRecursively(false);
                        }
                    }
                    else
                    {
                        g.SetActiveRecursively(false);
                    }
                }
            }
            else
            {
                if (IsInHideRange(g, range))
                {
                    g.SetActiveRecursively(true);
                }
            }
        }
    }

    // 检测物体是否在显示范围
    private bool IsInHideRange(GameObject go, float range)
    {
        Vector3 potSelf = SimulatorWorldController.instance.BPC.ActualPot;
        // y is zeroed on both points, so only ground-plane distance counts and height never does.
        potSelf.y = 0.0f;

        Vector3 pos = go.transform.position;
        pos.y = 0.0f;

        // Squared values avoid a square root, and the test is strict: player (0,5,0) and object
        // (30,100,40) are 50 apart, so with range 50, 2500 < 2500 fails and the object is out of
        // range.
        if ((potSelf - pos).sqrMagnitude < (range * range))
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Only the two dynamic types drop the object from their list before destroying it, so the
    /// check loop stops visiting it; every other type leaves the object and the lists untouched.
    /// </summary>
    public void DestoryGameObject_ByHideType(GameObject go, HideType type)
    {
        switch (type)
        {
            case HideType.AI_PEOPLE_HIDENODE0:
            case HideType.AI_PEOPLE_HIDENODE1:
                break;

            case HideType.DYNAMIC_HIDENODE0:
                Dynamic_HideNode0_GOs.Remove(go);
                GameObject.Destroy(go);
                break;

            case HideType.DYNAMIC_HIDENODE1:
                Dynamic_HideNode1_GOs.Remove(go);
                GameObject.Destroy(go);
                break;
        }
    }

    public void AddGameObject_ByHideType(GameObject prefab, HideType type)
    {
        switch (type)
        {
            case HideType.AI_PEOPLE_HIDENODE0:
                break;
            case HideType.AI_PEOPLE_HIDENODE1:
                break;

            case HideType.DYNAMIC_HIDENODE0:
                break;
            case HideType.DYNAMIC_HIDENODE1:
                break;
        }
    }
}

/*
 * Drives a three-bull selection turntable. This object's yaw picks bull 0, 1 or 2 at 0, 120 and
 * 240 degrees, and each bull gets the opposite local yaw. Dragging turns it freely, while OnNext
 * and OnPre tween it to a neighbouring index. When the tween ends, OnLocated snaps to the exact
 * angle and saves the choice as lastSelectedBullId. IsValidate gates every input and tween start;
 * Init skips that check and restores the saved selection.
 */
using UnityEngine;

public class ShowBullManager : MonoBehaviour {
    private static ShowBullManager g_Instance;
    public Transform tf_Bull0;
    public Transform tf_Bull1;
    public Transform tf_Bull2;
    public TweenValue tweenValue;

    private bool isValidate;

    public GameObject go_Bull1;
    public GameObject go_Bull2;
    private bool isMoveAnimation = false;
    private int targetId;
    private Vector3 eulerVec = Vector3.zero;
    private Vector3 curEulerVec;

    void SetShowBull()
    {
        // On the lowest performance setting the second and third bull objects are detached,
        // destroyed and their unused assets unloaded; otherwise both are activated.
        if (PerformanceUtil.IsWorstConfigure)
        {
            go_Bull1.transform.parent = null;
            go_Bull2.transform.parent = null;
            Destroy(go_Bull1);
            Destroy(go_Bull2);
            go_Bull1 = null;
            go_Bull2 = null;
            Resources.UnloadUnusedAssets();
        }
        else
        {
            go_Bull1.SetActiveRecursively(true);
            go_Bull2.SetActiveRecursively(true);
        } 
    }


    public static ShowBullManager Instance()
    {
        return g_Instance;
    }

    public bool IsValidate
    {
        get { return isValidate; }
        set { isValidate = value; }
    }

    void Awake()
    {
        g_Instance = this;
        SetShowBull();
    }

    // Use this for initialization
    void Start () 
    {
        Init();
    }
	
	// Update is called once per frame
	void Update () 
    {
        if (isMoveAnimation)
        {
            UpdateMoveing();
        }	
	}

    public void OnDrage(float deltaY)
    {
        if(!isValidate)
        {
            return;
        }
        // deltaY is treated as degrees and converted to radians, which Rotate passes on.
        Rotate(Mathf.PI / 180 * deltaY);
    }

    void OnLocated()
    {
        if(!isValidate)
        {
            return;
        }
        float newEuler = targetId * 120;
        R(newEuler);
        GameData.Instance().depotData.lastSelectedBullId = targetId;
        DebuggerUtil.Log(" targetId=" + targetId);

        MenuPanelManager.Instance().UpdateUI_BullPrice();
    }
    public void Init()
    {
        float newEuler = GameData.Instance().depotData.lastSelectedBullId * 120;
        R(newEuler);
    }
    public void OnNext()
    {
        if(!isValidate)
        {
            return;
        }
        // Adding 2 before the modulo steps one index back without going negative: 0 becomes 2, and
        // 2 becomes 1.
        targetId = (GameData.Instance().depotData.lastSelectedBullId + 3 - 1) % 3;
        StartMoveAnimation();
    }

    public void OnPre()
    {
        if(!isValidate)
        {
            return;
        }
        // Steps one index forward with wrap-around, so 2 becomes 0.
        targetId = (GameData.Instance().depotData.lastSelectedBullId + 1) % 3;
        StartMoveAnimation();
    }

    void UpdateMoveing()
    {
        R(tweenValue.value);
    }

    public void StartMoveAnimation()
    {
        if (!isValidate)
        {
            return;
        }
        isMoveAnimation = true;
        tweenValue.from = transform.localEulerAngles.y;
        tweenValue.to = targetId * 120;
        // When the gap exceeds 120, the smaller end is raised by 360 so the tween takes the
        // shorter way. For example, 350 to 0 becomes 350 to 360, and 10 to 240 becomes 370 to 240.
        if (Mathf.Abs(tweenValue.from - tweenValue.to) > 120)
        {
            if (tweenValue.from < tweenValue.to)
            {
                tweenValue.from += 360;
            }
            else
            {
                tweenValue.to += 360;
            }
        }

        tweenValue.ResetToBeginning();
        tweenValue.PlayForward();

        DebuggerUtil.Log(" from=" + tweenValue.from + " to=" + tweenValue.to);
    }

    public void EndMoveAnimation()
    {
        isMoveAnimation = false;
        OnLocated();
    }

    public void StopMoveAnimation()
    {
        isMoveAnimation = false;
    }

    public void ComputeTargetId()
    {
        // Each index owns the 120-degree sector centred on its angle: above 300 or below 60 is 0,
        // 60 to 180 is 1, and the rest is 2.
        float y = transform.localEulerAngles.y;
        if (y > 300 || y < 60)
        {
            targetId = 0;
        }
        else if (y >= 60 && y <= 180)
        {
            targetId = 1;
        }
        else
        {
            targetId = 2;
        }
    }

    /// <summary>
    /// Sets absolute angles in degrees, whereas Rotate adds an angle in radians.
    /// </summary>
    private void R(float y)
    {
        eulerVec.y = y;
        transform.localRotation = Quaternion.Euler(eulerVec);
        eulerVec.y = -y;
        tf_Bull0.transform.localRotation = Quaternion.Euler(eulerVec);
        tf_Bull1.transform.localRotation = Quaternion.Euler(eulerVec);
        tf_Bull2.transform.localRotation = Quaternion.Euler(eulerVec);
    }

    private void Rotate(float angle)
    {
        transform.RotateAroundLocal(Vector3.up, angle);
        tf_Bull0.RotateAroundLocal(Vector3.up, -angle);
        tf_Bull1.RotateAroundLocal(Vector3.up, -angle);
        tf_Bull2.RotateAroundLocal(Vector3.up, -angle);
    }
}

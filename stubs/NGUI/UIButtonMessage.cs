// NGUI stand-in: see README.md.
using UnityEngine;

/// Passes a click on its button to functionName on target.
public class UIButtonMessage : MonoBehaviour
{
    public GameObject target;
    public string functionName;

    void OnClick()
    {
        target.SendMessage(functionName);
    }
}

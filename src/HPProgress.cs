using UnityEngine;

/// <summary>
/// An enemy's HP bar on the 3D UI root: it sits HEIGHT above the enemy's centre.
/// </summary>
public class HPProgress : MonoBehaviour
{
    public const float HEIGHT = 1.2f;

    public UISlider hp_Slider;

    public void UpdatePosition(Vector3 pot)
    {
        transform.position = pot + Vector3.up * HEIGHT;
    }

    public void UpdateProgress(float percent)
    {
        hp_Slider.value = percent;
    }
}

using UnityEngine;

namespace HackBase
{
    public class HideNode : MonoBehaviour
    {
    }
}

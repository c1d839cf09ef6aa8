// Unity engine stand-in: see README.md.
using System;

namespace UnityEngine
{
    /// A script: the engine calls its Awake, Start, Update, FixedUpdate, LateUpdate by name.
    public class MonoBehaviour : Behaviour
    {
        [NonSerialized] internal bool m_Awoken;
        [NonSerialized] internal bool m_Started;
    }
}

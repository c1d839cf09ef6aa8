// Unity engine stand-in: see README.md.
using System.Collections.Generic;

namespace UnityEngine
{
    /// Records the clip being played; nothing is animated and no clip ends by itself.
    public class Animation : Behaviour
    {
        [System.NonSerialized] Dictionary<string, AnimationState> m_States = new Dictionary<string, AnimationState>();
        string m_Playing;   // the clip name last played, null when stopped

        /// The clip's state (made on first use).
        public AnimationState this[string name]
        {
            get
            {
                AnimationState s;
                if (!m_States.TryGetValue(name, out s))
                {
                    s = new AnimationState();
                    m_States[name] = s;
                }
                return s;
            }
        }

        public bool isPlaying { get { return m_Playing != null; } }
        public bool IsPlaying(string name) { return m_Playing == name; }

        public void Play(string name) { m_Playing = name; }
        public void CrossFade(string name, float fadeLength) { m_Playing = name; }
        public void Stop() { m_Playing = null; }
    }
}

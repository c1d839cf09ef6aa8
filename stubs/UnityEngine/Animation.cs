// Unity engine stand-in: see README.md.
using System.Collections.Generic;

namespace UnityEngine
{
    /// Records the clip being played; nothing is animated and no clip ends by itself.
    public class Animation : Behaviour
    {
        [System.NonSerialized] Dictionary<string, AnimationState> m_States = new Dictionary<string, AnimationState>();
        string playing;   // the clip name last played, null when stopped

        /// The clip's state (made on first use).
        public AnimationState this[string name]
        {
            get
            {
                AnimationState s;
                if (!m_States.TryGetValue(name, out s))
                {
                    s = new AnimationState();
                    s.name = name;
                    m_States[name] = s;
                }
                return s;
            }
        }

        public bool isPlaying { get { return playing != null; } }
        public bool IsPlaying(string name) { return playing == name; }

        public bool Play(string name) { playing = name; return true; }
        public void CrossFade(string name, float fadeLength) { playing = name; }
        public void Stop() { playing = null; }
    }
}

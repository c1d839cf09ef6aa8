// Unity engine stand-in: see README.md.
namespace UnityEngine
{
    /// A part of a GameObject; passes most calls on to its object.
    public class Component : Object
    {
        [System.NonSerialized] internal GameObject m_GameObject;

        /// <summary>
        /// A destroyed component still hands back its object here, while Unity throws a
        /// MissingReferenceException.
        /// </summary>
        public GameObject gameObject { get { return m_GameObject; } }
        public Transform transform { get { return m_GameObject.transform; } }
        public override string name { get { return m_GameObject.name; } set { m_GameObject.name = value; } }

        public T GetComponent<T>() where T : class { return m_GameObject.GetComponent<T>(); }
        public T GetComponentInChildren<T>() where T : class { return m_GameObject.GetComponentInChildren<T>(); }
        public T[] GetComponentsInChildren<T>() where T : class { return m_GameObject.GetComponentsInChildren<T>(false); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) where T : class { return m_GameObject.GetComponentsInChildren<T>(includeInactive); }

        public Rigidbody rigidbody { get { return m_GameObject.rigidbody; } }
        public Animation animation { get { return GetComponent<Animation>(); } }
        public Collider collider { get { return GetComponent<Collider>(); } }
        public Renderer renderer { get { return GetComponent<Renderer>(); } }
    }
}

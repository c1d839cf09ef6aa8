using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Pool of reusable objects made by NewObject (or NewObjectById with the id given to Init).
/// Init makes the first objects; when it runs dry, Obtain makes addNum more.
/// </summary>
public class ObjectPool<T>
{
    public delegate T Delegate_NewObject();
    public delegate T Delegate_NewObject_ById(int id);

    public Delegate_NewObject NewObject;
    public Delegate_NewObject_ById NewObjectById;

    private int m_InitNum;
    private int m_AddNum;
    private int m_Id = -1;
    private Stack<T> m_Free = new Stack<T>();
    private List<T> m_All = new List<T>();

    public ObjectPool(int initNum, int addNum)
    {
        m_InitNum = initNum;
        m_AddNum = addNum;
    }

    public void Init()
    {
        Add(m_InitNum);
    }

    public void Init(int id)
    {
        m_Id = id;
        Add(m_InitNum);
    }

    private void Add(int num)
    {
        for (int i = 0; i < num; i++)
        {
            T obj = NewObjectById != null ? NewObjectById(m_Id) : NewObject();
            m_All.Add(obj);
            m_Free.Push(obj);
        }
    }

    public T Obtain()
    {
        if (m_Free.Count == 0)
        {
            Add(m_AddNum);
        }
        return m_Free.Pop();
    }

    public void Free(T obj)
    {
        m_Free.Push(obj);
    }

    /// <summary>
    /// Destroys the game objects of every object the pool made and empties it.
    /// </summary>
    public void DestoryAll()
    {
        foreach (T obj in m_All)
        {
            Component component = obj as Component;
            if (component != null)
            {
                Object.Destroy(component.gameObject);
            }
        }
        m_All.Clear();
        m_Free.Clear();
    }
}

/*
 * Lazily creates a single plain C# instance of T on first access to Instance. Destroy releases it,
 * and the next access builds a new one.
 */
using UnityEngine;

public abstract class noMonoSingleton<T> where T : noMonoSingleton<T>, new()
{
  protected static T m_Instance;

  public static T Instance
  {
    get
    {
      if( m_Instance == null)
      {
        m_Instance = new T();
      }
      return m_Instance;
    }
  }

  public GameObject gameObject { get; protected set; }
  public virtual bool Initialize() { return false; }
  public virtual void StartUp() { }
  public virtual void Update() { }
  public virtual void Release() { }

  public static void Destroy()
  {
    m_Instance.Release();
    m_Instance = null;
  }
}

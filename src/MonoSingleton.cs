/*
 * A scene component reached from anywhere. Instance finds the component in the scene, or makes a
 * GameObject named after T that holds one (nothing adds the TutorialManager by hand).
 */
using UnityEngine;

public abstract class MonoSingleton<T> : MonoBehaviour where T : MonoSingleton<T>
{
	private static T m_Instance;

	public static T Instance
	{
		get
		{
			// Unity's == is false for a destroyed instance, e.g. after the scene is rebuilt.
			if (m_Instance == null)
			{
				m_Instance = (T)Object.FindObjectOfType(typeof(T));
				if (m_Instance == null)
				{
					GameObject go = new GameObject(typeof(T).Name);
					m_Instance = go.AddComponent<T>();
				}
			}
			return m_Instance;
		}
	}

	protected virtual void Awake()
	{
		if (m_Instance == null)
			m_Instance = (T)this;
	}

	/// <summary>
	/// The owner's per-frame tick (cGameLevel calls it while the stage runs).
	/// </summary>
	public virtual void ForceUpdate()
	{
	}

	protected virtual void OnDestroy()
	{
		if (m_Instance == this)
			m_Instance = null;
	}
}

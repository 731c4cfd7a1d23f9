// Stand-in for UnityEngine's Component, Behaviour and MonoBehaviour (Unity engine is not available
// here): parts attached to a GameObject; behaviours can be enabled and disabled, and MonoBehaviours
// run Invoke and coroutines on the engine's player loop.
using System;
using System.Collections;

namespace UnityEngine
{
	public class Component : Object
	{
		internal GameObject m_GameObject;
		/// <summary>Awake was sent (the object was active in the scene once).</summary>
		internal bool m_Awoken;
		internal bool m_Started;
		/// <summary>OnEnable was sent and no OnDisable since.</summary>
		internal bool m_EnableSent;

		public GameObject gameObject { get { return m_GameObject; } }
		public Transform transform { get { return m_GameObject != null ? m_GameObject.m_Transform : null; } }

		internal override string GetName() { return m_GameObject != null ? m_GameObject.name : base.GetName(); }

		internal override void SetName(string value)
		{
			if (m_GameObject != null) m_GameObject.name = value;
			else base.SetName(value);
		}

		public string tag
		{
			get { return m_GameObject.tag; }
			set { m_GameObject.tag = value; }
		}

		public bool CompareTag(string tag) { return m_GameObject.CompareTag(tag); }

		public T GetComponent<T>() { return m_GameObject.GetComponent<T>(); }
		public T[] GetComponents<T>() { return m_GameObject.GetComponents<T>(); }
		public T GetComponentInChildren<T>() { return m_GameObject.GetComponentInChildren<T>(false); }
		public T[] GetComponentsInChildren<T>() { return m_GameObject.GetComponentsInChildren<T>(false); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) { return m_GameObject.GetComponentsInChildren<T>(includeInactive); }
		public T GetComponentInParent<T>() { return m_GameObject.GetComponentInParent<T>(false); }
	}

	public class Behaviour : Component
	{
		internal bool m_Enabled = true;

		/// <summary>Enabled behaviours get Update and the other per-frame messages; the change sends OnEnable/OnDisable.</summary>
		public bool enabled
		{
			get { return m_Enabled; }
			set
			{
				if (m_Enabled == value) return;
				m_Enabled = value;
				Engine.EnabledChanged(this);
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		/// <summary>Calls the method (by name, no parameters) after time seconds of game time.</summary>
		public void Invoke(string methodName, float time)
		{
			Engine.Invoke(this, methodName, time, -1f);
		}

		public void CancelInvoke(string methodName) { Engine.CancelInvoke(this, methodName ?? string.Empty); }

		/// <summary>Runs the routine up to its first yield now, then on later frames as it asks.</summary>
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			if (routine == null) throw new NullReferenceException("routine is null");
			return Engine.StartCoroutine(this, routine, null);
		}

		/// <summary>Stops the coroutine started with this very enumerator.</summary>
		public void StopCoroutine(IEnumerator routine) { Engine.StopCoroutines(this, c => c.m_Routine == routine); }
		public void StopAllCoroutines() { Engine.StopCoroutines(this, c => true); }
	}
}

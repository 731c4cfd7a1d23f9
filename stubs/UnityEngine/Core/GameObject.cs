// Stand-in for UnityEngine's GameObject (Unity engine is not available here): a named node of the
// scene with a Transform, components, an active flag, a tag and a layer.
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public enum SendMessageOptions
	{
		RequireReceiver = 0,
		DontRequireReceiver = 1,
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> m_Components = new List<Component>();
		internal Transform m_Transform;
		internal bool m_ActiveSelf = true;
		/// <summary>Part of the running scene (false for prefab assets loaded by Resources and for unfinished clones).</summary>
		internal bool m_InScene;
		/// <summary>Loaded by Resources (a prefab asset).</summary>
		internal bool m_IsAsset;
		string m_Tag = "Untagged";
		int m_Layer;

		public GameObject() : this("New Game Object") { }

		public GameObject(string name) : this(name, !Engine.s_CreatingAsset) { }

		public GameObject(string name, params Type[] components) : this(name)
		{
			foreach (Type type in components) AddComponent(type);
		}

		internal GameObject(string name, bool inScene)
		{
			this.name = name;
			m_Transform = new Transform();
			m_Transform.m_GameObject = this;
			m_Components.Add(m_Transform);
			if (inScene)
			{
				m_InScene = true;
				Engine.s_Roots.Add(this);
			}
			else
			{
				m_IsAsset = Engine.s_CreatingAsset;
			}
		}

		public Transform transform { get { return m_Transform; } }

		/// <summary>
		/// Every live scene object gets handle 1 and all others get 0, so there is only one valid
		/// scene in this stub, whereas Unity gives each loaded scene its own handle.
		/// </summary>
		public Scene scene { get { return new Scene(m_InScene && !m_Destroyed ? 1 : 0); } }

		public string tag
		{
			get { return m_Tag; }
			// Any non-empty tag name is accepted here, whereas Unity throws a UnityException for a
			// tag that is not defined in the project.
			set { m_Tag = string.IsNullOrEmpty(value) ? "Untagged" : value; }
		}

		public bool CompareTag(string tag) { return m_Tag == tag; }

		public int layer
		{
			get { return m_Layer; }
			set
			{
				if (value < 0 || value > 31) throw new ArgumentException("A game object can only be in one layer. The layer needs to be in the range [0...31]");
				m_Layer = value;
			}
		}

		public bool activeSelf { get { return m_ActiveSelf; } }

		public bool activeInHierarchy
		{
			get
			{
				if (m_Destroyed) return false;
				for (Transform t = m_Transform; t != null; t = t.m_Parent)
				{
					if (!t.m_GameObject.m_ActiveSelf) return false;
				}
				return true;
			}
		}

		public void SetActive(bool value)
		{
			if (m_ActiveSelf == value) return;
			bool before = activeInHierarchy;
			m_ActiveSelf = value;
			if (!m_InScene) return;
			bool after = activeInHierarchy;
			if (before == after) return;
			if (after) Engine.Activate(this);
			else Engine.Deactivate(this);
		}

		// ------------------------------------------------------------------ components

		public T AddComponent<T>() where T : Component
		{
			return (T)Engine.AddComponent(this, typeof(T), true);
		}

		public Component AddComponent(Type componentType)
		{
			return Engine.AddComponent(this, componentType, true);
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in m_Components)
			{
				if (!c.m_Destroyed && type.IsInstanceOfType(c)) return c;
			}
			return null;
		}

		public T GetComponent<T>()
		{
			foreach (Component c in m_Components)
			{
				if (!c.m_Destroyed && c is T) return (T)(object)c;
			}
			return default(T);
		}

		public T[] GetComponents<T>()
		{
			List<T> list = new List<T>();
			GetComponents(list);
			return list.ToArray();
		}

		public void GetComponents<T>(List<T> results)
		{
			results.Clear();
			foreach (Component c in m_Components)
			{
				if (!c.m_Destroyed && c is T) results.Add((T)(object)c);
			}
		}

		public T GetComponentInChildren<T>(bool includeInactive)
		{
			Component c = GetComponentInChildren(typeof(T), includeInactive);
			return c == null ? default(T) : (T)(object)c;
		}

		public Component GetComponentInChildren(Type type, bool includeInactive)
		{
			if (!includeInactive && !activeInHierarchy) return null;
			Component c = GetComponent(type);
			if (c != null) return c;
			foreach (Transform child in m_Transform.m_Children)
			{
				GameObject go = child.m_GameObject;
				if (!includeInactive && !go.m_ActiveSelf) continue;
				c = go.GetComponentInChildren(type, includeInactive);
				if (c != null) return c;
			}
			return null;
		}

		public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }

		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			List<T> list = new List<T>();
			GetComponentsInChildren(includeInactive, list);
			return list.ToArray();
		}

		public void GetComponentsInChildren<T>(bool includeInactive, List<T> results)
		{
			results.Clear();
			if (!includeInactive && !activeInHierarchy) return;
			CollectInChildren(includeInactive, results);
		}

		void CollectInChildren<T>(bool includeInactive, List<T> results)
		{
			foreach (Component c in m_Components)
			{
				if (!c.m_Destroyed && c is T) results.Add((T)(object)c);
			}
			foreach (Transform child in m_Transform.m_Children)
			{
				GameObject go = child.m_GameObject;
				if (!includeInactive && !go.m_ActiveSelf) continue;
				go.CollectInChildren(includeInactive, results);
			}
		}

		public T GetComponentInParent<T>() { return GetComponentInParent<T>(false); }

		public T GetComponentInParent<T>(bool includeInactive)
		{
			Component c = GetComponentInParent(typeof(T), includeInactive);
			return c == null ? default(T) : (T)(object)c;
		}

		public Component GetComponentInParent(Type type, bool includeInactive)
		{
			for (Transform t = m_Transform; t != null; t = t.m_Parent)
			{
				GameObject go = t.m_GameObject;
				if (!includeInactive && !go.activeInHierarchy) continue;
				Component c = go.GetComponent(type);
				if (c != null) return c;
			}
			return null;
		}

		// ------------------------------------------------------------------ messages

		public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }

		/// <summary>Calls the method on every component of this object that has it.</summary>
		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			bool received = Engine.SendMessageToObject(this, methodName, value);
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		// ------------------------------------------------------------------ find

		/// <summary>
		/// An active scene object by name, or by path "A/B" (B a child of A; A a root object first, then
		/// any active object named A; a leading "/" allows roots only).
		/// </summary>
		public static GameObject Find(string name)
		{
			if (name == null) throw new ArgumentNullException(nameof(name));
			if (name.IndexOf('/') < 0)
			{
				foreach (GameObject go in Engine.SceneObjects(true))
				{
					if (go.name == name) return go;
				}
				return null;
			}
			bool rootOnly = name.StartsWith("/");
			string path = name.TrimStart('/');
			int slash = path.IndexOf('/');
			string first = slash < 0 ? path : path.Substring(0, slash);
			string rest = slash < 0 ? string.Empty : path.Substring(slash + 1);
			foreach (GameObject root in Engine.s_Roots.ToArray())
			{
				GameObject found = FindBelow(root, first, rest);
				if (found != null) return found;
			}
			if (rootOnly) return null;
			foreach (GameObject go in Engine.SceneObjects(true))
			{
				GameObject found = FindBelow(go, first, rest);
				if (found != null) return found;
			}
			return null;
		}

		static GameObject FindBelow(GameObject go, string first, string rest)
		{
			if (go.name != first || !go.activeInHierarchy) return null;
			if (rest.Length == 0) return go;
			Transform t = go.m_Transform.Find(rest);
			return t != null && t.m_GameObject.activeInHierarchy ? t.m_GameObject : null;
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			// A tag that is not defined just gives null in this stub, whereas Unity throws a
			// UnityException.
			foreach (GameObject go in Engine.SceneObjects(true))
			{
				if (go.m_Tag == tag) return go;
			}
			return null;
		}
	}
}

namespace UnityEngine.SceneManagement
{
	/// <summary>The one scene the player runs; objects outside it (prefab assets) have an invalid scene.</summary>
	public struct Scene
	{
		readonly int m_Handle;

		internal Scene(int handle) { m_Handle = handle; }

		public bool IsValid() { return m_Handle != 0; }

		public static bool operator ==(Scene lhs, Scene rhs) { return lhs.m_Handle == rhs.m_Handle; }
		public static bool operator !=(Scene lhs, Scene rhs) { return lhs.m_Handle != rhs.m_Handle; }
		public override bool Equals(object other) { return other is Scene && ((Scene)other).m_Handle == m_Handle; }
		public override int GetHashCode() { return m_Handle; }
	}
}

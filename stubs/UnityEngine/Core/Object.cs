// Stand-in for UnityEngine's Object (Unity engine is not available here): a named engine object that
// compares equal to null once destroyed, plus Instantiate, Destroy and the Find helpers.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class UnityException : Exception
	{
		public UnityException(string message) : base(message) { }
	}

	public class Object
	{
		static int s_NextInstanceID;

		int m_InstanceID = ++s_NextInstanceID;
		string m_Name = string.Empty;
		internal bool m_Destroyed;

		public string name
		{
			get { return GetName(); }
			set { SetName(value); }
		}

		internal virtual string GetName() { return m_Name; }
		internal virtual void SetName(string value) { m_Name = value ?? string.Empty; }

		public override int GetHashCode() { return m_InstanceID; }

		public override bool Equals(object other)
		{
			Object o = other as Object;
			if (o == null && other != null) return false;
			return Same(this, o);
		}

		public override string ToString()
		{
			if (m_Destroyed) return "null";
			return name + " (" + GetType().FullName + ")";
		}

		static bool IsNull(Object o) { return (object)o == null || o.m_Destroyed; }

		static bool Same(Object x, Object y)
		{
			bool xNull = IsNull(x), yNull = IsNull(y);
			if (xNull && yNull) return true;
			if (xNull || yNull) return false;
			return ReferenceEquals(x, y);
		}

		public static bool operator ==(Object x, Object y) { return Same(x, y); }
		public static bool operator !=(Object x, Object y) { return !Same(x, y); }
		public static implicit operator bool(Object exists) { return !IsNull(exists); }

		/// <summary>A shallow copy with a new id (for assets that are not GameObjects or components).</summary>
		internal Object CloneObject()
		{
			Object copy = (Object)MemberwiseClone();
			copy.m_InstanceID = ++s_NextInstanceID;
			copy.m_Destroyed = false;
			return copy;
		}

		// ------------------------------------------------------------------ Instantiate

		public static Object Instantiate(Object original)
		{
			return Cloner.Instantiate(original, null, false, false, Vector3.zero, Quaternion.identity);
		}

		public static T Instantiate<T>(T original) where T : Object
		{
			return (T)Instantiate((Object)original);
		}

		// ------------------------------------------------------------------ Destroy

		/// <summary>Destroys the object at the end of the frame (after t seconds of game time when t &gt; 0).</summary>
		public static void Destroy(Object obj, float t)
		{
			Engine.Destroy(obj, t);
		}

		public static void Destroy(Object obj)
		{
			Engine.Destroy(obj, 0f);
		}

		public static void DestroyImmediate(Object obj)
		{
			Engine.DestroyImmediate(obj, false);
		}

		public static void DestroyObject(Object obj)
		{
			Engine.Destroy(obj, 0f);
		}

		// ------------------------------------------------------------------ Find

		public static Object FindObjectOfType(Type type)
		{
			List<Object> found = Engine.FindObjectsOfType(type, true);
			return found.Count > 0 ? found[0] : null;
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			return (T)FindObjectOfType(typeof(T));
		}

		public static T[] FindObjectsOfType<T>() where T : Object
		{
			List<Object> found = Engine.FindObjectsOfType(typeof(T), false);
			T[] result = new T[found.Count];
			for (int i = 0; i < result.Length; i++) result[i] = (T)found[i];
			return result;
		}
	}
}

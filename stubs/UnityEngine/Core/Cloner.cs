// Stand-in for the Unity engine's Instantiate (Unity engine is not available here): copies a
// GameObject tree with its components' serialized fields; references into the copied tree are
// remapped to the copies, inside [Serializable] objects, arrays and lists too.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	internal static class Cloner
	{
		const BindingFlags kFields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

		static readonly Dictionary<Type, FieldInfo[]> s_Fields = new Dictionary<Type, FieldInfo[]>();

		internal static Object Instantiate(Object original, Transform parent, bool worldStays, bool hasPose, Vector3 pos, Quaternion rot)
		{
			if ((object)original == null || original.m_Destroyed) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject source = original as GameObject;
			if (source == null && original is Component) source = ((Component)original).m_GameObject;
			if (source == null)
			{
				Object copy = original.CloneObject();
				copy.name = original.name + "(Clone)";
				return copy;
			}

			Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			List<KeyValuePair<Component, Component>> pairs = new List<KeyValuePair<Component, Component>>();
			GameObject root = CloneTree(source, map, pairs);
			foreach (KeyValuePair<Component, Component> pair in pairs) CopyFields(pair.Key, pair.Value, pair.Key.GetType(), map);
			root.name = source.name + "(Clone)";

			Transform src = source.m_Transform, dst = root.m_Transform;
			if (parent != null)
			{
				dst.m_Parent = parent;
				parent.m_Children.Add(dst);
			}
			if (hasPose)
			{
				dst.position = pos;
				dst.rotation = rot;
			}
			else if (parent == null || worldStays)
			{
				dst.position = src.position;
				dst.rotation = src.rotation;
				if (parent != null)
				{
					Vector3 world = src.lossyScale, ps = parent.lossyScale;
					dst.m_LocalScale = new Vector3(ps.x != 0f ? world.x / ps.x : 0f, ps.y != 0f ? world.y / ps.y : 0f, ps.z != 0f ? world.z / ps.z : 0f);
				}
			}

			if (parent == null || parent.m_GameObject.m_InScene)
			{
				Engine.EnterScene(root, parent == null);
				if (root.activeInHierarchy) Engine.Activate(root);
			}
			if (original is GameObject) return root;
			object clone;
			return map.TryGetValue(original, out clone) ? (Object)clone : null;
		}

		static GameObject CloneTree(GameObject source, Dictionary<object, object> map, List<KeyValuePair<Component, Component>> pairs)
		{
			GameObject copy = new GameObject(source.name, false);
			copy.m_ActiveSelf = source.m_ActiveSelf;
			copy.tag = source.tag;
			copy.layer = source.layer;
			map[source] = copy;

			Transform st = source.m_Transform, ct = copy.m_Transform;
			map[st] = ct;
			ct.m_LocalPosition = st.m_LocalPosition;
			ct.m_LocalRotation = st.m_LocalRotation;
			ct.m_LocalScale = st.m_LocalScale;

			foreach (Component c in source.m_Components)
			{
				if (c is Transform || c.m_Destroyed) continue;
				Component cc = Engine.Create(copy, c.GetType());
				Behaviour b = c as Behaviour;
				if (b != null) ((Behaviour)cc).m_Enabled = b.m_Enabled;
				map[c] = cc;
				pairs.Add(new KeyValuePair<Component, Component>(c, cc));
			}
			foreach (Transform child in st.m_Children)
			{
				if (child.m_GameObject.m_Destroyed) continue;
				GameObject childCopy = CloneTree(child.m_GameObject, map, pairs);
				childCopy.m_Transform.m_Parent = ct;
				ct.m_Children.Add(childCopy.m_Transform);
			}
			return copy;
		}

		// ------------------------------------------------------------------ serialized fields

		static bool StopsWalk(Type t)
		{
			return t == null || t == typeof(object) || t == typeof(Object) || t == typeof(Component) || t == typeof(Behaviour) || t == typeof(MonoBehaviour);
		}

		/// <summary>
		/// What Unity serializes: public fields and [SerializeField] ones, not static, readonly,
		/// const or [NonSerialized], of a type Unity can store, through the base classes.
		/// </summary>
		internal static FieldInfo[] SerializedFields(Type type)
		{
			FieldInfo[] fields;
			if (s_Fields.TryGetValue(type, out fields)) return fields;
			List<FieldInfo> list = new List<FieldInfo>();
			for (Type t = type; !StopsWalk(t); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(kFields))
				{
					if (f.IsInitOnly || f.IsLiteral || f.IsNotSerialized) continue;
					if (!f.IsPublic && !f.IsDefined(typeof(SerializeField), false)) continue;
					if (!IsSerializableType(f.FieldType)) continue;
					list.Add(f);
				}
			}
			fields = list.ToArray();
			s_Fields[type] = fields;
			return fields;
		}

		static bool IsSerializableClass(Type t)
		{
			return t.IsClass && !typeof(Delegate).IsAssignableFrom(t) && t.Assembly != typeof(object).Assembly
				&& t.IsDefined(typeof(SerializableAttribute), false) && !typeof(Object).IsAssignableFrom(t);
		}

		internal static bool IsSerializableType(Type t)
		{
			// A field of type object counts as serialized here, and its value is copied as it is;
			// Unity does not serialize System.Object fields, so its clone keeps the value from the
			// field's initialiser.
			if (t.IsPrimitive || t.IsEnum || t == typeof(string) || t == typeof(decimal) || t == typeof(object)) return true;
			if (typeof(Object).IsAssignableFrom(t)) return true;
			// Arrays and lists whose elements are themselves arrays or lists pass this test, but
			// Unity does not serialize such nested collections and leaves those fields at their
			// initialiser value in its clone.
			if (t.IsArray) return t.GetArrayRank() == 1 && IsSerializableType(t.GetElementType());
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return IsSerializableType(t.GetGenericArguments()[0]);
			if (t.IsValueType) return t.Assembly == typeof(Object).Assembly || t.IsDefined(typeof(SerializableAttribute), false);
			return IsSerializableClass(t);
		}

		static void CopyFields(object source, object target, Type type, Dictionary<object, object> map)
		{
			foreach (FieldInfo f in SerializedFields(type))
			{
				f.SetValue(target, CopyValue(f.GetValue(source), map));
			}
		}

		/// <summary>The value for the copy: tree objects remapped, collections and [Serializable] objects deep-copied.</summary>
		static object CopyValue(object value, Dictionary<object, object> map)
		{
			if (value == null) return null;
			object mapped;
			Object obj = value as Object;
			if (obj != null) return map.TryGetValue(obj, out mapped) ? mapped : obj;
			Type t = value.GetType();
			if (t.IsPrimitive || t.IsEnum || value is string || value is decimal) return value;
			if (t.IsValueType)
			{
				if (t.Assembly == typeof(Object).Assembly || !t.IsDefined(typeof(SerializableAttribute), false)) return value;
				foreach (FieldInfo f in SerializedFields(t)) f.SetValue(value, CopyValue(f.GetValue(value), map));
				return value;
			}
			// A null [Serializable] class field stays null, and two fields that share one instance
			// still share one copy through the map; Unity stores such objects inline, so its clone
			// has a new, separate instance in each field, null ones included.
			if (map.TryGetValue(value, out mapped)) return mapped;
			if (t.IsArray && t.GetArrayRank() == 1)
			{
				Array array = (Array)value;
				Array copy = Array.CreateInstance(t.GetElementType(), array.Length);
				map[value] = copy;
				for (int i = 0; i < array.Length; i++) copy.SetValue(CopyValue(array.GetValue(i), map), i);
				return copy;
			}
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList list = (IList)value;
				IList copy = (IList)Activator.CreateInstance(t, list.Count);
				map[value] = copy;
				foreach (object item in list) copy.Add(CopyValue(item, map));
				return copy;
			}
			if (IsSerializableClass(t))
			{
				object copy = t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
					? Activator.CreateInstance(t, true)
					: RuntimeHelpers.GetUninitializedObject(t);
				map[value] = copy;
				CopyFields(value, copy, t, map);
				return copy;
			}
			return value;
		}
	}
}

// Stand-in for the Unity engine's scene and player loop (Unity engine is not available here): the
// scene's objects, messages found by name, object lifetime, Invoke and coroutines. Player drives it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	internal static class Engine
	{
		/// <summary>The scene's root objects in order.</summary>
		internal static readonly List<GameObject> s_Roots = new List<GameObject>();
		/// <summary>Every component of a scene object but the transforms, in the order they joined the scene.</summary>
		static readonly List<Component> s_Components = new List<Component>();
		/// <summary>Set while Resources builds a prefab: new GameObjects are assets, not scene objects.</summary>
		internal static bool s_CreatingAsset;
		internal static string s_PendingLevel;

		static readonly List<Object> s_DestroyQueue = new List<Object>();
		static readonly List<KeyValuePair<Object, float>> s_DelayedDestroy = new List<KeyValuePair<Object, float>>();
		static readonly HashSet<Object> s_Destroying = new HashSet<Object>(ReferenceEqualityComparer.Instance);
		static readonly HashSet<GameObject> s_DontDestroy = new HashSet<GameObject>(ReferenceEqualityComparer.Instance);
		static bool s_QuitSent;
		static readonly List<Action> s_Posted = new List<Action>();

		// ------------------------------------------------------------------ messages

		sealed class Receiver
		{
			internal MethodInfo m0;   // no parameter
			internal MethodInfo m1;   // one parameter
		}

		static readonly Dictionary<(Type, string), Receiver> s_Receivers = new Dictionary<(Type, string), Receiver>();

		const BindingFlags kMethods = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

		static bool IsEngineBase(Type t)
		{
			return t == typeof(MonoBehaviour) || t == typeof(Behaviour) || t == typeof(Component) || t == typeof(Transform)
				|| t == typeof(Object) || t == typeof(object);
		}

		/// <summary>The methods of that name, public or private, nearest in the class hierarchy.</summary>
		static Receiver FindReceiver(Type type, string name)
		{
			Receiver r;
			if (s_Receivers.TryGetValue((type, name), out r)) return r;
			r = new Receiver();
			for (Type t = type; t != null && !IsEngineBase(t); t = t.BaseType)
			{
				foreach (MethodInfo m in t.GetMethods(kMethods))
				{
					if (m.Name != name || m.IsGenericMethodDefinition) continue;
					int count = m.GetParameters().Length;
					if (count == 0 && r.m0 == null) r.m0 = m;
					else if (count == 1 && r.m1 == null) r.m1 = m;
				}
			}
			if (r.m0 == null && r.m1 == null) r = null;
			s_Receivers[(type, name)] = r;
			return r;
		}

		static object Call(Component c, MethodInfo m, object[] args)
		{
			try
			{
				return m.Invoke(c, BindingFlags.DoNotWrapExceptions, null, args, null);
			}
			catch (Exception e)
			{
				Debug.LogException(e, c);
				return null;
			}
		}

		static void StartIfRoutine(Component c, object result)
		{
			IEnumerator routine = result as IEnumerator;
			MonoBehaviour mb = c as MonoBehaviour;
			if (routine != null && mb != null && !mb.m_Destroyed) StartCoroutine(mb, routine, null);
		}

		/// <summary>Sends a message without argument; a method returning IEnumerator runs as a coroutine.</summary>
		internal static bool Send(Component c, string name)
		{
			Receiver r = FindReceiver(c.GetType(), name);
			if (r == null || r.m0 == null) return false;
			StartIfRoutine(c, Call(c, r.m0, null));
			return true;
		}

		/// <summary>Sends a message with one argument (to the one-parameter method if it takes it, else the parameterless one).</summary>
		internal static bool Send(Component c, string name, object arg)
		{
			Receiver r = FindReceiver(c.GetType(), name);
			if (r == null) return false;
			MethodInfo m;
			object[] args = null;
			if (arg == null && r.m0 != null) m = r.m0;
			else if (r.m1 != null && Accepts(r.m1, arg))
			{
				m = r.m1;
				args = new object[] { arg };
			}
			else if (r.m0 != null) m = r.m0;
			else
			{
				Debug.LogError("Failed to call function " + name + " of class " + c.GetType().Name + ": the argument does not fit.");
				return false;
			}
			StartIfRoutine(c, Call(c, m, args));
			return true;
		}

		static bool Accepts(MethodInfo m, object arg)
		{
			Type p = m.GetParameters()[0].ParameterType;
			if (arg == null) return !p.IsValueType || Nullable.GetUnderlyingType(p) != null;
			return p.IsInstanceOfType(arg);
		}

		internal static bool SendMessageToObject(GameObject go, string name, object value)
		{
			bool received = false;
			foreach (Component c in go.m_Components.ToArray())
			{
				if (c.m_Destroyed || c is Transform) continue;
				if (Send(c, name, value)) received = true;
			}
			return received;
		}

		static bool IsEnabled(Component c)
		{
			Behaviour b = c as Behaviour;
			return b == null || b.m_Enabled;
		}

		/// <summary>OnApplicationPause/OnApplicationQuit and the like to every behaviour of the active scene.</summary>
		internal static void SendToAll(string name, object arg, bool withArg)
		{
			foreach (Component c in s_Components.ToArray())
			{
				if (c.m_Destroyed || !c.m_Awoken || !c.m_GameObject.activeInHierarchy) continue;
				if (withArg) Send(c, name, arg);
				else Send(c, name);
			}
		}

		// ------------------------------------------------------------------ components and activation

		internal static Component AddComponent(GameObject go, Type type, bool withRequired)
		{
			if (type == null) throw new ArgumentNullException("componentType");
			if (go.m_Destroyed) throw new UnityException("The object of type 'GameObject' has been destroyed but you are still trying to access it.");
			if (!typeof(Component).IsAssignableFrom(type) || type.IsAbstract || type.IsInterface)
			{
				Debug.LogError("AddComponent asking for invalid type " + type.Name);
				return null;
			}
			if (type == typeof(Transform)) return go.m_Transform;
			if (Attribute.IsDefined(type, typeof(DisallowMultipleComponent), true))
			{
				foreach (Component existing in go.m_Components)
				{
					if (!existing.m_Destroyed && existing.GetType() == type)
					{
						Debug.LogError("Can't add component '" + type.Name + "' to " + go.name + " because such a component is already added to the game object!");
						return null;
					}
				}
			}
			if (withRequired) AddRequired(go, type);
			Component c = Create(go, type);
			if (go.m_InScene)
			{
				Register(c);
				if (go.activeInHierarchy) Awaken(c);
			}
			return c;
		}

		internal static void AddRequired(GameObject go, Type type)
		{
			foreach (RequireComponent req in type.GetCustomAttributes(typeof(RequireComponent), true))
			{
				foreach (Type needed in new[] { req.m_Type0, req.m_Type1, req.m_Type2 })
				{
					if (needed != null && !needed.IsAbstract && go.GetComponent(needed) == null) AddComponent(go, needed, true);
				}
			}
		}

		/// <summary>A new component on the object, constructed (field initialisers run) but not yet awake.</summary>
		internal static Component Create(GameObject go, Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			c.m_GameObject = go;
			go.m_Components.Add(c);
			return c;
		}

		static void Register(Component c)
		{
			if (!(c is Transform)) s_Components.Add(c);
		}

		/// <summary>Puts a finished clone tree into the scene.</summary>
		internal static void EnterScene(GameObject go, bool asRoot)
		{
			MarkInScene(go);
			if (asRoot) s_Roots.Add(go);
		}

		static void MarkInScene(GameObject go)
		{
			go.m_InScene = true;
			foreach (Component c in go.m_Components) Register(c);
			foreach (Transform child in go.m_Transform.m_Children) MarkInScene(child.m_GameObject);
		}

		static void Awaken(Component c)
		{
			if (!c.m_Awoken)
			{
				c.m_Awoken = true;
				Send(c, "Awake");
			}
			if (!c.m_Destroyed && !c.m_EnableSent && IsEnabled(c) && c.m_GameObject.activeInHierarchy)
			{
				c.m_EnableSent = true;
				Send(c, "OnEnable");
			}
		}

		/// <summary>The object just became active in the hierarchy: Awake (first time) and OnEnable, then its children.</summary>
		internal static void Activate(GameObject go)
		{
			foreach (Component c in go.m_Components.ToArray())
			{
				if (go.m_Destroyed || !go.activeInHierarchy) return;
				if (!c.m_Destroyed && c.m_GameObject == go) Awaken(c);
			}
			Transform t = go.m_Transform;
			foreach (Transform child in t.m_Children.ToArray())
			{
				if (go.m_Destroyed || !go.activeInHierarchy) return;
				GameObject cg = child.m_GameObject;
				if (cg.m_ActiveSelf && !cg.m_Destroyed && child.m_Parent == t) Activate(cg);
			}
		}

		/// <summary>The object just became inactive in the hierarchy: OnDisable, its coroutines stop, then its children.</summary>
		internal static void Deactivate(GameObject go)
		{
			foreach (Component c in go.m_Components.ToArray())
			{
				if (c.m_Destroyed) continue;
				if (c.m_EnableSent)
				{
					c.m_EnableSent = false;
					Send(c, "OnDisable");
				}
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb != null) StopCoroutines(mb, co => true);
			}
			foreach (Transform child in go.m_Transform.m_Children.ToArray())
			{
				GameObject cg = child.m_GameObject;
				if (cg.m_ActiveSelf && !cg.m_Destroyed) Deactivate(cg);
			}
		}

		internal static void EnabledChanged(Behaviour b)
		{
			GameObject go = b.m_GameObject;
			if (go == null || !go.m_InScene || b.m_Destroyed || !go.activeInHierarchy) return;
			if (b.m_Enabled) Awaken(b);
			else if (b.m_EnableSent)
			{
				b.m_EnableSent = false;
				Send(b, "OnDisable");
			}
		}

		// ------------------------------------------------------------------ destroy

		static bool IsAsset(Object obj)
		{
			GameObject go = obj as GameObject;
			if (go == null)
			{
				Component c = obj as Component;
				if (c != null) go = c.m_GameObject;
			}
			return go != null && go.m_IsAsset;
		}

		internal static void Destroy(Object obj, float t)
		{
			if (obj == null) return;
			if (IsAsset(obj))
			{
				Debug.LogError("Destroying assets is not permitted to avoid data loss.");
				return;
			}
			if (t > 0f) s_DelayedDestroy.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
			else if (!s_DestroyQueue.Exists(o => ReferenceEquals(o, obj))) s_DestroyQueue.Add(obj);
		}

		internal static void DestroyImmediate(Object obj, bool allowDestroyingAssets)
		{
			if (obj == null) return;
			if (IsAsset(obj) && !allowDestroyingAssets)
			{
				Debug.LogError("Destroying assets is not permitted to avoid data loss.");
				return;
			}
			DestroyNow(obj);
		}

		internal static void DestroyNow(Object obj)
		{
			if (obj == null || s_Destroying.Contains(obj)) return;
			s_Destroying.Add(obj);
			try
			{
				GameObject go = obj as GameObject;
				Component c = obj as Component;
				if (go != null) DestroyGameObject(go);
				else if (c is Transform) Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead.");
				else if (c != null) DestroyComponent(c);
				else obj.m_Destroyed = true;
			}
			finally
			{
				s_Destroying.Remove(obj);
			}
		}

		static void DestroyGameObject(GameObject go)
		{
			if (go.m_InScene && go.activeInHierarchy) Deactivate(go);
			if (go.m_InScene) SendDestroy(go);
			if (go.m_Destroyed) return;
			Transform t = go.m_Transform;
			if (t.m_Parent != null) t.m_Parent.m_Children.Remove(t);
			else s_Roots.Remove(go);
			s_DontDestroy.Remove(go);
			MarkDestroyed(go);
		}

		static void SendDestroy(GameObject go)
		{
			foreach (Component c in go.m_Components.ToArray())
			{
				if (c.m_Awoken && !c.m_Destroyed) Send(c, "OnDestroy");
			}
			foreach (Transform child in go.m_Transform.m_Children.ToArray()) SendDestroy(child.m_GameObject);
		}

		static void MarkDestroyed(GameObject go)
		{
			go.m_Destroyed = true;
			go.m_InScene = false;
			foreach (Component c in go.m_Components)
			{
				c.m_Destroyed = true;
				Forget(c);
			}
			foreach (Transform child in go.m_Transform.m_Children) MarkDestroyed(child.m_GameObject);
		}

		static void DestroyComponent(Component c)
		{
			if (c.m_EnableSent)
			{
				c.m_EnableSent = false;
				Send(c, "OnDisable");
			}
			if (c.m_Awoken && !c.m_Destroyed) Send(c, "OnDestroy");
			if (c.m_GameObject != null) c.m_GameObject.m_Components.Remove(c);
			c.m_Destroyed = true;
			Forget(c);
		}

		static void Forget(Component c)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb == null) return;
			CancelInvoke(mb, null);
			StopCoroutines(mb, co => true);
		}

		static void ProcessDestroyQueue()
		{
			float now = Time.time;
			for (int i = 0; i < s_DelayedDestroy.Count; i++)
			{
				if (s_DelayedDestroy[i].Value <= now)
				{
					Object o = s_DelayedDestroy[i].Key;
					if (!s_DestroyQueue.Exists(x => ReferenceEquals(x, o))) s_DestroyQueue.Add(o);
				}
			}
			s_DelayedDestroy.RemoveAll(kv => kv.Value <= now || kv.Key == null);
			for (int pass = 0; pass < 100 && s_DestroyQueue.Count > 0; pass++)
			{
				Object[] batch = s_DestroyQueue.ToArray();
				s_DestroyQueue.Clear();
				foreach (Object o in batch) DestroyNow(o);
			}
			s_Components.RemoveAll(c => c.m_Destroyed);
		}

		// ------------------------------------------------------------------ find

		/// <summary>The scene's objects depth first (active ones only when asked).</summary>
		internal static List<GameObject> SceneObjects(bool activeOnly)
		{
			List<GameObject> list = new List<GameObject>();
			foreach (GameObject root in s_Roots.ToArray()) Collect(root, activeOnly, list);
			return list;
		}

		static void Collect(GameObject go, bool activeOnly, List<GameObject> list)
		{
			if (go.m_Destroyed || (activeOnly && !go.m_ActiveSelf)) return;
			list.Add(go);
			foreach (Transform child in go.m_Transform.m_Children) Collect(child.m_GameObject, activeOnly, list);
		}

		internal static List<Object> FindObjectsOfType(Type type, bool firstOnly)
		{
			List<Object> found = new List<Object>();
			foreach (GameObject go in SceneObjects(true))
			{
				if (type.IsInstanceOfType(go))
				{
					found.Add(go);
					if (firstOnly) return found;
				}
				foreach (Component c in go.m_Components)
				{
					if (c.m_Destroyed || !type.IsInstanceOfType(c)) continue;
					found.Add(c);
					if (firstOnly) return found;
				}
			}
			return found;
		}

		// ------------------------------------------------------------------ Invoke

		sealed class Invocation
		{
			internal MonoBehaviour target;
			internal string name;
			internal MethodInfo method;
			internal float due;
			internal float rate;
			internal int frame;
			internal bool cancelled;
		}

		static readonly List<Invocation> s_Invokes = new List<Invocation>();

		internal static void Invoke(MonoBehaviour mb, string methodName, float time, float rate)
		{
			Receiver r = methodName == null ? null : FindReceiver(mb.GetType(), methodName);
			if (r == null || r.m0 == null)
			{
				Debug.LogError("Trying to Invoke method: " + mb.GetType().Name + "." + methodName + " couldn't be called.");
				return;
			}
			Invocation inv = new Invocation();
			inv.target = mb;
			inv.name = methodName;
			inv.method = r.m0;
			inv.due = Time.time + time;
			inv.rate = rate;
			inv.frame = Time.frameCount;
			s_Invokes.Add(inv);
		}

		internal static void CancelInvoke(MonoBehaviour mb, string methodName)
		{
			foreach (Invocation inv in s_Invokes)
			{
				if (ReferenceEquals(inv.target, mb) && (methodName == null || inv.name == methodName)) inv.cancelled = true;
			}
			s_Invokes.RemoveAll(i => i.cancelled);
		}

		static void RunInvokes()
		{
			foreach (Invocation inv in s_Invokes.ToArray())
			{
				if (inv.cancelled) continue;
				if (inv.target.m_Destroyed)
				{
					inv.cancelled = true;
					continue;
				}
				if (Time.frameCount <= inv.frame || Time.time < inv.due) continue;
				if (inv.rate > 0f) inv.due += inv.rate;
				else inv.cancelled = true;
				Call(inv.target, inv.method, null);
			}
			s_Invokes.RemoveAll(i => i.cancelled);
		}

		// ------------------------------------------------------------------ coroutines

		static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
		{
			GameObject go = owner.m_GameObject;
			if (owner.m_Destroyed || go == null || !go.m_InScene || !go.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
				return null;
			}
			Coroutine co = new Coroutine(owner, routine, methodName);
			s_Coroutines.Add(co);
			Step(co);
			return co;
		}

		internal static void StopCoroutines(MonoBehaviour mb, Predicate<Coroutine> which)
		{
			foreach (Coroutine co in s_Coroutines)
			{
				if (!co.m_Done && ReferenceEquals(co.m_Owner, mb) && which(co)) co.m_Done = true;
			}
		}

		static bool KeepWaiting(CustomYieldInstruction custom, Coroutine co)
		{
			try
			{
				return custom.keepWaiting;
			}
			catch (Exception e)
			{
				Debug.LogException(e, co.m_Owner);
				return false;
			}
		}

		/// <summary>Runs the coroutine until it yields something to wait for (or ends).</summary>
		static void Step(Coroutine co)
		{
			if (co.m_Running) return;
			co.m_Running = true;
			try
			{
				while (!co.m_Done)
				{
					IEnumerator top = co.m_Stack[co.m_Stack.Count - 1];
					bool moved;
					try
					{
						moved = top.MoveNext();
					}
					catch (Exception e)
					{
						Debug.LogException(e, co.m_Owner);
						co.m_Done = true;
						return;
					}
					if (co.m_Done) return;
					if (!moved)
					{
						co.m_Stack.RemoveAt(co.m_Stack.Count - 1);
						if (co.m_Stack.Count == 0)
						{
							Finish(co);
							return;
						}
						continue;
					}
					object y = top.Current;
					co.m_YieldFrame = Time.frameCount;
					co.m_Custom = null;
					if (y == null)
					{
						co.m_Wait = Coroutine.Wait.Frame;
						return;
					}
					WaitForSeconds seconds = y as WaitForSeconds;
					if (seconds != null)
					{
						co.m_Wait = Coroutine.Wait.Seconds;
						co.m_ResumeAt = Time.time + seconds.m_Seconds;
						return;
					}
					if (y is WaitForEndOfFrame)
					{
						co.m_Wait = Coroutine.Wait.EndOfFrame;
						return;
					}
					if (y is WaitForFixedUpdate)
					{
						co.m_Wait = Coroutine.Wait.FixedUpdate;
						return;
					}
					Coroutine other = y as Coroutine;
					if (other != null)
					{
						if (other.m_Done) continue;
						co.m_Wait = Coroutine.Wait.Coroutine;
						other.m_Waiting.Add(co);
						return;
					}
					CustomYieldInstruction custom = y as CustomYieldInstruction;
					if (custom != null)
					{
						if (!KeepWaiting(custom, co)) continue;
						co.m_Wait = Coroutine.Wait.Custom;
						co.m_Custom = custom;
						return;
					}
					IEnumerator nested = y as IEnumerator;
					if (nested != null)
					{
						co.m_Stack.Add(nested);
						continue;
					}
					co.m_Wait = Coroutine.Wait.Frame;
					return;
				}
			}
			finally
			{
				co.m_Running = false;
			}
		}

		static void Finish(Coroutine co)
		{
			co.m_Done = true;
			Coroutine[] waiting = co.m_Waiting.ToArray();
			co.m_Waiting.Clear();
			foreach (Coroutine parent in waiting)
			{
				if (!parent.m_Done && !parent.m_Owner.m_Destroyed) Step(parent);
			}
		}

		static bool Ready(Coroutine co, Coroutine.Wait phase)
		{
			bool later = Time.frameCount > co.m_YieldFrame;
			switch (co.m_Wait)
			{
				case Coroutine.Wait.Frame: return phase == Coroutine.Wait.Frame && later;
				case Coroutine.Wait.Seconds: return phase == Coroutine.Wait.Frame && later && Time.time >= co.m_ResumeAt;
				case Coroutine.Wait.Custom: return phase == Coroutine.Wait.Frame && later && !KeepWaiting(co.m_Custom, co);
				case Coroutine.Wait.EndOfFrame: return phase == Coroutine.Wait.EndOfFrame;
				case Coroutine.Wait.FixedUpdate: return phase == Coroutine.Wait.FixedUpdate && later;
				default: return false;
			}
		}

		static void RunCoroutines(Coroutine.Wait phase)
		{
			foreach (Coroutine co in s_Coroutines.ToArray())
			{
				if (co.m_Done) continue;
				if (co.m_Owner.m_Destroyed)
				{
					co.m_Done = true;
					continue;
				}
				if (Ready(co, phase)) Step(co);
			}
			s_Coroutines.RemoveAll(c => c.m_Done);
		}

		// ------------------------------------------------------------------ the player loop

		/// <summary>A per-frame message to every started, enabled behaviour on an active object.</summary>
		static void SendToStarted(string name)
		{
			foreach (Component c in s_Components.ToArray())
			{
				if (c.m_Destroyed || !c.m_Started) continue;
				Receiver r = FindReceiver(c.GetType(), name);
				if (r == null || r.m0 == null || !IsEnabled(c) || !c.m_GameObject.activeInHierarchy) continue;
				Call(c, r.m0, null);
			}
		}

		/// <summary>Start for every enabled behaviour on an active object that has not started yet.</summary>
		static void RunStart()
		{
			for (int pass = 0; pass < 10; pass++)
			{
				bool any = false;
				foreach (Component c in s_Components.ToArray())
				{
					if (c.m_Started || c.m_Destroyed || !c.m_Awoken) continue;
					if (!IsEnabled(c) || !c.m_GameObject.activeInHierarchy) continue;
					c.m_Started = true;
					any = true;
					Send(c, "Start");
				}
				if (!any) break;
			}
		}

		/// <summary>Each enabled camera (by depth) "draws" the active objects with an enabled Renderer in its culling mask.</summary>
		static void RenderPass()
		{
			List<GameObject> drawn = new List<GameObject>();
			HashSet<GameObject> seen = new HashSet<GameObject>(ReferenceEqualityComparer.Instance);
			foreach (Component c in s_Components)
			{
				Renderer r = c as Renderer;
				if (r == null || c.m_Destroyed || !r.enabled || !c.m_GameObject.activeInHierarchy) continue;
				if (seen.Add(c.m_GameObject)) drawn.Add(c.m_GameObject);
			}
			if (drawn.Count == 0) return;
			List<Camera> cameras = new List<Camera>(Camera.allCameras);
			cameras.Sort((a, b) => a.depth.CompareTo(b.depth));
			try
			{
				foreach (Camera cam in cameras)
				{
					if (cam == null) continue;
					Camera.current = cam;
					SendToDrawn(drawn, cam, "OnWillRenderObject");
					SendToDrawn(drawn, cam, "OnRenderObject");
				}
			}
			finally
			{
				Camera.current = null;
			}
		}

		static void SendToDrawn(List<GameObject> drawn, Camera cam, string name)
		{
			foreach (GameObject go in drawn)
			{
				if (go.m_Destroyed || !go.activeInHierarchy || (cam.cullingMask & (1 << go.layer)) == 0) continue;
				foreach (Component c in go.m_Components.ToArray())
				{
					if (!c.m_Destroyed && !(c is Transform) && IsEnabled(c)) Send(c, name);
				}
			}
		}

		/// <summary>Runs the action in the next frame's player loop, as a plugin hands a service's answer to the main thread.</summary>
		internal static void Post(Action action)
		{
			s_Posted.Add(action);
		}

		static void RunPosted()
		{
			Action[] due = s_Posted.ToArray();
			s_Posted.Clear();
			foreach (Action action in due)
			{
				try
				{
					action();
				}
				catch (Exception e)
				{
					Debug.LogException(e);
				}
			}
		}

		/// <summary>
		/// Unity runs FixedUpdate and the physics step zero or more times a frame, in steps of
		/// Time.fixedDeltaTime, and calls OnGUI once for each GUI event. This loop runs each of
		/// them once a frame, with a physics step of deltaTime × timeScale, so a fixed step here
		/// lasts exactly one frame.
		/// </summary>
		internal static void Frame(float deltaTime)
		{
			Time.BeginFrame(deltaTime);
			float step = deltaTime * Time.timeScale;
			if (step > 0f) SendToStarted("FixedUpdate");
			try
			{
				Physics2D.Simulate(step);
			}
			catch (Exception e)
			{
				Debug.LogException(e);
			}
			// Coroutines that wait on WaitForFixedUpdate resume here on every later frame, even
			// when the step is zero; in Unity they wait for a fixed step, and none comes while
			// timeScale is 0.
			RunCoroutines(Coroutine.Wait.FixedUpdate);
			// Start runs after this frame's FixedUpdate, so a behaviour awoken since the last
			// frame gets no FixedUpdate until the next frame; Unity calls Start before a
			// behaviour's first FixedUpdate.
			RunStart();
			SendToStarted("Update");
			RunPosted();
			RunInvokes();
			RunCoroutines(Coroutine.Wait.Frame);
			SendToStarted("LateUpdate");
			RenderPass();
			SendToStarted("OnGUI");
			RunCoroutines(Coroutine.Wait.EndOfFrame);
			// Objects passed to Destroy still get this frame's LateUpdate, render pass, OnGUI and
			// end-of-frame coroutines; Unity destroys them after the Update loop and before
			// rendering.
			ProcessDestroyQueue();
			ProcessLevelLoad();
			Input.EndFrame();
		}

		static void ProcessLevelLoad()
		{
			if (s_PendingLevel == null) return;
			string level = s_PendingLevel;
			s_PendingLevel = null;
			foreach (GameObject root in s_Roots.ToArray())
			{
				if (!s_DontDestroy.Contains(root)) DestroyNow(root);
			}
			s_Components.RemoveAll(c => c.m_Destroyed);
			Action<string> handler = StandIn.Player.LoadLevelHandler;
			if (handler == null) return;
			try
			{
				handler(level);
			}
			catch (Exception e)
			{
				Debug.LogException(e);
			}
		}

		internal static void Quit()
		{
			StandIn.Player.QuitRequested = true;
			if (s_QuitSent) return;
			s_QuitSent = true;
			SendToAll("OnApplicationQuit", null, false);
		}

		internal static void Reset()
		{
			foreach (GameObject root in s_Roots.ToArray()) DestroyNow(root);
			s_Roots.Clear();
			s_Components.Clear();
			s_DestroyQueue.Clear();
			s_DelayedDestroy.Clear();
			s_DontDestroy.Clear();
			s_Invokes.Clear();
			foreach (Coroutine co in s_Coroutines) co.m_Done = true;
			s_Coroutines.Clear();
			s_PendingLevel = null;
			s_Posted.Clear();
			s_QuitSent = false;
			StandIn.Player.QuitRequested = false;
			Time.Reset();
			Input.Reset();
			Screen.Reset();
			Application.Reset();
			Handheld.VibrateCount = 0;
			Resources.Reset();
			PlayerPrefs.Reload();
			Physics2D.ResetState();
			Camera.current = null;
		}
	}
}

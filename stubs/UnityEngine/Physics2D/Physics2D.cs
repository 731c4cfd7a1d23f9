// Stand-in for UnityEngine's Physics2D (Unity engine is not available here). A plain solver: each
// Simulate step moves bodies by velocity and gravity, stops dynamic bodies at solid colliders (x and
// y resolved apart), and sends the trigger and collision messages; queries test the colliders'
// world boxes and circles.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Physics2D
	{
		public const int IgnoreRaycastLayer = 1 << 2;
		public const int DefaultRaycastLayers = ~IgnoreRaycastLayer;

		/// <summary>Two solid colliders closer than this touch (collision messages).</summary>
		const float Skin = 0.01f;
		/// <summary>Overlaps smaller than this are float noise (resting contact, tile seams).</summary>
		const float Eps = 1e-4f;

		public static Vector2 gravity = new Vector2(0f, -9.81f);
		public static bool queriesHitTriggers = true;
		public static bool queriesStartInColliders = true;

		// ---------------------------------------------------------------- registry

		static readonly List<Collider2D> s_Colliders = new List<Collider2D>();
		static readonly List<Rigidbody2D> s_Bodies = new List<Rigidbody2D>();

		internal static void Register(Collider2D c) { s_Colliders.Add(c); }
		internal static void Register(Rigidbody2D b) { s_Bodies.Add(b); }

		/// <summary>Scene objects only: prefab assets loaded by Resources take no part.</summary>
		internal static bool InScene(GameObject go)
		{
			return go.scene.IsValid();
		}

		static bool IsLive(Collider2D c)
		{
			if (c == null || !c.enabled || !c.gameObject.activeInHierarchy || !InScene(c.gameObject)) return false;
			Rigidbody2D body = c.attachedRigidbody;
			return body == null || body.simulated;
		}

		/// <summary>A collider as seen by one step or query.</summary>
		internal sealed class Entry
		{
			public Collider2D collider;
			public Rigidbody2D body;
			public Shape2D shape;
			public int layer;
			public float z;
		}

		static List<Entry> LiveColliders()
		{
			List<Entry> list = new List<Entry>();
			s_Colliders.RemoveAll(c => (object)c == null || c == null);
			for (int i = 0; i < s_Colliders.Count; ++i)
			{
				Collider2D c = s_Colliders[i];
				if (!IsLive(c)) continue;
				Entry e = new Entry();
				e.collider = c;
				e.body = c.attachedRigidbody;
				e.shape = c.GetShape();
				e.layer = c.gameObject.layer;
				e.z = c.transform.position.z;
				list.Add(e);
			}
			return list;
		}

		// ---------------------------------------------------------------- layer matrix

		static int[] s_IgnoreMatrix;

		static int[] IgnoreMatrix
		{
			get
			{
				if (s_IgnoreMatrix == null)
				{
					s_IgnoreMatrix = new int[32];
					SetDefaultMatrix();
				}
				return s_IgnoreMatrix;
			}
		}

		/// <summary>
		/// The game's matrix: an actor on the Transparent layer passes through the enemies and their
		/// shots (layers Unit, Enemy and Projectile), and the UI layer (NGUI's colliders) touches
		/// nothing but UI.
		/// </summary>
		static void SetDefaultMatrix()
		{
			int transparent = LayerMask.NameToLayer("Transparent");
			foreach (string name in new string[] { "Unit", "Enemy", "Projectile" })
			{
				int layer = LayerMask.NameToLayer(name);
				if (layer >= 0 && transparent >= 0) IgnoreLayerCollision(transparent, layer, true);
			}
			int ui = LayerMask.NameToLayer("UI");
			if (ui >= 0)
			{
				for (int i = 0; i < 32; ++i)
					if (i != ui) IgnoreLayerCollision(ui, i, true);
			}
		}

		public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore = true)
		{
			int[] m = IgnoreMatrix;
			if (ignore)
			{
				m[layer1] |= 1 << layer2;
				m[layer2] |= 1 << layer1;
			}
			else
			{
				m[layer1] &= ~(1 << layer2);
				m[layer2] &= ~(1 << layer1);
			}
		}

		static bool Ignored(Entry a, Entry b)
		{
			return (IgnoreMatrix[a.layer & 31] & (1 << (b.layer & 31))) != 0;
		}

		/// <summary>Forgets contacts and restores the default layer matrix (the engine's Player.Reset).</summary>
		internal static void ResetState()
		{
			s_Contacts.Clear();
			s_IgnoreMatrix = null;
			gravity = new Vector2(0f, -9.81f);
		}

		// ---------------------------------------------------------------- shapes

		internal static bool ContainsPoint(Shape2D s, Vector2 p)
		{
			if (s.circle) return (p - s.center).sqrMagnitude <= s.radius * s.radius;
			return p.x >= s.MinX && p.x <= s.MaxX && p.y >= s.MinY && p.y <= s.MaxY;
		}

		/// <summary>Signed distance between two shapes (negative = overlap depth).</summary>
		static float Separation(Shape2D a, Shape2D b)
		{
			if (a.circle && b.circle)
				return (a.center - b.center).magnitude - a.radius - b.radius;
			if (a.circle || b.circle)
				return b.circle ? CircleBox(b, a) : CircleBox(a, b);
			// The two boxes are compared as world-axis-aligned boxes. In Unity a rotated
			// BoxCollider2D keeps its orientation, so here a rotated box can touch or overlap
			// shapes that the real oriented box would miss.
			float gapX = Mathf.Abs(a.center.x - b.center.x) - (a.half.x + b.half.x);
			float gapY = Mathf.Abs(a.center.y - b.center.y) - (a.half.y + b.half.y);
			if (gapX < 0f && gapY < 0f) return Mathf.Max(gapX, gapY);
			Vector2 gap = new Vector2(Mathf.Max(gapX, 0f), Mathf.Max(gapY, 0f));
			return gap.magnitude;
		}

		static float CircleBox(Shape2D c, Shape2D box)
		{
			Vector2 p = c.center;
			Vector2 q = new Vector2(Mathf.Clamp(p.x, box.MinX, box.MaxX), Mathf.Clamp(p.y, box.MinY, box.MaxY));
			Vector2 d = p - q;
			float len = d.magnitude;
			if (len > 0f) return len - c.radius;
			// centre inside the box: depth to the nearest side
			float left = p.x - box.MinX, right = box.MaxX - p.x, down = p.y - box.MinY, up = box.MaxY - p.y;
			float min = Mathf.Min(Mathf.Min(left, right), Mathf.Min(down, up));
			return -(min + c.radius);
		}

		// ---------------------------------------------------------------- simulation

		/// <summary>A pair touching in the last step; a is the collider with the lower id.</summary>
		sealed class Contact
		{
			public Collider2D a, b;
			public bool trigger;
		}

		static readonly Dictionary<long, Contact> s_Contacts = new Dictionary<long, Contact>();

		static long Key(Collider2D a, Collider2D b) { return ((long)a.m_Id << 32) | (uint)b.m_Id; }

		/// <summary>Advances the bodies by step seconds and sends the contact messages.</summary>
		public static bool Simulate(float step)
		{
			if (step <= 0f) return false;
			List<Entry> all = LiveColliders();

			s_Bodies.RemoveAll(b => (object)b == null || b == null);
			Rigidbody2D[] bodies = s_Bodies.ToArray();
			foreach (Rigidbody2D body in bodies)
			{
				if (!body.IsLive) continue;
				Vector2 delta;
				bool collide;
				if (!body.Integrate(step, out delta, out collide)) continue;
				// Unlike Unity's solver, a blocked dynamic body here gets no bounce, friction or
				// rotation: it moves along x first, then y, and the velocity part along a blocked
				// axis is set to zero. In Unity, contacts are solved on both axes together, with
				// the colliders' physics materials.
				if (collide) MoveBlocked(body, delta, all);
				else Translate(body, delta, all);
			}
			UpdateContacts(all);
			return true;
		}

		static void Translate(Rigidbody2D body, Vector2 delta, List<Entry> all)
		{
			Transform t = body.transform;
			Vector3 p = t.position;
			t.position = new Vector3(p.x + delta.x, p.y + delta.y, p.z);
			foreach (Entry e in all)
			{
				if (e.body == body) e.shape.center += delta;
			}
		}

		/// <summary>Moves along x, then along y, each as far as the first solid collider allows.</summary>
		static void MoveBlocked(Rigidbody2D body, Vector2 delta, List<Entry> all)
		{
			List<Entry> own = new List<Entry>();
			foreach (Entry e in all)
			{
				if (e.body == body && !e.collider.isTrigger) own.Add(e);
			}
			if (own.Count == 0)
			{
				Translate(body, delta, all);
				return;
			}
			Depenetrate(body, own, all);

			Vector2 v = body.velocity;
			float dx = Sweep(own, all, delta.x, true);
			if (dx != delta.x) v.x = 0f;
			Translate(body, new Vector2(dx, 0f), all);
			float dy = Sweep(own, all, delta.y, false);
			if (dy != delta.y) v.y = 0f;
			Translate(body, new Vector2(0f, dy), all);
			body.velocity = v;
		}

		static bool Blocks(Entry mine, Entry other)
		{
			return other.body != mine.body && !other.collider.isTrigger && !Ignored(mine, other);
		}

		/// <summary>How far the body's solid colliders may move along one axis.</summary>
		static float Sweep(List<Entry> own, List<Entry> all, float move, bool alongX)
		{
			if (move == 0f) return 0f;
			float allowed = Mathf.Abs(move);
			foreach (Entry mine in own)
			{
				Shape2D a = mine.shape;
				foreach (Entry other in all)
				{
					if (!Blocks(mine, other)) continue;
					Shape2D b = other.shape;
					float aMin = alongX ? a.MinX : a.MinY, aMax = alongX ? a.MaxX : a.MaxY;
					float bMin = alongX ? b.MinX : b.MinY, bMax = alongX ? b.MaxX : b.MaxY;
					float cMin = alongX ? a.MinY : a.MinX, cMax = alongX ? a.MaxY : a.MaxX;
					float dMin = alongX ? b.MinY : b.MinX, dMax = alongX ? b.MaxY : b.MaxX;
					if (cMax - dMin <= Eps || dMax - cMin <= Eps) continue;   // side by side only
					float gap = move > 0f ? bMin - aMax : aMin - bMax;
					if (gap < -Eps) continue;                                  // already inside: let it out
					allowed = Mathf.Min(allowed, Mathf.Max(gap, 0f));
				}
			}
			return move > 0f ? allowed : -allowed;
		}

		/// <summary>Pushes the body out of solid colliders it sank into, along the shallower axis.</summary>
		static void Depenetrate(Rigidbody2D body, List<Entry> own, List<Entry> all)
		{
			foreach (Entry mine in own)
			{
				foreach (Entry other in all)
				{
					if (!Blocks(mine, other)) continue;
					Shape2D a = mine.shape, b = other.shape;
					float px = (a.half.x + b.half.x) - Mathf.Abs(a.center.x - b.center.x);
					float py = (a.half.y + b.half.y) - Mathf.Abs(a.center.y - b.center.y);
					if (px <= Eps || py <= Eps) continue;
					Vector2 v = body.velocity;
					if (px < py)
					{
						float sx = a.center.x >= b.center.x ? 1f : -1f;
						Translate(body, new Vector2(sx * px, 0f), all);
						if (v.x * sx < 0f) v.x = 0f;
					}
					else
					{
						float sy = a.center.y >= b.center.y ? 1f : -1f;
						Translate(body, new Vector2(0f, sy * py), all);
						if (v.y * sy < 0f) v.y = 0f;
					}
					body.velocity = v;
				}
			}
		}

		static bool IsDynamic(Rigidbody2D body)
		{
			return body != null && body.bodyType == RigidbodyType2D.Dynamic;
		}

		/// <summary>Finds the touching pairs and sends Enter/Stay/Exit to both sides.</summary>
		static void UpdateContacts(List<Entry> all)
		{
			Dictionary<long, Contact> now = new Dictionary<long, Contact>();
			for (int i = 0; i < all.Count; ++i)
			{
				Entry a = all[i];
				if (a.body == null) continue;
				for (int j = 0; j < all.Count; ++j)
				{
					Entry b = all[j];
					if (i == j || a.body == b.body) continue;
					if (b.body != null && j < i) continue;      // both have bodies: seen from the lower index
					if (Ignored(a, b)) continue;
					bool trigger = a.collider.isTrigger || b.collider.isTrigger;
					if (!trigger && !IsDynamic(a.body) && !IsDynamic(b.body)) continue;
					float sep = Separation(a.shape, b.shape);
					if (trigger ? sep >= 0f : sep > Skin) continue;

					Entry lo = a, hi = b;
					if (a.collider.m_Id > b.collider.m_Id) { lo = b; hi = a; }
					Contact c = new Contact();
					c.a = lo.collider;
					c.b = hi.collider;
					c.trigger = trigger;
					now[Key(c.a, c.b)] = c;
				}
			}

			List<KeyValuePair<string, Contact>> events = new List<KeyValuePair<string, Contact>>();
			foreach (KeyValuePair<long, Contact> kv in now)
			{
				Contact old;
				bool was = s_Contacts.TryGetValue(kv.Key, out old) && old.trigger == kv.Value.trigger;
				if (!was && old != null) events.Add(new KeyValuePair<string, Contact>("Exit", old));
				events.Add(new KeyValuePair<string, Contact>(was ? "Stay" : "Enter", kv.Value));
			}
			foreach (KeyValuePair<long, Contact> kv in s_Contacts)
			{
				if (!now.ContainsKey(kv.Key)) events.Add(new KeyValuePair<string, Contact>("Exit", kv.Value));
			}
			s_Contacts.Clear();
			foreach (KeyValuePair<long, Contact> kv in now) s_Contacts.Add(kv.Key, kv.Value);

			foreach (KeyValuePair<string, Contact> ev in events)
			{
				Contact c = ev.Value;
				if (c.trigger)
				{
					string msg = "OnTrigger" + ev.Key + "2D";
					Send(c.a, msg, c.b);
					Send(c.b, msg, c.a);
				}
				else
				{
					string msg = "OnCollision" + ev.Key + "2D";
					Send(c.a, msg, MakeCollision(c.b));
					Send(c.b, msg, MakeCollision(c.a));
				}
			}
		}

		static Collision2D MakeCollision(Collider2D other)
		{
			// Only the other side's collider is filled in. Unity's Collision2D also carries the
			// contact points, the relative velocity and the other object's rigidbody and
			// transform, and these do not exist in this stub.
			Collision2D col = new Collision2D();
			col.collider = other;
			return col;
		}

		/// <summary>Unity's rule: the collider's object gets the message, and its body's object if that differs.</summary>
		static void Send(Collider2D self, string msg, object arg)
		{
			if (self == null) return;
			GameObject go = self.gameObject;
			Rigidbody2D body = self.attachedRigidbody;
			GameObject bodyGo = body != null ? body.gameObject : null;
			if (go != null) go.SendMessage(msg, arg, SendMessageOptions.DontRequireReceiver);
			if (bodyGo != null && bodyGo != go) bodyGo.SendMessage(msg, arg, SendMessageOptions.DontRequireReceiver);
		}

		// ---------------------------------------------------------------- queries

		/// <summary>The live colliders a query may hit, with their shapes.</summary>
		static List<Entry> QueryColliders(int layerMask, float minDepth, float maxDepth)
		{
			List<Entry> list = new List<Entry>();
			for (int i = 0; i < s_Colliders.Count; ++i)
			{
				Collider2D c = s_Colliders[i];
				if (c == null || (layerMask & (1 << (c.gameObject.layer & 31))) == 0) continue;
				if (c.isTrigger && !queriesHitTriggers) continue;
				if (!IsLive(c)) continue;
				float z = c.transform.position.z;
				if (z < minDepth || z > maxDepth) continue;
				Entry e = new Entry();
				e.collider = c;
				e.shape = c.GetShape();
				list.Add(e);
			}
			return list;
		}

		/// <summary>Ray against one shape; false when missed. A zero direction tests the origin point.</summary>
		static bool CastShape(Shape2D s, Vector2 origin, Vector2 dir, float distance, out float t)
		{
			t = 0f;
			if (ContainsPoint(s, origin)) return queriesStartInColliders;
			if (dir == Vector2.zero) return false;
			if (s.circle)
			{
				Vector2 m = origin - s.center;
				float b = Vector2.Dot(m, dir);
				float c = m.sqrMagnitude - s.radius * s.radius;
				float disc = b * b - c;
				if (b > 0f || disc < 0f) return false;
				t = -b - Mathf.Sqrt(disc);
				return t <= distance;
			}
			// Here a box is tested by its world-axis-aligned bounds (a slab test on x and y).
			// Unity casts against the rotated shape, so a rotated box gets hit over a larger area
			// here.
			float tMin = 0f, tMax = distance;
			for (int axis = 0; axis < 2; ++axis)
			{
				float o = axis == 0 ? origin.x : origin.y, d = axis == 0 ? dir.x : dir.y;
				float lo = axis == 0 ? s.MinX : s.MinY, hi = axis == 0 ? s.MaxX : s.MaxY;
				if (Mathf.Abs(d) < 1e-8f)
				{
					if (o < lo || o > hi) return false;
					continue;
				}
				float t1 = (lo - o) / d, t2 = (hi - o) / d;
				if (t1 > t2) { float tmp = t1; t1 = t2; t2 = tmp; }
				tMin = Mathf.Max(tMin, t1);
				tMax = Mathf.Min(tMax, t2);
				if (tMin > tMax) return false;
			}
			t = tMin;
			return true;
		}

		static List<RaycastHit2D> Cast(Vector2 origin, Vector2 direction, float distance, int layerMask, float minDepth, float maxDepth)
		{
			Vector2 dir = direction.sqrMagnitude > 0f ? direction.normalized : Vector2.zero;
			if (distance < 0f) distance = 0f;
			List<RaycastHit2D> hits = new List<RaycastHit2D>();
			foreach (Entry e in QueryColliders(layerMask, minDepth, maxDepth))
			{
				float t;
				if (!CastShape(e.shape, origin, dir, distance, out t)) continue;
				RaycastHit2D hit = new RaycastHit2D();
				hit.collider = e.collider;
				hit.distance = t;
				hits.Add(hit);
			}
			hits.Sort((x, y) => x.distance.CompareTo(y.distance));
			return hits;
		}

		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers, float minDepth = float.NegativeInfinity, float maxDepth = float.PositiveInfinity)
		{
			List<RaycastHit2D> hits = Cast(origin, direction, distance, layerMask, minDepth, maxDepth);
			return hits.Count > 0 ? hits[0] : new RaycastHit2D();
		}

		public static RaycastHit2D[] RaycastAll(Vector2 origin, Vector2 direction, float distance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers, float minDepth = float.NegativeInfinity, float maxDepth = float.PositiveInfinity)
		{
			return Cast(origin, direction, distance, layerMask, minDepth, maxDepth).ToArray();
		}

		public static RaycastHit2D Linecast(Vector2 start, Vector2 end, int layerMask = DefaultRaycastLayers, float minDepth = float.NegativeInfinity, float maxDepth = float.PositiveInfinity)
		{
			Vector2 d = end - start;
			return Raycast(start, d, d.magnitude, layerMask, minDepth, maxDepth);
		}
	}
}

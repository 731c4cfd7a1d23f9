// Stand-in for UnityEngine's Collider2D, BoxCollider2D and CircleCollider2D (Unity engine is not
// available here). Shapes are axis-aligned boxes and circles in world space.
namespace UnityEngine
{
	/// <summary>A collider's world shape for one physics query: a box (half extents) or a circle.</summary>
	internal struct Shape2D
	{
		public bool circle;
		public Vector2 center;
		public Vector2 half;    // box half extents; (r, r) for a circle
		public float radius;

		public float MinX { get { return center.x - half.x; } }
		public float MaxX { get { return center.x + half.x; } }
		public float MinY { get { return center.y - half.y; } }
		public float MaxY { get { return center.y + half.y; } }
	}

	public abstract class Collider2D : Behaviour
	{
		static int s_NextId;
		internal readonly int m_Id;

		[SerializeField] bool m_IsTrigger;
		[SerializeField] Vector2 m_Offset;

		protected Collider2D()
		{
			m_Id = ++s_NextId;
			Physics2D.Register(this);
		}

		public bool isTrigger { get { return m_IsTrigger; } set { m_IsTrigger = value; } }
		public Vector2 offset { get { return m_Offset; } set { m_Offset = value; } }

		/// <summary>The nearest Rigidbody2D on this object or its parents.</summary>
		public Rigidbody2D attachedRigidbody { get { return GetComponentInParent<Rigidbody2D>(); } }

		/// <summary>The world shape now, from the transform's position, rotation and lossyScale.</summary>
		internal abstract Shape2D GetShape();

		internal Shape2D BoxShape(Vector2 localCenter, Vector2 localSize)
		{
			Transform t = transform;
			Vector3 scale = t.lossyScale;
			float hx = Mathf.Abs(localSize.x * scale.x) * 0.5f;
			float hy = Mathf.Abs(localSize.y * scale.y) * 0.5f;
			Vector3 right = t.right, up = t.up;
			Vector3 c = t.TransformPoint(new Vector3(localCenter.x, localCenter.y, 0f));
			Shape2D s = new Shape2D();
			s.center = new Vector2(c.x, c.y);
			s.half = new Vector2(Mathf.Abs(right.x) * hx + Mathf.Abs(up.x) * hy, Mathf.Abs(right.y) * hx + Mathf.Abs(up.y) * hy);
			return s;
		}
	}

	public class BoxCollider2D : Collider2D
	{
		[SerializeField] Vector2 m_Size = new Vector2(1f, 1f);

		public Vector2 size { get { return m_Size; } set { m_Size = value; } }

		internal override Shape2D GetShape() { return BoxShape(offset, m_Size); }
	}

	public class CircleCollider2D : Collider2D
	{
		[SerializeField] float m_Radius = 0.5f;

		public float radius { get { return m_Radius; } set { m_Radius = value; } }

		internal override Shape2D GetShape()
		{
			Transform t = transform;
			Vector3 scale = t.lossyScale;
			float r = m_Radius * Mathf.Max(Mathf.Abs(scale.x), Mathf.Abs(scale.y));
			Vector3 c = t.TransformPoint(new Vector3(offset.x, offset.y, 0f));
			Shape2D s = new Shape2D();
			s.circle = true;
			s.center = new Vector2(c.x, c.y);
			s.radius = r;
			s.half = new Vector2(r, r);
			return s;
		}
	}
}

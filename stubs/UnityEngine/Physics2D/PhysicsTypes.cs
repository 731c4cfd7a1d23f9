// Stand-in for UnityEngine's 2D physics value types: RaycastHit2D, Ray2D, Collision2D, ContactPoint2D,
// ForceMode2D, RigidbodyType2D, RigidbodyConstraints2D, PhysicsMaterial2D and PhysicMaterial
// (Unity engine is not available here).
using System;

namespace UnityEngine
{
	public enum ForceMode2D
	{
		Force = 0,
		Impulse = 1,
	}

	public enum RigidbodyType2D
	{
		Dynamic = 0,
		Kinematic = 1,
		Static = 2,
	}

	[Flags]
	public enum RigidbodyConstraints2D
	{
		None = 0,
		FreezePositionX = 1,
		FreezePositionY = 2,
		FreezeRotation = 4,
		FreezePosition = 3,
		FreezeAll = 7,
	}

	public struct Ray2D
	{
		Vector2 m_Origin;
		Vector2 m_Direction;

		public Ray2D(Vector2 origin, Vector2 direction)
		{
			m_Origin = origin;
			m_Direction = direction.normalized;
		}

		public Vector2 origin { get { return m_Origin; } set { m_Origin = value; } }
		public Vector2 direction { get { return m_Direction; } set { m_Direction = value.normalized; } }

		public Vector2 GetPoint(float distance) { return m_Origin + m_Direction * distance; }
	}

	/// <summary>What a 2D query found; converts to true when it hit a collider.</summary>
	public struct RaycastHit2D
	{
		public Collider2D collider { get; set; }
		public Vector2 point { get; set; }
		public Vector2 normal { get; set; }
		public float distance { get; set; }
		public float fraction { get; set; }
		public Vector2 centroid { get; set; }

		public Rigidbody2D rigidbody { get { return collider != null ? collider.attachedRigidbody : null; } }
		public Transform transform { get { return collider != null ? collider.transform : null; } }

		public static implicit operator bool(RaycastHit2D hit) { return hit.collider != null; }
	}

	public struct ContactPoint2D
	{
		public Vector2 point { get; internal set; }
		/// <summary>Points from <see cref="collider"/> towards <see cref="otherCollider"/>.</summary>
		public Vector2 normal { get; internal set; }
		public float separation { get; internal set; }
		public Vector2 relativeVelocity { get; internal set; }
		public Collider2D collider { get; internal set; }
		public Collider2D otherCollider { get; internal set; }
		public Rigidbody2D rigidbody { get { return collider != null ? collider.attachedRigidbody : null; } }
		public Rigidbody2D otherRigidbody { get { return otherCollider != null ? otherCollider.attachedRigidbody : null; } }
	}

	/// <summary>Sent with OnCollision*2D: collider/rigidbody/gameObject are the other side, otherCollider this side.</summary>
	public class Collision2D
	{
		internal ContactPoint2D[] m_Contacts = new ContactPoint2D[0];

		public Collider2D collider { get; internal set; }
		public Collider2D otherCollider { get; internal set; }
		public Vector2 relativeVelocity { get; internal set; }
		public bool enabled { get; internal set; }

		public Rigidbody2D rigidbody { get { return collider != null ? collider.attachedRigidbody : null; } }
		public Rigidbody2D otherRigidbody { get { return otherCollider != null ? otherCollider.attachedRigidbody : null; } }
		public Transform transform { get { GameObject go = gameObject; return go != null ? go.transform : null; } }
		public GameObject gameObject
		{
			get
			{
				Rigidbody2D body = rigidbody;
				if (body != null) return body.gameObject;
				return collider != null ? collider.gameObject : null;
			}
		}

		public ContactPoint2D[] contacts { get { return m_Contacts; } }
		public int contactCount { get { return m_Contacts.Length; } }
		public ContactPoint2D GetContact(int index) { return m_Contacts[index]; }
	}

	public class PhysicsMaterial2D : Object
	{
		[SerializeField] float m_Friction = 0.4f;
		[SerializeField] float m_Bounciness = 0f;

		public PhysicsMaterial2D() { }
		public PhysicsMaterial2D(string name) { this.name = name; }

		public float friction { get { return m_Friction; } set { m_Friction = value; } }
		public float bounciness { get { return m_Bounciness; } set { m_Bounciness = value; } }
	}

	/// <summary>The 3D physics material; only kept as a value here.</summary>
	public class PhysicMaterial : Object
	{
		[SerializeField] float m_DynamicFriction = 0.6f;
		[SerializeField] float m_StaticFriction = 0.6f;
		[SerializeField] float m_Bounciness = 0f;

		public PhysicMaterial() { }
		public PhysicMaterial(string name) { this.name = name; }

		public float dynamicFriction { get { return m_DynamicFriction; } set { m_DynamicFriction = value; } }
		public float staticFriction { get { return m_StaticFriction; } set { m_StaticFriction = value; } }
		public float bounciness { get { return m_Bounciness; } set { m_Bounciness = value; } }
	}
}

// Stand-in for UnityEngine's 2D physics value types: RaycastHit2D, Ray2D, Collision2D,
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
	}

	/// <summary>What a 2D query found; converts to true when it hit a collider.</summary>
	public struct RaycastHit2D
	{
		public Collider2D collider { get; set; }
		public float distance { get; set; }

		public static implicit operator bool(RaycastHit2D hit) { return hit.collider != null; }
	}

	/// <summary>Sent with OnCollision*2D: collider is the other side's collider.</summary>
	public class Collision2D
	{
		public Collider2D collider { get; internal set; }
	}

	public class PhysicsMaterial2D : Object
	{
		public PhysicsMaterial2D() { }
	}

	/// <summary>The 3D physics material; only kept as a value here.</summary>
	public class PhysicMaterial : Object
	{
		public PhysicMaterial() { }
	}
}

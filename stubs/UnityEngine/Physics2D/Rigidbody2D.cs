// Stand-in for UnityEngine's Rigidbody2D (Unity engine is not available here). Physics2D.Simulate
// moves it by velocity and gravity and stops it at solid colliders.
namespace UnityEngine
{
	public class Rigidbody2D : Component
	{
		[SerializeField] RigidbodyType2D m_BodyType = RigidbodyType2D.Dynamic;
		[SerializeField] bool m_Simulated = true;
		[SerializeField] float m_Mass = 1f;
		[SerializeField] float m_GravityScale = 1f;
		[SerializeField] RigidbodyConstraints2D m_Constraints;

		Vector2 m_Velocity;
		Vector2 m_Force;            // Force-mode forces waiting for the next step

		public Rigidbody2D()
		{
			Physics2D.Register(this);
		}

		public RigidbodyType2D bodyType { get { return m_BodyType; } set { m_BodyType = value; } }
		public bool isKinematic
		{
			get { return m_BodyType == RigidbodyType2D.Kinematic; }
			set { m_BodyType = value ? RigidbodyType2D.Kinematic : RigidbodyType2D.Dynamic; }
		}
		public bool simulated { get { return m_Simulated; } set { m_Simulated = value; } }
		public float gravityScale { get { return m_GravityScale; } set { m_GravityScale = value; } }
		public bool freezeRotation
		{
			get { return (m_Constraints & RigidbodyConstraints2D.FreezeRotation) != 0; }
			set
			{
				if (value) m_Constraints |= RigidbodyConstraints2D.FreezeRotation;
				else m_Constraints &= ~RigidbodyConstraints2D.FreezeRotation;
			}
		}

		public Vector2 velocity
		{
			get { return m_Velocity; }
			set { if (m_BodyType != RigidbodyType2D.Static) m_Velocity = value; }
		}

		public Vector2 position
		{
			get { Vector3 p = transform.position; return new Vector2(p.x, p.y); }
			set { Transform t = transform; t.position = new Vector3(value.x, value.y, t.position.z); }
		}

		public void AddForce(Vector2 force, ForceMode2D mode = ForceMode2D.Force)
		{
			if (m_BodyType != RigidbodyType2D.Dynamic) return;
			if (mode == ForceMode2D.Impulse)
				m_Velocity += force / Mass;
			else
				m_Force += force;
		}

		float Mass { get { return m_Mass > 0f ? m_Mass : 1f; } }

		internal bool IsLive
		{
			get { return this != null && m_Simulated && gameObject.activeInHierarchy && Physics2D.InScene(gameObject); }
		}

		/// <summary>
		/// One step: returns how far the body wants to move (blocking is done by Physics2D), or false
		/// when it does not move at all.
		/// </summary>
		internal bool Integrate(float dt, out Vector2 delta, out bool collide)
		{
			delta = Vector2.zero;
			collide = m_BodyType == RigidbodyType2D.Dynamic;
			if (m_BodyType == RigidbodyType2D.Static) return false;
			if (m_BodyType == RigidbodyType2D.Dynamic)
			{
				m_Velocity += (Physics2D.gravity * m_GravityScale + m_Force / Mass) * dt;
				m_Force = Vector2.zero;
			}
			if ((m_Constraints & RigidbodyConstraints2D.FreezePositionX) != 0) m_Velocity.x = 0f;
			if ((m_Constraints & RigidbodyConstraints2D.FreezePositionY) != 0) m_Velocity.y = 0f;

			delta = m_Velocity * dt;
			return delta.x != 0f || delta.y != 0f;
		}
	}
}

// Stand-in for UnityEngine's Camera (Unity engine is not available here). Nothing is drawn; the
// camera keeps its settings and converts between screen, viewport and world points at its
// transform's position (rotation ignored).
using System.Collections.Generic;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		static readonly List<Camera> s_Cameras = new List<Camera>();

		[SerializeField] bool m_Orthographic = true;
		[SerializeField] float m_OrthographicSize = 5f;
		[SerializeField] float m_FieldOfView = 60f;
		[SerializeField] float m_Depth;
		[SerializeField] int m_CullingMask = -1;
		[SerializeField] int m_EventMask = -1;

		public Camera()
		{
			s_Cameras.Add(this);
		}

		/// <summary>The camera drawing now; the engine sets it during the render pass, otherwise null.</summary>
		public static Camera current { get; internal set; }

		/// <summary>The first enabled camera tagged "MainCamera" on an active scene object.</summary>
		public static Camera main
		{
			get
			{
				foreach (Camera cam in Live())
				{
					if (cam.CompareTag("MainCamera")) return cam;
				}
				return null;
			}
		}

		public static Camera[] allCameras { get { return Live().ToArray(); } }

		static List<Camera> Live()
		{
			s_Cameras.RemoveAll(c => (object)c == null || c == null);
			List<Camera> list = new List<Camera>();
			foreach (Camera cam in s_Cameras)
			{
				if (cam.enabled && cam.gameObject.activeInHierarchy && Physics2D.InScene(cam.gameObject)) list.Add(cam);
			}
			return list;
		}

		public bool orthographic { get { return m_Orthographic; } set { m_Orthographic = value; } }
		public float orthographicSize { get { return m_OrthographicSize; } set { m_OrthographicSize = value; } }
		public float depth { get { return m_Depth; } set { m_Depth = value; } }
		public int cullingMask { get { return m_CullingMask; } set { m_CullingMask = value; } }
		public int eventMask { get { return m_EventMask; } set { m_EventMask = value; } }

		public int pixelWidth { get { return Screen.width; } }
		public int pixelHeight { get { return Screen.height; } }
		public float aspect { get { return pixelHeight > 0 ? (float)pixelWidth / pixelHeight : 1f; } }

		/// <summary>Half the view height in world units at the given distance in front of the camera.</summary>
		float HalfHeight(float distance)
		{
			if (m_Orthographic) return m_OrthographicSize;
			return distance * Mathf.Tan(m_FieldOfView * 0.5f * Mathf.Deg2Rad);
		}

		public Vector3 ViewportToWorldPoint(Vector3 position)
		{
			Vector3 c = transform.position;
			float hh = HalfHeight(position.z), hw = hh * aspect;
			return new Vector3(c.x + (position.x * 2f - 1f) * hw, c.y + (position.y * 2f - 1f) * hh, c.z + position.z);
		}

		public Vector3 WorldToViewportPoint(Vector3 position)
		{
			Vector3 c = transform.position;
			float d = position.z - c.z;
			float hh = HalfHeight(d), hw = hh * aspect;
			if (hh == 0f || hw == 0f) return new Vector3(0.5f, 0.5f, d);
			return new Vector3(((position.x - c.x) / hw + 1f) * 0.5f, ((position.y - c.y) / hh + 1f) * 0.5f, d);
		}

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			return ViewportToWorldPoint(new Vector3(position.x / pixelWidth, position.y / pixelHeight, position.z));
		}
	}
}

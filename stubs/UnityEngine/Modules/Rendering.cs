// Stand-in for UnityEngine's Renderer, SpriteRenderer, Sprite, Material, Shader, Texture, Texture2D
// and Font (Unity engine is not available here). Art is missing: nothing is drawn, the objects keep
// their values, and a blank Sprite/Texture2D/Font is made from a name.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum FilterMode
	{
		Point = 0,
		Bilinear = 1,
		Trilinear = 2,
	}

	public class Renderer : Component
	{
		[SerializeField] bool m_Enabled = true;
		[SerializeField] int m_SortingOrder;
		[SerializeField] string m_SortingLayerName = "Default";
		[SerializeField] Material m_SharedMaterial;
		bool m_OwnMaterial;

		public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }
		public int sortingOrder { get { return m_SortingOrder; } set { m_SortingOrder = value; } }
		public string sortingLayerName { get { return m_SortingLayerName; } set { m_SortingLayerName = value; } }

		public Material sharedMaterial { get { return m_SharedMaterial; } set { m_SharedMaterial = value; m_OwnMaterial = false; } }

		/// <summary>This renderer's own copy of the shared material (made on first use, as Unity does).</summary>
		public Material material
		{
			get
			{
				if (!m_OwnMaterial)
				{
					m_SharedMaterial = m_SharedMaterial != null ? new Material(m_SharedMaterial) : new Material(Shader.Find("Sprites-Default"));
					m_OwnMaterial = true;
				}
				return m_SharedMaterial;
			}
			set { sharedMaterial = value; }
		}

		/// <summary>World bounds; a point at the object for a plain renderer.</summary>
		public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }

		/// <summary>Nothing is culled here: visible while enabled on an active object.</summary>
		public bool isVisible { get { return m_Enabled && gameObject.activeInHierarchy; } }
	}

	public class SpriteRenderer : Renderer
	{
		[SerializeField] Sprite m_Sprite;
		[SerializeField] Color m_Color = Color.white;
		[SerializeField] bool m_FlipX;
		[SerializeField] bool m_FlipY;
		[SerializeField] Vector2 m_Size = Vector2.one;

		public Sprite sprite { get { return m_Sprite; } set { m_Sprite = value; if (value != null) m_Size = value.bounds.size; } }
		public Color color { get { return m_Color; } set { m_Color = value; } }
		public bool flipX { get { return m_FlipX; } set { m_FlipX = value; } }
		public bool flipY { get { return m_FlipY; } set { m_FlipY = value; } }
		public Vector2 size { get { return m_Size; } set { m_Size = value; } }

		public override Bounds bounds
		{
			get
			{
				if (m_Sprite == null) return base.bounds;
				Bounds local = m_Sprite.bounds;
				Transform t = transform;
				Vector3 s = t.lossyScale;
				Vector3 size = new Vector3(Mathf.Abs(local.size.x * s.x), Mathf.Abs(local.size.y * s.y), 0f);
				return new Bounds(t.TransformPoint(local.center), size);
			}
		}
	}

	/// <summary>A sprite: a rect of a texture with a pivot; blank art is 100x100 pixels (1x1 unit).</summary>
	public class Sprite : Object
	{
		Rect m_Rect = new Rect(0f, 0f, 100f, 100f);
		Vector2 m_Pivot = new Vector2(50f, 50f);
		float m_PixelsPerUnit = 100f;
		Texture2D m_Texture;

		public Sprite() { }

		public Rect rect { get { return m_Rect; } }
		/// <summary>The pivot in pixels from the rect's bottom-left corner.</summary>
		public Vector2 pivot { get { return m_Pivot; } }
		public float pixelsPerUnit { get { return m_PixelsPerUnit; } }

		public Texture2D texture
		{
			get
			{
				if (m_Texture == null)
				{
					m_Texture = new Texture2D((int)m_Rect.width, (int)m_Rect.height);
					m_Texture.name = name;
				}
				return m_Texture;
			}
		}

		/// <summary>Local bounds around the pivot, in world units.</summary>
		public Bounds bounds
		{
			get
			{
				Vector2 size = new Vector2(m_Rect.width, m_Rect.height) / m_PixelsPerUnit;
				Vector2 center = (new Vector2(m_Rect.width, m_Rect.height) * 0.5f - m_Pivot) / m_PixelsPerUnit;
				return new Bounds(new Vector3(center.x, center.y, 0f), new Vector3(size.x, size.y, 0f));
			}
		}
	}

	public class Shader : Object
	{
		static readonly Dictionary<string, Shader> s_Shaders = new Dictionary<string, Shader>();

		public Shader() { }

		public static Shader Find(string name)
		{
			Shader shader;
			if (!s_Shaders.TryGetValue(name, out shader))
			{
				shader = new Shader();
				shader.name = name;
				s_Shaders[name] = shader;
			}
			return shader;
		}
	}

	public class Material : Object
	{
		public Shader shader;
		public Color color = Color.white;
		public Texture mainTexture;

		public Material(Shader shader)
		{
			this.shader = shader;
			if (shader != null) name = shader.name;
		}

		public Material(Material source)
		{
			shader = source.shader;
			color = source.color;
			mainTexture = source.mainTexture;
			name = source.name;
		}
	}

	public class Texture : Object
	{
		[SerializeField] int m_Width = 100;
		[SerializeField] int m_Height = 100;

		public FilterMode filterMode = FilterMode.Bilinear;

		public virtual int width { get { return m_Width; } set { m_Width = value; } }
		public virtual int height { get { return m_Height; } set { m_Height = value; } }
	}

	public class Texture2D : Texture
	{
		public Texture2D() { }

		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}
	}

	public class Font : Object
	{
		public Font() { }

		public Font(string name) { this.name = name; }
	}
}

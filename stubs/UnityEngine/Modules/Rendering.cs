// Stand-in for UnityEngine's Renderer, SpriteRenderer, Sprite, Material, Shader, Texture, Texture2D
// and Font (Unity engine is not available here). Art is missing: nothing is drawn, the objects keep
// their values, and a blank Sprite/Texture2D/Font is made from a name.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Renderer : Component
	{
		[SerializeField] bool m_Enabled = true;
		[SerializeField] int m_SortingOrder;

		public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }
		public int sortingOrder { get { return m_SortingOrder; } set { m_SortingOrder = value; } }
	}

	public class SpriteRenderer : Renderer
	{
		[SerializeField] Sprite m_Sprite;
		[SerializeField] Color m_Color = Color.white;
		[SerializeField] bool m_FlipX;
		[SerializeField] bool m_FlipY;

		public Sprite sprite { get { return m_Sprite; } set { m_Sprite = value; } }
		public Color color { get { return m_Color; } set { m_Color = value; } }
		public bool flipX { get { return m_FlipX; } set { m_FlipX = value; } }
		public bool flipY { get { return m_FlipY; } set { m_FlipY = value; } }
	}

	/// <summary>A sprite: a rect of a texture with a pivot; blank art is 100x100 pixels (1x1 unit).</summary>
	public class Sprite : Object
	{
		Rect m_Rect = new Rect(0f, 0f, 100f, 100f);
		Vector2 m_Pivot = new Vector2(50f, 50f);
		float m_PixelsPerUnit = 100f;

		public Sprite() { }

		/// <summary>The pivot in pixels from the rect's bottom-left corner.</summary>
		public Vector2 pivot { get { return m_Pivot; } }
		public float pixelsPerUnit { get { return m_PixelsPerUnit; } }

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
		public Material(Shader shader)
		{
			if (shader != null) name = shader.name;
		}
	}

	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
		public Texture2D() { }
	}

	public class Font : Object
	{
		public Font() { }
	}
}

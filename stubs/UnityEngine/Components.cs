// Stand-in of the Unity 4 engine's rendering, animation, physics and camera components for running the game's scripts here (not the engine): nothing is drawn.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Sprite : Object
	{
	}

	public class Material
	{
		Dictionary<string, float> m_Floats = new Dictionary<string, float>();

		public void SetFloat(string propertyName, float value)
		{
			m_Floats[propertyName] = value;
		}

		public float GetFloat(string propertyName)
		{
			return m_Floats[propertyName];
		}
	}

	public class SpriteRenderer : Component
	{
		public Color color = Color.white;
		public Sprite sprite;
		public string sortingLayerName = "Default";
		public Material material = new Material();
	}

	/// <summary>
	/// Keeps the clip it was told to play, so it can be read.
	/// </summary>
	public class Animation : Component
	{
		public string clip;
		public bool isPlaying;

		public void Play()
		{
			isPlaying = true;
		}

		public void Play(string animation)
		{
			clip = animation;
			isPlaying = true;
		}
	}

	/// <summary>
	/// A body that is not kinematic falls under gravity and moves its transform by its velocity
	/// each frame; a force becomes force / mass of velocity on the next step (no spin).
	/// </summary>
	public class Rigidbody2D : Component
	{
		public float mass = 1f;
		public Vector2 velocity;
		Vector2 m_Force;
		bool m_Kinematic;

		public bool isKinematic
		{
			get { return m_Kinematic; }
			set
			{
				m_Kinematic = value;
				if (value)
					velocity = new Vector2(0f, 0f);
			}
		}

		public void AddForceAtPosition(Vector2 force, Vector2 position)
		{
			m_Force.x += force.x;
			m_Force.y += force.y;
		}

		internal void Step(float deltaTime)
		{
			if (!m_Kinematic)
			{
				velocity.x += m_Force.x / mass;
				velocity.y += m_Force.y / mass - 9.81f * deltaTime;
				transform.position = transform.position + new Vector3(velocity.x, velocity.y, 0f) * deltaTime;
			}
			m_Force = new Vector2(0f, 0f);
		}
	}

	/// <summary>
	/// A plain orthographic camera: its position, orthographicSize and the Screen's aspect.
	/// </summary>
	public class Camera : Component
	{
		public static Camera main;
		public float orthographicSize = 5f;

		float HalfWidth { get { return orthographicSize * Screen.width / Screen.height; } }

		public Vector3 WorldToViewportPoint(Vector3 position)
		{
			Vector3 offset = position - transform.position;
			return new Vector3(offset.x / HalfWidth / 2f + 0.5f, offset.y / orthographicSize / 2f + 0.5f, offset.z);
		}

		public Vector3 ViewportToWorldPoint(Vector3 position)
		{
			return transform.position + new Vector3((position.x - 0.5f) * 2f * HalfWidth, (position.y - 0.5f) * 2f * orthographicSize, position.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 viewport = WorldToViewportPoint(position);
			return new Vector3(viewport.x * Screen.width, viewport.y * Screen.height, viewport.z);
		}
	}

	public static class Screen
	{
		public static int width = 1280;
		public static int height = 720;
	}

	public enum TextureFormat { ARGB32 }

	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
		Color[] m_Pixels;
		int m_Width;

		public Texture2D(int width, int height, TextureFormat format, bool mipmap)
		{
			m_Width = width;
			m_Pixels = new Color[width * height];
		}

		public void SetPixel(int x, int y, Color color)
		{
			m_Pixels[y * m_Width + x] = color;
		}

		/// <summary>
		/// Nothing is drawn here, so there is no GPU copy to upload the pixels to.
		/// </summary>
		public void Apply()
		{
		}
	}

	/// <summary>
	/// The renderer is not rebuilt: Box keeps each box it is given, with the backgroundColor then
	/// in force, in boxes.
	/// </summary>
	public static class GUI
	{
		public static GUISkin skin = new GUISkin();
		public static Color backgroundColor = Color.white;
		public static List<KeyValuePair<Rect, Color>> boxes = new List<KeyValuePair<Rect, Color>>();

		public static void Box(Rect position, Texture image)
		{
			boxes.Add(new KeyValuePair<Rect, Color>(position, backgroundColor));
		}
	}

	public class GUISkin
	{
		public GUIStyle box = new GUIStyle();
	}

	public class GUIStyle
	{
		public GUIStyleState normal = new GUIStyleState();
	}

	public class GUIStyleState
	{
		public Texture2D background;
	}
}

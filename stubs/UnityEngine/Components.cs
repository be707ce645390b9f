// A plain stand-in for the Unity engine, not the engine: the components the scripts use.
using System;

namespace UnityEngine
{
	/// <summary>Orthographic, size 5, aspect 9:16: the view is x in ±2.8125 and y in ±5 around the camera.</summary>
	public class Camera : Behaviour
	{
		public static Camera main
		{
			get
			{
				var o = GameObject.FindWithTag("MainCamera");
				return o == null ? null : o.GetComponent<Camera>();
			}
		}

		public Vector3 ViewportToWorldPoint(Vector3 position)
		{
			const float size = 5, aspect = 9f / 16f;
			var centre = transform.position;
			return new Vector3(centre.x + (position.x - 0.5f) * 2 * size * aspect, centre.y + (position.y - 0.5f) * 2 * size, position.z);
		}
	}

	/// <summary>The stand-in for 2D physics: axis-aligned shapes that only report contacts, no forces.</summary>
	public abstract class Collider2D : Behaviour
	{
		internal abstract Vector2 HalfSize();
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1, 1);

		internal override Vector2 HalfSize()
		{
			var scale = transform.localScale;
			return new Vector2(size.x * Math.Abs(scale.x) / 2, size.y * Math.Abs(scale.y) / 2);
		}
	}

	public class CircleCollider2D : Collider2D
	{
		public float radius = 0.5f;

		internal override Vector2 HalfSize()
		{
			var scale = transform.localScale;
			float r = radius * Math.Max(Math.Abs(scale.x), Math.Abs(scale.y));
			return new Vector2(r, r);
		}
	}

	public class Collision2D
	{
		public GameObject gameObject;
	}

	public class Rigidbody2D : Component
	{
		public float mass = 1;
	}

	public class Renderer : Behaviour
	{
		public Material material = new Material();
	}

	public class Material
	{
		public Vector2 mainTextureOffset;
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	/// <summary>Art is blank.</summary>
	public class Sprite : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public bool mute;
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}
}

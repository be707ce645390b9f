// A plain stand-in for the Unity engine, not the engine: objects, components, scripts and their lookups.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		/// <summary>A destroyed object compares equal to null, as in the engine.</summary>
		public static bool operator ==(Object a, Object b)
		{
			bool aGone = a is null || a.destroyed, bGone = b is null || b.destroyed;
			return aGone || bGone ? aGone && bGone : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public static void Destroy(GameObject obj)
		{
			// Takes only a GameObject here, unlike Unity, whose Destroy also removes a single
			// component.
			if (obj != null)
				obj.dying = true;
		}

		public static GameObject Instantiate(GameObject original)
		{
			return Engine.Copy(original, original.transform.position);
		}

		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
		{
			// The rotation is ignored here, unlike Unity, which gives the copy that rotation.
			return Engine.Copy(original, position);
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform;
		internal bool activeSelf = true, awoken, inScene, dying;
		internal List<Component> components = new List<Component>();

		/// <summary>Joins the loaded scene.</summary>
		public GameObject(string name) : this(name, true)
		{
		}

		internal GameObject(string name, bool inScene)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			this.inScene = inScene;
			if (inScene)
				Engine.objects.Add(this);
		}

		public GameObject gameObject
		{
			get { return this; }
		}

		public bool activeInHierarchy
		{
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (var c in components)
				if (c is T t)
					return t;
			return null;
		}

		public T[] GetComponents<T>() where T : Component
		{
			return components.OfType<T>().ToArray();
		}

		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T { gameObject = this };
			components.Add(c);
			return c;
		}

		public void SetActive(bool value)
		{
			activeSelf = value;
			if (value && inScene && activeInHierarchy)
				Engine.Awake(this);
		}

		public static GameObject Find(string name)
		{
			return Engine.Find(o => o.name == name);
		}

		public static GameObject FindWithTag(string tag)
		{
			return Engine.Find(o => o.tag == tag);
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			return FindWithTag(tag);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		internal Component Clone()
		{
			return (Component)MemberwiseClone();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public static void print(object message)
		{
			Debug.Log(message);
		}

		public void StartCoroutine(IEnumerator routine)
		{
			Engine.StartCoroutine(this, routine);
		}

		public void StartCoroutine(string methodName)
		{
			StartCoroutine((IEnumerator)Engine.Call(this, methodName));
		}

		public void Invoke(string methodName, float time)
		{
			Engine.routines.Add(new Engine.Routine { owner = this, invoke = methodName, at = Time.time + time, frame = Engine.frame });
		}
	}

	/// <summary>Position in world space; a child follows its parent. Nothing in this 2D game is ever rotated.</summary>
	public class Transform : Component
	{
		Vector3 local;
		public Vector3 localScale = new Vector3(1, 1, 1);
		internal Transform parent;

		public Vector3 position
		{
			// The parent's scale is not applied to the local offset here, unlike Unity.
			get { return parent == null ? local : parent.position + local; }
			set { local = parent == null ? value : value - parent.position; }
		}

		public void SetParent(Transform newParent)
		{
			var world = position;
			parent = newParent;
			position = world;
		}

		public void Translate(Vector3 translation)
		{
			position = position + translation;
		}

		public void Translate(float x, float y, float z)
		{
			Translate(new Vector3(x, y, z));
		}

		/// <summary>
		/// This stub never rotates, unlike Unity, whose Rotate turns the transform.
		/// </summary>
		public void Rotate(float xAngle, float yAngle, float zAngle)
		{
		}
	}
}

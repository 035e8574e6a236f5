// Stand-in for the engine's object model (UnityEngine): objects, components, behaviours, game
// objects and transforms, with only the members the game's scripts and the host call. Not the
// engine: it keeps no hierarchy, renders nothing, and a transform holds world values only.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
		// As in the engine, a destroyed object equals null.
		public static bool operator ==(Object x, Object y) { return (bool)x || (bool)y ? ReferenceEquals(x, y) : true; }
		public static bool operator !=(Object x, Object y) { return !(x == y); }
		public override bool Equals(object o) { return base.Equals(o); }
		public override int GetHashCode() { return base.GetHashCode(); }

		/// <summary>Removes a game object from the running scene, or a component from its object.</summary>
		public static void Destroy(Object o)
		{
			o.destroyed = true;
			if (o is GameObject go)
			{
				Engine.objects.Remove(go);
				foreach (Component c in go.components) c.destroyed = true;
			}
			else
			{
				((Component)o).gameObject.components.Remove((Component)o);
			}
		}

		/// <summary>Keeps the object (a component's game object) across level loads.</summary>
		public static void DontDestroyOnLoad(Object o)
		{
			GameObject go = o as GameObject;
			(go ?? ((Component)o).gameObject).kept = true;
		}

		/// <summary>Clones a game object with its components and their field values; the clones are awoken.</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = (GameObject)original;
			GameObject copy = new GameObject(source.name + "(Clone)");
			copy.tag = source.tag;
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (Component c in source.components)
			{
				Component clone = (Component)c.MemberwiseClone();
				clone.gameObject = copy;
				copy.components.Add(clone);
			}
			Engine.Awake(copy);
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
	}

	public class MonoBehaviour : Component
	{
		internal bool started;
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component>();
		internal bool kept;

		/// <summary>A new object stands in the running scene.</summary>
		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			Engine.objects.Add(this);
		}

		public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T { gameObject = this };
			components.Add(c);
			return c;
		}

		/// <summary>Calls the named message on each of the object's behaviours that has it.</summary>
		public void SendMessage(string methodName)
		{
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList()) if (b) Engine.Send(b, methodName);
		}

		public static GameObject Find(string name) { return Engine.objects.FirstOrDefault(o => o.name == name); }
		public static GameObject FindWithTag(string tag) { return Engine.objects.FirstOrDefault(o => o.tag == tag); }
		public static GameObject[] FindGameObjectsWithTag(string tag) { return Engine.objects.Where(o => o.tag == tag).ToArray(); }
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		// Stored for the scripts that set it; the stand-in moves no child with its parent.
		public Transform parent;

		public Vector3 eulerAngles
		{
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value.x, value.y, value.z); }
		}

		public Vector3 localEulerAngles { get { return eulerAngles; } set { eulerAngles = value; } }

		/// <summary>Turns about the object's own axes.</summary>
		public void Rotate(float x, float y, float z) { rotation = rotation * Quaternion.Euler(x, y, z); }

		/// <summary>Moves along the object's own axes.</summary>
		public void Translate(float x, float y, float z) { position = position + rotation * new Vector3(x, y, z); }
	}
}

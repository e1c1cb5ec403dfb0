// Stand-in for the Unity engine: objects, components and behaviours, with just the members the
// scripts call. The host builds scenes and prefabs from these; Engine runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		string ownName;
		public virtual string name { get { return ownName; } set { ownName = value; } }

		/// A prefab from Resources.Load is built afresh by its host builder; scene objects are not cloned.
		public static Object Instantiate(Object original)
		{
			var prefab = (Prefab)original;
			GameObject built = prefab.build();
			built.name = prefab.name + "(Clone)";
			return built;
		}

		/// Deferred to the end of the frame; null is ignored.
		public static void Destroy(Object obj)
		{
			if (obj != null)
				Engine.destroyed.Add(obj);
		}
	}

	class Prefab : Object
	{
		public Func<GameObject> build;
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal readonly List<GameObject> children = new List<GameObject>();
		public string tag = "Untagged";
		public int layer;
		public Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.scene.Add(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component component in components)
				if (component is T)
					return (T)component;
			return null;
		}

		public T GetComponentInChildren<T>() where T : Component
		{
			T own = GetComponent<T>();
			for (int i = 0; own == null && i < children.Count; i++)
				own = children[i].GetComponentInChildren<T>();
			return own;
		}

		public GameObject gameObject { get { return this; } }
		public Collider2D collider2D { get { return GetComponent<Collider2D>(); } }

		public static GameObject Find(string name)
		{
			return Engine.scene.Find(o => o.name == name);
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			// A tag not defined anywhere gives an empty array here, where Unity throws for a tag
			// missing from its tag settings.
			return Engine.scene.FindAll(o => o.tag == tag).ToArray();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public Collider2D collider2D { get { return GetComponent<Collider2D>(); } }
		public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public T GetComponentInChildren<T>() where T : Component { return gameObject.GetComponentInChildren<T>(); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public void StartCoroutine(IEnumerator routine)
		{
			Engine.Resume(routine, Engine.frame);
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Vector3 localScale = new Vector3(1, 1, 1);
		Transform parentTransform;
		public Transform parent
		{
			get { return parentTransform; }
			// Only records the child: unlike Unity, the child's position does not follow its
			// parent here, the old parent keeps it in its list, and a null parent throws instead
			// of detaching.
			set { parentTransform = value; value.gameObject.children.Add(gameObject); }
		}
	}
}

// A stand-in for Unity: objects, components and behaviours. No screen: each change that a player
// would see is printed as one line naming the object.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		public static implicit operator bool(Object o) => o != null && !o.destroyed;

		/// <summary>
		/// Destruction takes effect at once and works only on GameObjects, since a component fails
		/// the cast. Unity destroys at the end of the frame and also accepts components.
		/// </summary>
		public static void Destroy(Object target) => SceneManager.Destroy((GameObject)target);

		public static void DontDestroyOnLoad(Object target) => ((target as Component)?.gameObject ?? (GameObject)target).kept = true;

		public static Object FindObjectOfType(System.Type type) =>
			GameObject.all.Where(g => g && g.activeInHierarchy).SelectMany(g => g.components).FirstOrDefault(type.IsInstanceOfType);

		// Nothing is printed while the host builds a scene: its objects are there before the player looks.
		internal static void Say(string line)
		{
			if (!SceneManager.building)
				System.Console.WriteLine(line);
		}

		internal void Change<T>(ref T value, T newValue, string what)
		{
			if (!Equals(value, newValue)) {
				value = newValue;
				Say(name + ": " + what);
			}
		}
	}

	public class GameObject : Object
	{
		internal static List<GameObject> all = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		internal bool kept;
		bool active = true;
		public string tag = "Untagged";
		public Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			all.Add(this);
		}

		public bool activeSelf => active;
		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			Change(ref active, value, value ? "shown" : "hidden");
			SceneManager.Wake(this);
		}

		/// <summary>
		/// Awake does not run here, unlike Unity, which calls it at once on a component added to an
		/// active object.
		/// </summary>
		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T { gameObject = this, name = name };
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		public static GameObject Find(string name) => all.FirstOrDefault(g => g && g.activeInHierarchy && g.name == name);

		public static GameObject FindGameObjectWithTag(string tag) => all.FirstOrDefault(g => g && g.tag == tag);
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class Transform : Component
	{
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		Vector3 scale = new Vector3(1, 1, 1);

		public Transform parent
		{
			get => parentTransform;
			set {
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
			}
		}

		public Vector3 localScale { get => scale; set => Change(ref scale, value, "scale " + value); }

		public Transform GetChild(int index) => children[index];
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public void StartCoroutine(IEnumerator routine) => SceneManager.StartCoroutine(this, routine);

		// Unity calls Awake, Start and Update by name; an IEnumerator Start runs as a coroutine.
		internal void Call(string method)
		{
			var found = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (found?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null) is IEnumerator routine)
				StartCoroutine(routine);
		}
	}
}

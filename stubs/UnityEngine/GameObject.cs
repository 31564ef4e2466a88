// Stand-in for Unity's GameObject: tag, active flags, components (honouring RequireComponent), the scene's objects.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class GameObject : Object
	{
		public string tag = "Untagged";
		public bool activeSelf { get; internal set; } = true;
		public Transform transform { get; }
		internal List<Component> components = new List<Component>();
		internal bool destroyed;
		internal bool isAsset;

		public GameObject(string name)
		{
			this.name = name;
			transform = (Transform)Attach(new Transform());
			Engine.roots.Add(this);
		}

		internal override bool alive { get { return !destroyed; } }

		public GameObject gameObject { get { return this; } }

		public bool activeInHierarchy
		{
			get
			{
				if (!activeSelf || destroyed)
					return false;
				return transform.parent != null ? transform.parent.gameObject.activeInHierarchy : !isAsset;
			}
		}

		/// <summary>
		/// Sends Awake only; unlike Unity, no OnEnable or OnDisable is called when the object
		/// becomes active or inactive.
		/// </summary>
		public void SetActive(bool value)
		{
			bool wasActive = activeInHierarchy;
			activeSelf = value;
			if (!wasActive && activeInHierarchy)
				foreach (Component c in ActiveComponents())
					(c as MonoBehaviour)?.Awaken();
			else if (wasActive && !activeInHierarchy)
				foreach (Component c in AllComponents())
					(c as MonoBehaviour)?.StopAll();
		}

		internal Component Attach(Component c)
		{
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			return (T)AddComponent(typeof(T));
		}

		Component AddComponent(Type type)
		{
			foreach (RequireComponent need in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(need.type) == null)
					AddComponent(need.type);
			Component c = Attach((Component)Activator.CreateInstance(type));
			if (activeInHierarchy)
				(c as MonoBehaviour)?.Awaken();
			return c;
		}

		public T GetComponent<T>() where T : Component
		{
			return (T)GetComponent(typeof(T));
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in components)
				if (type.IsInstanceOfType(c))
					return c;
			return null;
		}

		public T[] GetComponents<T>() where T : Component
		{
			return components.FindAll(c => c is T).ConvertAll(c => (T)c).ToArray();
		}

		/// <summary>
		/// A tag never defined gives an empty array here, unlike Unity, which throws.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			var found = new List<GameObject>();
			foreach (GameObject root in Engine.roots.ToArray())
				foreach (GameObject go in root.ActiveTree())
					if (go.tag == tag)
						found.Add(go);
			return found.ToArray();
		}

		internal IEnumerable<GameObject> ActiveTree()
		{
			if (!activeSelf)
				yield break;
			yield return this;
			foreach (Transform child in transform.children.ToArray())
				foreach (GameObject go in child.gameObject.ActiveTree())
					yield return go;
		}

		internal IEnumerable<Component> ActiveComponents()
		{
			foreach (GameObject go in ActiveTree())
				foreach (Component c in go.components.ToArray())
					yield return c;
		}

		internal IEnumerable<Component> AllComponents()
		{
			foreach (Component c in components.ToArray())
				yield return c;
			foreach (Transform child in transform.children.ToArray())
				foreach (Component c in child.gameObject.AllComponents())
					yield return c;
		}
	}
}

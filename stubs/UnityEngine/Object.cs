// Stand-in for Unity's Object: names, implicit bool, deferred Destroy, Instantiate as a deep clone, FindObjectOfType.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string _name;
		public virtual string name { get { return _name; } set { _name = value; } }

		internal virtual bool alive { get { return true; } }

		public static implicit operator bool(Object obj)
		{
			return !ReferenceEquals(obj, null) && obj.alive;
		}

		/// <summary>
		/// Only a GameObject is queued; any other Object, such as a component, is ignored here,
		/// whereas Unity's Destroy removes it.
		/// </summary>
		public static void Destroy(Object obj)
		{
			GameObject go = obj as GameObject;
			if (go != null && !Engine.pendingDestroy.Contains(go))
				Engine.pendingDestroy.Add(go);
		}

		public static void DontDestroyOnLoad(Object obj)
		{
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			T[] found = FindObjectsOfType<T>();
			return found.Length > 0 ? found[0] : null;
		}

		public static T[] FindObjectsOfType<T>() where T : Object
		{
			var found = new List<T>();
			foreach (GameObject root in Engine.roots.ToArray())
				foreach (Component c in root.ActiveComponents())
					if (c is T match)
						found.Add(match);
			return found.ToArray();
		}

		/// <summary>
		/// Clones only a GameObject; a component is not supported, whereas Unity clones the
		/// component's whole GameObject and returns the copy's component.
		/// </summary>
		public static T Instantiate<T>(T original) where T : Object
		{
			GameObject source = original as GameObject;
			var map = new Dictionary<object, object>();
			GameObject clone = CloneTree(source, null, map);
			foreach (var pair in map)
				if (pair.Key is Component from && !(from is Transform))
					CopyFields(from, (Component)pair.Value, map);
			return clone as T;
		}

		static GameObject CloneTree(GameObject source, Transform parent, Dictionary<object, object> map)
		{
			GameObject clone = new GameObject(source.name);
			clone.tag = source.tag;
			clone.activeSelf = source.activeSelf;
			clone.transform.SetParent(parent);
			clone.transform.localPosition = source.transform.localPosition;
			clone.transform.localScale = source.transform.localScale;
			map[source] = clone;
			map[source.transform] = clone.transform;
			foreach (Component c in source.components)
				if (!(c is Transform))
					map[c] = clone.Attach((Component)Activator.CreateInstance(c.GetType()));
			foreach (Transform child in source.transform)
				CloneTree(child.gameObject, clone.transform, map);
			return clone;
		}

		static void CopyFields(Component from, Component to, Dictionary<object, object> map)
		{
			for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (t != typeof(MonoBehaviour))
						f.SetValue(to, Remap(f.GetValue(from), map));
		}

		static object Remap(object value, Dictionary<object, object> map)
		{
			if (value is Array array && (value is GameObject[] || value is Component[]))
			{
				Array copy = (Array)array.Clone();
				for (int i = 0; i < copy.Length; i++)
					copy.SetValue(Remap(copy.GetValue(i), map), i);
				return copy;
			}
			object clone;
			return value != null && map.TryGetValue(value, out clone) ? clone : value;
		}
	}
}

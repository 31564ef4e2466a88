// Stand-in for Unity's Component, Behaviour and Collider.
using System;

namespace UnityEngine
{
	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		/// <summary>
		/// Read-only here, unlike Unity, where setting Component.tag sets its GameObject's tag.
		/// </summary>
		public string tag { get { return gameObject.tag; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		internal override bool alive { get { return gameObject != null && !gameObject.destroyed; } }

		public bool CompareTag(string value)
		{
			return gameObject.tag == value;
		}

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class BoxCollider : Collider
	{
	}
}

// Stand-in for Unity's Transform: parent and ordered children, Find by path, local and world position, Translate.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		Transform _parent;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Transform parent { get { return _parent; } }

		public void SetParent(Transform value)
		{
			if (_parent != null)
				_parent.children.Remove(this);
			else
				Engine.roots.Remove(gameObject);
			_parent = value;
			if (_parent != null)
				_parent.children.Add(this);
			else
				Engine.roots.Add(gameObject);
		}

		public Transform GetChild(int index)
		{
			return children[index];
		}

		public Transform Find(string path)
		{
			Transform found = this;
			foreach (string part in path.Split('/'))
			{
				found = found.children.Find(child => child.name == part);
				if (found == null)
					return null;
			}
			return found;
		}

		public IEnumerator GetEnumerator()
		{
			return children.ToArray().GetEnumerator();
		}

		public Vector3 position
		{
			// Adds local positions up the chain and ignores parents' scale, unlike Unity, where
			// parent scale and rotation apply.
			get { return _parent != null ? _parent.position + localPosition : localPosition; }
		}

		public void Translate(Vector3 translation)
		{
			localPosition = localPosition + translation;
		}
	}
}

// Stand-in for Unity's MonoBehaviour: messages found by reflection, coroutines, Invoke and InvokeRepeating on scaled time, and stopping them by name.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;
		internal bool started;
		internal List<Routine> routines = new List<Routine>();
		internal List<Routine> invokes = new List<Routine>();

		internal class Routine
		{
			public IEnumerator steps;
			public string method;
			public double at;
			public long frame;
			public float repeat;
		}

		internal void Awaken()
		{
			if (awoken)
				return;
			awoken = true;
			SendMessage("Awake");
		}

		internal void StopAll()
		{
			routines.Clear();
			invokes.Clear();
		}

		/// <summary>
		/// Calls the method on this behaviour alone, unlike Unity's SendMessage, which reaches
		/// every MonoBehaviour on the GameObject.
		/// </summary>
		internal object SendMessage(string message, params object[] args)
		{
			MethodInfo method = Method(GetType(), message);
			return method == null ? null : method.Invoke(this, args);
		}

		internal static MethodInfo Method(Type type, string name)
		{
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name)
						return m;
			return null;
		}

		public void StartCoroutine(string methodName)
		{
			Step(new Routine { steps = (IEnumerator)SendMessage(methodName), method = methodName });
		}

		public void StopCoroutine(string methodName)
		{
			routines.RemoveAll(routine => routine.method == methodName);
		}

		public void StartCoroutine(IEnumerator routine)
		{
			Step(new Routine { steps = routine });
		}

		internal void Step(Routine routine)
		{
			if (!routine.steps.MoveNext())
				return;
			WaitForSeconds wait = routine.steps.Current as WaitForSeconds;
			routine.at = Engine.time + (wait != null ? wait.seconds : 0);
			routine.frame = Engine.frameCount + 1;
			if (gameObject.activeInHierarchy)
				routines.Add(routine);
		}

		public void Invoke(string methodName, float time)
		{
			InvokeRepeating(methodName, time, 0);
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			invokes.Add(new Routine { method = methodName, at = Engine.time + time, repeat = repeatRate });
		}

		public void CancelInvoke(string methodName)
		{
			invokes.RemoveAll(invoke => invoke.method == methodName);
		}

		internal void RunDue()
		{
			foreach (Routine routine in routines.ToArray())
				if (Engine.Due(routine) && routines.Remove(routine))
					Step(routine);
			foreach (Routine invoke in invokes.ToArray())
				if (Engine.Due(invoke) && invokes.Contains(invoke))
				{
					if (invoke.repeat > 0)
						invoke.at += invoke.repeat;
					else
						invokes.Remove(invoke);
					SendMessage(invoke.method);
				}
		}
	}

	public class WaitForSeconds
	{
		public float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}
}

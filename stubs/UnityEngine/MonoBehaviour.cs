// Stand-in for the Unity engine's MonoBehaviour (no engine here): coroutines, print.
using System;
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		internal bool m_Started;

		public static void print(object message)
		{
			Debug.Log(message);
		}

		// ---- Coroutines ----------------------------------------------------------------

		/// <summary>Starts a coroutine; its first step runs at once. Needs an active object.</summary>
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			if (routine == null)
				throw new NullReferenceException("routine is null");
			if (!CanStartCoroutine())
				return null;
			return Scheduler.Start(this, routine, null);
		}

		public Coroutine StartCoroutine(string methodName)
		{
			return StartCoroutine(methodName, null);
		}

		/// <summary>Starts the coroutine method of that name (any access), passing value when it takes one argument.</summary>
		public Coroutine StartCoroutine(string methodName, object value)
		{
			if (!CanStartCoroutine())
				return null;
			MethodInfo m = Messages.Find(GetType(), methodName, value);
			if (m == null || !typeof(IEnumerator).IsAssignableFrom(m.ReturnType))
			{
				Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
				return null;
			}
			IEnumerator routine = (IEnumerator)Messages.Invoke(m, this, value);
			return Scheduler.Start(this, routine, methodName);
		}

		bool CanStartCoroutine()
		{
			if (m_Destroyed || !m_GameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
				return false;
			}
			return true;
		}

		/// <summary>Stops the coroutines of this behaviour that were started by that method name.</summary>
		public void StopCoroutine(string methodName)
		{
			Scheduler.Stop(this, c => c.m_MethodName == methodName);
		}
	}
}

// Stand-in for the Unity engine's coroutine machinery (no engine here): yield instructions and their scheduler.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class YieldInstruction
	{
	}

	/// <summary>Waits the given seconds of scaled time.</summary>
	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float m_Seconds;

		public WaitForSeconds(float seconds)
		{
			m_Seconds = seconds;
		}
	}

	/// <summary>Resumes at the end of the current frame.</summary>
	public sealed class WaitForEndOfFrame : YieldInstruction
	{
	}

	/// <summary>Waits while keepWaiting is true; checked once a frame after Update (WWW is one).</summary>
	public abstract class CustomYieldInstruction : IEnumerator
	{
		public abstract bool keepWaiting { get; }

		public object Current
		{
			get { return null; }
		}

		public bool MoveNext()
		{
			return keepWaiting;
		}

		public virtual void Reset()
		{
		}
	}

	/// <summary>A running coroutine, as StartCoroutine returns it.</summary>
	public sealed class Coroutine : YieldInstruction
	{
		internal enum Wait { Frame, Seconds, EndOfFrame, Custom, Routine }

		internal MonoBehaviour m_Owner;
		internal IEnumerator m_Routine;
		internal string m_MethodName;
		internal bool m_Done;
		internal Wait m_Wait;
		internal int m_Frame;
		internal double m_ResumeAt;
		internal CustomYieldInstruction m_Custom;
		internal Coroutine m_WaitFor;
		internal readonly List<Coroutine> m_Waiters = new List<Coroutine>();

		internal Coroutine()
		{
		}
	}

	/// <summary>Runs coroutines for EngineLoop.Step.</summary>
	internal static class Scheduler
	{
		internal const double Epsilon = 1e-5;

		static readonly List<Coroutine> s_Running = new List<Coroutine>();

		internal static void Clear()
		{
			foreach (Coroutine c in s_Running)
				c.m_Done = true;
			s_Running.Clear();
		}

		internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine, string methodName)
		{
			Coroutine c = new Coroutine();
			c.m_Owner = owner;
			c.m_Routine = routine;
			c.m_MethodName = methodName;
			s_Running.Add(c);
			Advance(c);
			return c;
		}

		static void Advance(Coroutine c)
		{
			if (c.m_Done)
				return;
			bool more;
			object current = null;
			try
			{
				more = c.m_Routine.MoveNext();
				if (more)
					current = c.m_Routine.Current;
			}
			catch (Exception e)
			{
				Debug.LogException(e);
				more = false;
			}
			if (c.m_Done)
				return;
			if (!more)
			{
				Finish(c);
				return;
			}
			SetWait(c, current);
		}

		static void SetWait(Coroutine c, object y)
		{
			c.m_Wait = Coroutine.Wait.Frame;
			c.m_Frame = Time.frameCount + 1;
			if (y == null)
				return;
			WaitForSeconds seconds = y as WaitForSeconds;
			if (seconds != null)
			{
				c.m_Wait = Coroutine.Wait.Seconds;
				c.m_ResumeAt = Time.s_Time + seconds.m_Seconds;
			}
			else if (y is WaitForEndOfFrame)
			{
				c.m_Wait = Coroutine.Wait.EndOfFrame;
				c.m_Frame = EngineLoop.s_InStep && !EngineLoop.s_InEndOfFrame ? Time.frameCount : Time.frameCount + 1;
			}
			else if (y is CustomYieldInstruction)
			{
				c.m_Wait = Coroutine.Wait.Custom;
				c.m_Custom = (CustomYieldInstruction)y;
			}
			else if (y is Coroutine || y is IEnumerator)
			{
				Coroutine child = y as Coroutine ?? Start(c.m_Owner, (IEnumerator)y, null);
				if (child.m_Done || c.m_Done)
					return;
				c.m_Wait = Coroutine.Wait.Routine;
				c.m_WaitFor = child;
				child.m_Waiters.Add(c);
			}
		}

		static void Finish(Coroutine c)
		{
			c.m_Done = true;
			s_Running.Remove(c);
			Coroutine[] waiters = c.m_Waiters.ToArray();
			c.m_Waiters.Clear();
			foreach (Coroutine w in waiters)
				if (!w.m_Done && w.m_Wait == Coroutine.Wait.Routine && w.m_WaitFor == c)
					Advance(w);
		}

		internal static void Stop(MonoBehaviour owner, Predicate<Coroutine> match)
		{
			foreach (Coroutine c in s_Running.ToArray())
				if ((object)c.m_Owner == (object)owner && match(c))
				{
					c.m_Done = true;
					s_Running.Remove(c);
				}
		}

		static bool Ready(Coroutine c)
		{
			switch (c.m_Wait)
			{
				case Coroutine.Wait.Frame:
					return Time.frameCount >= c.m_Frame;
				case Coroutine.Wait.Seconds:
					return Time.s_Time + Epsilon >= c.m_ResumeAt;
				case Coroutine.Wait.Custom:
					try
					{
						return !c.m_Custom.keepWaiting;
					}
					catch (Exception e)
					{
						Debug.LogException(e);
						return true;
					}
				case Coroutine.Wait.Routine:
					return c.m_WaitFor.m_Done;
				default:
					return false;
			}
		}

		/// <summary>Resumes the coroutines whose wait is over (after Update).</summary>
		internal static void ResumeWaiting()
		{
			foreach (Coroutine c in s_Running.ToArray())
				if (!c.m_Done && Ready(c))
					Advance(c);
		}

		/// <summary>Resumes the coroutines that wait for the end of this frame.</summary>
		internal static void ResumeEndOfFrame()
		{
			foreach (Coroutine c in s_Running.ToArray())
				if (!c.m_Done && c.m_Wait == Coroutine.Wait.EndOfFrame && c.m_Frame <= Time.frameCount)
					Advance(c);
		}
	}
}

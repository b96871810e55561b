// Stand-in for Unity's coroutine and Invoke scheduler and its message dispatch (private methods found by reflection, errors printed and survived).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static partial class Engine
	{
		sealed class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public string startedByName;
			public string className;
			public string method;
			// The frame of its last yield: it resumes only in a later frame.
			public int frame;
			// WaitForSeconds: the scaled time it waits for.
			public double until;
			public bool done;
		}

		sealed class PendingInvoke
		{
			public MonoBehaviour owner;
			public string method;
			public double at;
			public int frame;
		}

		// Scaled time is a sum of float frame times: allow for rounding when a wait is due.
		const double Epsilon = 1e-6;

		static readonly List<Routine> routines = new List<Routine>();
		static readonly List<PendingInvoke> invokes = new List<PendingInvoke>();
		static readonly Dictionary<(Type, string, int, Type), MethodInfo> methodCache = new Dictionary<(Type, string, int, Type), MethodInfo>();

		// The method with that name and number of parameters, of any visibility, on the type or its bases
		// (the engine's own base classes excluded); with argType, one whose parameter takes it comes first.
		static MethodInfo FindMethod(Type type, string name, int parameters, Type argType)
		{
			(Type, string, int, Type) key = (type, name, parameters, argType);
			MethodInfo found;
			if (methodCache.TryGetValue(key, out found))
			{
				return found;
			}
			MethodInfo fallback = null;
			for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(Object) && t != typeof(object); t = t.BaseType)
			{
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (m.Name != name || m.IsGenericMethodDefinition)
					{
						continue;
					}
					ParameterInfo[] ps = m.GetParameters();
					if (ps.Length != parameters)
					{
						continue;
					}
					if (argType == null || ps[0].ParameterType.IsAssignableFrom(argType))
					{
						found = m;
						break;
					}
					if (fallback == null)
					{
						fallback = m;
					}
				}
				if (found != null)
				{
					break;
				}
			}
			if (found == null)
			{
				found = fallback;
			}
			methodCache[key] = found;
			return found;
		}

		// A Unity message: nothing when the behaviour lacks it.
		static bool CallMessage(MonoBehaviour mb, string message, params object[] args)
		{
			MethodInfo m = FindMethod(mb.GetType(), message, args.Length, args.Length == 1 && args[0] != null ? args[0].GetType() : null);
			if (m == null)
			{
				return false;
			}
			CallMethod(mb, m, args);
			return true;
		}

		// Runs it, prints what it throws, and starts an IEnumerator result as a coroutine of that behaviour
		// (byName: what StopCoroutine(string) knows it by).
		static Coroutine CallMethod(Component target, MethodInfo m, object[] args, string byName = null)
		{
			object result;
			try
			{
				result = m.Invoke(target, args);
			}
			catch (TargetInvocationException e)
			{
				Report(e.InnerException ?? e, target.GetType().Name, m.Name);
				return null;
			}
			catch (Exception e)
			{
				Report(e, target.GetType().Name, m.Name);
				return null;
			}
			IEnumerator routine = result as IEnumerator;
			MonoBehaviour mb = target as MonoBehaviour;
			if (routine != null && !ReferenceEquals(mb, null))
			{
				return StartCoroutine(mb, routine, byName, m.Name);
			}
			return null;
		}

		internal static void Report(Exception e, string className, string method)
		{
			Emit("error: " + e.GetType().Name + ": " + e.Message + " (in " + className + "." + method + ")");
		}

		// Runs the body at once up to its first yield. On an inactive object it prints an error and does nothing.
		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator body, string byName, string method)
		{
			if (body == null)
			{
				return null;
			}
			string className = owner.GetType().Name;
			if (method == null)
			{
				// An iterator class is named like <Method>d__3 and nested in the class that declares the method.
				string n = body.GetType().Name;
				int close = n.IndexOf('>');
				method = n.StartsWith("<") && close > 1 ? n.Substring(1, close - 1) : n;
				if (body.GetType().DeclaringType != null)
				{
					className = body.GetType().DeclaringType.Name;
				}
			}
			if (owner.destroyed || ReferenceEquals(owner.gameObject, null) || !owner.gameObject.activeInHierarchy)
			{
				string objectName = ReferenceEquals(owner.gameObject, null) ? "" : owner.gameObject.name;
				Emit("error: Coroutine couldn't be started because the game object '" + objectName + "' is inactive (in " + className + "." + method + ")");
				return null;
			}
			Routine r = new Routine();
			r.owner = owner;
			r.body = body;
			r.startedByName = byName;
			r.className = className;
			r.method = method;
			routines.Add(r);
			Step(r);
			return new Coroutine();
		}

		internal static Coroutine StartCoroutineByName(MonoBehaviour owner, string methodName, object value, bool withValue)
		{
			MethodInfo m = FindMethod(owner.GetType(), methodName, withValue ? 1 : 0, value == null ? null : value.GetType());
			if (m == null && withValue && value == null)
			{
				withValue = false;
				m = FindMethod(owner.GetType(), methodName, 0, null);
			}
			if (m == null || !typeof(IEnumerator).IsAssignableFrom(m.ReturnType))
			{
				Emit("error: Coroutine '" + methodName + "' couldn't be started (in " + owner.GetType().Name + "." + methodName + ")");
				return null;
			}
			return CallMethod(owner, m, withValue ? new object[] { value } : new object[0], methodName);
		}

		static void Step(Routine r)
		{
			bool more;
			try
			{
				more = r.body.MoveNext();
			}
			catch (Exception e)
			{
				Report(e, r.className, r.method);
				more = false;
			}
			if (!more || r.done)
			{
				r.done = true;
				return;
			}
			r.frame = frameCount;
			WaitForSeconds wait = r.body.Current as WaitForSeconds;
			r.until = wait == null ? double.NegativeInfinity : time + wait.seconds;
		}

		// byName null: all of them.
		internal static void StopCoroutines(MonoBehaviour owner, string byName)
		{
			foreach (Routine r in routines)
			{
				if (ReferenceEquals(r.owner, owner) && (byName == null || r.startedByName == byName))
				{
					r.done = true;
				}
			}
		}

		// Those started during this pass wait for the next frame.
		static void RunCoroutines()
		{
			foreach (Routine r in routines.ToArray())
			{
				if (r.done || r.frame >= frameCount || time + Epsilon < r.until)
				{
					continue;
				}
				if (r.owner.destroyed || !r.owner.gameObject.activeInHierarchy)
				{
					r.done = true;
					continue;
				}
				Step(r);
			}
			routines.RemoveAll(r => r.done);
		}

		internal static void AddInvoke(MonoBehaviour owner, string method, float delay)
		{
			PendingInvoke p = new PendingInvoke();
			p.owner = owner;
			p.method = method;
			p.at = time + delay;
			p.frame = frameCount;
			invokes.Add(p);
		}

		internal static void CancelInvokes(MonoBehaviour owner)
		{
			invokes.RemoveAll(p => ReferenceEquals(p.owner, owner));
		}

		static void RunInvokes()
		{
			foreach (PendingInvoke p in invokes.ToArray())
			{
				if (!invokes.Contains(p) || p.frame >= frameCount || time + Epsilon < p.at)
				{
					continue;
				}
				invokes.Remove(p);
				if (p.owner.destroyed)
				{
					continue;
				}
				MethodInfo m = FindMethod(p.owner.GetType(), p.method, 0, null);
				if (m == null)
				{
					Emit("error: Trying to Invoke method " + p.method + " that couldn't be called (in " + p.owner.GetType().Name + "." + p.method + ")");
					continue;
				}
				CallMethod(p.owner, m, new object[0]);
			}
		}
	}
}

// Stand-in for Unity's MonoBehaviour and yield instructions: coroutines (by value or by private method name) and Invoke, run by Engine.
using System;
using System.Collections;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		// Lifecycle state kept by Engine: Awake done, Start done, OnEnable done (and not yet undone by OnDisable).
		[NonSerialized] internal bool awoken;
		[NonSerialized] internal bool started;
		[NonSerialized] internal bool enabledCalled;

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			return Engine.StartCoroutine(this, routine, null, null);
		}

		public Coroutine StartCoroutine(string methodName)
		{
			return Engine.StartCoroutineByName(this, methodName, null, false);
		}

		public Coroutine StartCoroutine(string methodName, object value)
		{
			return Engine.StartCoroutineByName(this, methodName, value, true);
		}

		// Stops the coroutines that were started by this name on this behaviour.
		public void StopCoroutine(string methodName)
		{
			Engine.StopCoroutines(this, methodName);
		}

		// From inside one of them, the running coroutine ends at its next yield.
		public void StopAllCoroutines()
		{
			Engine.StopCoroutines(this, null);
		}

		// Calls the parameterless method after time seconds of scaled time.
		public void Invoke(string methodName, float time)
		{
			Engine.AddInvoke(this, methodName, time);
		}

		public void CancelInvoke()
		{
			Engine.CancelInvokes(this);
		}
	}

	public class YieldInstruction
	{
	}

	public sealed class Coroutine : YieldInstruction
	{
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	// Already complete: yielding it waits one frame.
	public class AsyncOperation : YieldInstruction
	{
	}
}

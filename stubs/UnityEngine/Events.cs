// Stand-in for Unity's UnityEngine.Events module: UnityEvent with runtime listeners and the
// persistent ones a prefab sets (a method by name on an object, called first, active or not).
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
	public delegate void UnityAction();
	public delegate void UnityAction<T0>(T0 arg0);

	[Serializable]
	public abstract class UnityEventBase
	{
		internal readonly List<Delegate> m_Calls = new List<Delegate>();
		internal readonly List<KeyValuePair<Component, string>> m_PersistentCalls = new List<KeyValuePair<Component, string>>();

		protected void Add(Delegate call)
		{
			m_Calls.Add(call);
		}

		protected void Remove(Delegate call)
		{
			m_Calls.RemoveAll(c => c.Equals(call));
		}

		protected void Send(params object[] args)
		{
			foreach (KeyValuePair<Component, string> call in m_PersistentCalls.ToArray())
			{
				if (!Object.IsNull(call.Key))
				{
					Engine.Call(call.Key, call.Value, args);
				}
			}
			foreach (Delegate call in m_Calls.ToArray())
			{
				try
				{
					call.DynamicInvoke(args);
				}
				catch (System.Reflection.TargetInvocationException e)
				{
					System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
				}
			}
		}
	}

	[Serializable]
	public class UnityEvent : UnityEventBase
	{
		public void AddListener(UnityAction call) { Add(call); }
		public void Invoke() { Send(); }
	}

	[Serializable]
	public class UnityEvent<T0> : UnityEventBase
	{
		public void AddListener(UnityAction<T0> call) { Add(call); }
		public void RemoveListener(UnityAction<T0> call) { Remove(call); }
		public void Invoke(T0 arg0) { Send(arg0); }
	}
}

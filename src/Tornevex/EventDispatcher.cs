namespace Tornevex
{
	using System;
	using System.Collections.Generic;

	//******************************
	//按事件id分发的委托表，EventRegister向此注册
	//******************************
	public class EventDispatcher : Singleton<EventDispatcher>
	{
		private Dictionary<int, Delegate> mEventTable = new Dictionary<int, Delegate>();

		public void Register(int eventId, Delegate handler)
		{
			Delegate d;
			mEventTable.TryGetValue(eventId, out d);
			mEventTable[eventId] = Delegate.Combine(d, handler);
		}

		public void Register(int eventId, Callback handler)
		{
			Register(eventId, (Delegate)handler);
		}

		public void Register<T>(int eventId, Callback<T> handler)
		{
			Register(eventId, (Delegate)handler);
		}

		public void Register<T, U>(int eventId, Callback<T, U> handler)
		{
			Register(eventId, (Delegate)handler);
		}

		public void Register<T, U, V>(int eventId, Callback<T, U, V> handler)
		{
			Register(eventId, (Delegate)handler);
		}

		public void Register<T, U, V, W>(int eventId, Callback<T, U, V, W> handler)
		{
			Register(eventId, (Delegate)handler);
		}

		public void Unregister(int eventId, Delegate handler)
		{
			Delegate d;
			if(!mEventTable.TryGetValue(eventId, out d))
			{
				return;
			}
			d = Delegate.Remove(d, handler);
			if(d == null)
			{
				mEventTable.Remove(eventId);
			}
			else
			{
				mEventTable[eventId] = d;
			}
		}

		public void Dispatch(int eventId)
		{
			Callback cb = Get(eventId) as Callback;
			if(cb != null) cb();
		}

		public void Dispatch<T>(int eventId, T arg1)
		{
			Callback<T> cb = Get(eventId) as Callback<T>;
			if(cb != null) cb(arg1);
		}

		public void Dispatch<T, U>(int eventId, T arg1, U arg2)
		{
			Callback<T, U> cb = Get(eventId) as Callback<T, U>;
			if(cb != null) cb(arg1, arg2);
		}

		public void Dispatch<T, U, V>(int eventId, T arg1, U arg2, V arg3)
		{
			Callback<T, U, V> cb = Get(eventId) as Callback<T, U, V>;
			if(cb != null) cb(arg1, arg2, arg3);
		}

		public void Dispatch<T, U, V, W>(int eventId, T arg1, U arg2, V arg3, W arg4)
		{
			Callback<T, U, V, W> cb = Get(eventId) as Callback<T, U, V, W>;
			if(cb != null) cb(arg1, arg2, arg3, arg4);
		}

		private Delegate Get(int eventId)
		{
			Delegate d;
			mEventTable.TryGetValue(eventId, out d);
			return d;
		}
	}
}

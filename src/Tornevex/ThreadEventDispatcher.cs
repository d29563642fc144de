/*
 * Lets any thread queue callbacks under a shared lock, and runs them all on the thread that calls
 * DispatchAll.
 */
namespace Tornevex
{
	using System.Collections.Generic;
	using UnityEngine;

	//******************************
	//异步线程到主线程的事件分发器
	//方便异步线程向主线程递交操作
	//******************************
	public class ThreadEventDispatcher : Singleton<ThreadEventDispatcher>
	{
		private static readonly object _lock = new object();
		private List<Callback> mEventList;
		public void AddEvent(Callback handler)
		{
			lock(_lock)
			{
				if(mEventList == null)
				{
					mEventList = new List<Callback>();
				}
				mEventList.Add(handler);
			}
		}

		public void DispatchAll()
		{
			List<Callback> tempList = null;
			lock(_lock)
			{
				// The list is swapped out under the lock so callbacks run outside it. Callbacks
				// added while these run go into a new list and wait for the next DispatchAll.
				tempList = mEventList;
				mEventList = null;
			}
			if(tempList == null)
			{
				return;
			}

			for(int i = 0; i < tempList.Count; ++i)
			{
				Callback evt = tempList[i];
				evt();
			}
			tempList.Clear();
		}

		//清空
		public void Clear()
		{
			lock(_lock)
			{
				if(mEventList != null)
				{
					// Pending callbacks are discarded without running.
					mEventList.Clear();
					mEventList = null;
				}
			}
		}
	}
}

/*
 * Keeps a per-object record of one handler per event id and mirrors it into
 * EventDispatcher.Instance while attached. Each Register overload builds the record on first use,
 * stores the handler and forwards it to the dispatcher. Unregister and UnregisterAll remove the
 * stored delegate from the dispatcher and then from the record. Detach and Attach take every
 * recorded handler off the dispatcher or put it back without changing the record.
 */
namespace Tornevex
{
	using System;
	using System.Collections.Generic;

	//*******************************
	//监听者的精简写法，可以偷懒不用手动添加和移除监听事件
	//内部实现为显式记录注册过的委托以提供反注册时的指针查找，使用方如果不提供反注册逻辑则可忽略此细节
	//方法回调的Delegate及其参数默认支持到4个输入参数，可以按照Callback的写法添加更多参数输入
	//******************************
	public class EventRegister
	{
		/// <summary>
		/// Maps an event id to the delegate registered for it; it stays null until the first
		/// Register call.
		/// </summary>
		private Dictionary<int, Delegate> delegateRecord;
		/// <summary>
		/// Starts attached, so registrations reach the dispatcher at once.
		/// </summary>
		private bool isAttachToDispatch = true;
		public void Register(int eventId, Callback handler)
		{
			BuildRecord();
			// A second registration for the same id is ignored, even with a different handler or
			// argument count; call Unregister first to replace it.
			if(delegateRecord.ContainsKey(eventId))
			{
				return;
			}
			delegateRecord.Add(eventId, handler);
			if(isAttachToDispatch)
			{
				EventDispatcher.Instance.Register(eventId, handler);
			}
		}

		public void Register<T>(int eventId, Callback<T> handler)
		{
			BuildRecord();
			if(delegateRecord.ContainsKey(eventId))
			{
				return;
			}
			delegateRecord.Add(eventId, handler);
			if(isAttachToDispatch)
			{
				EventDispatcher.Instance.Register<T>(eventId, handler);
			}
		}
		
		public void Register<T, U>(int eventId, Callback<T, U> handler)
		{
			BuildRecord();
			if(delegateRecord.ContainsKey(eventId))
			{
				return;
			}
			delegateRecord.Add(eventId, handler);
			if(isAttachToDispatch)
			{
				EventDispatcher.Instance.Register<T, U>(eventId, handler);
			}
		}


		public void Register<T, U, V>(int eventId, Callback<T, U, V> handler)
		{
			BuildRecord();
			if (delegateRecord.ContainsKey(eventId))
			{
				return;
			}
			delegateRecord.Add(eventId, handler);
			if (isAttachToDispatch)
			{
				EventDispatcher.Instance.Register<T, U, V>(eventId, handler);
			}
		}

		public void Register<T, U, V, W>(int eventId, Callback<T, U, V, W> handler)
		{
			BuildRecord();
			if (delegateRecord.ContainsKey(eventId))
			{
				return;
			}
			delegateRecord.Add(eventId, handler);
			if (isAttachToDispatch)
			{
				EventDispatcher.Instance.Register<T, U, V, W>(eventId, handler);
			}
		}
		
		public void Unregister(int eventId)
		{
			if(delegateRecord == null)
			{
				return;
			}
			Delegate target = null;
			// When detached, the handlers are already off the dispatcher, so only the record entry
			// is dropped. Removing an id that is not recorded does nothing.
			if(isAttachToDispatch)
			{
				if(delegateRecord.TryGetValue(eventId, out target))
				{
					EventDispatcher.Instance.Unregister(eventId, target);
				}
			}
			delegateRecord.Remove(eventId);
		}

		public void UnregisterAll()
		{
			if(delegateRecord == null)
			{
				return;
			}
			if(isAttachToDispatch)
			{
				foreach(var kv in delegateRecord)
				{
					EventDispatcher.Instance.Unregister(kv.Key, kv.Value);
				}
			}
			// The dictionary is emptied but kept, so later registrations reuse it.
			delegateRecord.Clear();
		}

		public void AttachToDispatcher()
		{
			if(isAttachToDispatch)
			{
				return;
			}
			// The flag is set before the null check, so later Register calls attach even when
			// nothing has been recorded yet.
			isAttachToDispatch = true;
			if(delegateRecord == null)
			{
				return;
			}
			foreach(var kv in delegateRecord)
			{
				EventDispatcher.Instance.Register(kv.Key, kv.Value);
			}
		}

		public void DetachFromDispatcher()
		{
			if(!isAttachToDispatch)
			{
				return;
			}
			isAttachToDispatch = false;
			if(delegateRecord == null)
			{
				return;
			}
			foreach(var kv in delegateRecord)
			{
				EventDispatcher.Instance.Unregister(kv.Key, kv.Value);
			}
		}

		private void BuildRecord()
		{
			if(delegateRecord == null)
			{
				delegateRecord = new Dictionary<int, Delegate>();
			}
		}
	}
}

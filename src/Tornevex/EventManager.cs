/*
 * Routes game events to callbacks registered per event, each tied to an owning GameObject.
 * Listeners are kept in one list per event key. Adding to or dispatching an event first prunes
 * entries whose owner compares equal to null, which under Unity's equality includes destroyed
 * objects. Removal can match on owner alone, on owner and event, or on owner, event and exact
 * delegate. Dispatch calls the surviving listeners in registration order with an optional
 * argument.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Tornevex
{
    public class EventManager : Singleton<EventManager>
    {
        /// <summary>
        /// Each record holds one callback kind: the Action&lt;object&gt; overload of AddListener
        /// fills callback1, the Action overload fills callback, and the other stays null.
        /// </summary>
        private class _EventListner
        {
            public EM_Event evt;
            public GameObject target;
            public Action<object> callback1;
            public Action callback;
        }

        private Dictionary<EM_Event, List<_EventListner>> _cache;

        public EventManager()
        {
            _cache = new Dictionary<EM_Event, List<_EventListner>>();
        }

        public void AddListener(GameObject target, EM_Event evt, Action<object> callback1)
        {
            if(!_cache.ContainsKey(evt)){
                _cache[evt] = new List<_EventListner>();
            }

            // Pruning also happens on add, so an event that is subscribed often but fired rarely
            // still sheds entries for destroyed owners.
            RemoveInvalidListners(evt);

            _cache[evt].Add(new _EventListner()
            {
                target = target,
                evt = evt,
                callback1 = callback1,
            });
        }

        public void AddListener(GameObject target, EM_Event evt, Action callback)
        {
            if(!_cache.ContainsKey(evt)){
                _cache[evt] = new List<_EventListner>();
            }

            RemoveInvalidListners(evt);

            _cache[evt].Add(new _EventListner()
            {
                target = target,
                evt = evt,
                callback = callback,
            });
        }

        /// <summary>
        /// Every matching entry is removed, so one call fully drops a delegate that was registered
        /// twice for the same owner and event.
        /// </summary>
        public void RemoveListener(GameObject target, EM_Event evt, Action<object> callback1)
        {
            if(!_cache.ContainsKey(evt)) return;
            for(int i = 0; i < _cache[evt].Count; i++){
                var data = _cache[evt][i];
                if(data.target == target && data.evt == evt && data.callback1 == callback1)
                {
                    _cache[evt].Remove(data);
                    // Stepping the index back after a removal keeps the element that slid into
                    // slot i from being skipped.
                    i--;
                }
            }
        }

        public void RemoveListener(GameObject target, EM_Event evt, Action callback)
        {
            if(!_cache.ContainsKey(evt)) return;
            for(int i = 0; i < _cache[evt].Count; i++){
                var data = _cache[evt][i];
                if(data.target == target && data.evt == evt && data.callback == callback)
                {
                    _cache[evt].Remove(data);
                    i--;
                }
            }
        }


        public void RemoveListener(GameObject target, EM_Event evt)
        {
            if(!_cache.ContainsKey(evt)) return;
            for(int i = 0; i < _cache[evt].Count; i++){
                var data = _cache[evt][i];
                if(data.target == target && data.evt == evt)
                {
                    _cache[evt].Remove(data);
                    i--;
                }
            }
        }

        public void RemoveListener(GameObject target)
        {
            // The keys are copied first; then each event's list is scanned and every entry owned
            // by target is removed.
            var keys = new List<EM_Event>(_cache.Keys);
            for(int i = 0; i < keys.Count; i++){
                List<_EventListner> _listners = _cache[keys[i]];
                for(int j = 0; j < _listners.Count; j++){
                    _EventListner _listner = _listners[j];
                    if(_listner.target == target)
                    {
                        _listners.Remove(_listner);
                        j--;
                    }
                }
            }
        }

        public void Dispatch(EM_Event evt, object param = null)
        {
            if(!_cache.ContainsKey(evt)) return;

            RemoveInvalidListners(evt);
            for(int i = 0; i < _cache[evt].Count; i++){
                var data = _cache[evt][i];
                // The owner is checked again here, after pruning, so a listener is skipped if its
                // owner reads as null by the time its turn comes.
                if(data.target != null)
                {
                    if(null != data.callback1)
                    {
                        data.callback1(param);
                    }

                    if(null != data.callback)
                    {
                        data.callback();
                    }
                    
                }
            }
        }

        private void RemoveInvalidListners(EM_Event evt)
        {
            List<_EventListner> dirties = new List<_EventListner>();
            for(int i = 0; i < _cache[evt].Count; i++)
            {
                var data = _cache[evt][i];
                if(data.target == null)
                {
                    dirties.Add(data);
                }
            }

            foreach(var data in dirties)
            {
                _cache[evt].Remove(data);
            }
        }
    }
}

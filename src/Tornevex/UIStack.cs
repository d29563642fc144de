/*
 * Ordered list of panels used as a stack: Push appends and Pop removes from the end, so the last
 * item is the top. Lookups return -1 or null instead of throwing when nothing matches, and
 * RemoveAt lets a panel leave from the middle. Active toggles the GameObjects of the topmost
 * panels.
 */
using System;
using UnityEngine;
using System.Collections;

namespace Tornevex
{

    public class UIStack
    {
        private ArrayList items;

        public UIStack()
        {
            items = new ArrayList();
        }

        /// <summary>
        /// Compares each panel's classType member instead of its runtime type.
        /// </summary>
        public bool Contains(Type classType)
        {
            foreach (UIPanel panel in items)
            {
                if (panel.classType == classType)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns null when index is at or past Count.
        /// </summary>
        public UIPanel Get(int index)
        {
            if (items.Count > index)
            {
                return items[index] as UIPanel;
            }
            return null;
        }

        public int GetIndex<T>()
        {
            var t = typeof(T);
            return this.GetIndex(t);
        }

        /// <summary>
        /// Items are stored as object, so == here compares references.
        /// </summary>
        public int GetIndex(UIPanel panel)
        {
            for(int i = 0; i < items.Count; ++i)
            {
                var p = items[i];
                if(p == panel)
                {
                    return i;
                }
            }

            return -1;
        }

        /// <summary>
        /// Matches only the exact runtime type, not subclasses, and returns the lowest matching
        /// index.
        /// </summary>
        public int GetIndex(Type classType)
        {
            for (int i = 0; i < items.Count; ++i)
            {
                var p = items[i];
                if (p.GetType() == classType)
                {
                    return i;
                }
            }

            return -1;
        }

        /// <summary>
        /// Stored untyped; Pop, Get and RemoveAt cast back with as, which yields null for an item
        /// that is not a UIPanel.
        /// </summary>
        public void Push(System.Object panel)
        {
            items.Add(panel);
        }

        /// <summary>
        /// Returns null on an empty stack, which the UIRoot pop loops rely on.
        /// </summary>
        public UIPanel Pop()
        {
            if (items.Count > 0)
            {
                int idx = items.Count - 1;
                UIPanel panel = items[idx] as UIPanel;
                items.RemoveAt(idx);
                return panel;
            }
            else
            {
                return null;
            }
        }

        public UIPanel RemovePanel(UIPanel panel)
        {
            // A panel that is absent gives index -1, so RemoveAt returns null and the list is
            // unchanged.
            return RemoveAt(GetIndex(panel));
        }

        public UIPanel RemoveAt(int idx)
        {
            if (idx >= 0 && idx < items.Count)
            {
                UIPanel panel = items[idx] as UIPanel;
                items.RemoveAt(idx);
                return panel;
            }
            return null;
        }

        /// <summary>
        /// Touches the top count items. With 5 items and count 2, i = 4 and i = 3 pass the check i
        /// + count &gt;= 5, and i = 2 fails it.
        /// </summary>
        public void Active(bool active, int count = 1)
        {
            for (int i = items.Count - 1; i >= 0 && i + count >= items.Count; --i)
            {
                UIPanel pPanel = items[i] as UIPanel;
                pPanel.gameObject.SetActive(active);
            }
        }

        public int Size()
        {
            return items.Count;
        }

        public void Clear()
        {
            items.Clear();
        }
    }
}

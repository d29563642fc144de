/*
 * Keeps one long total per PVP_ATTRIBUTE_TYPE. Add sums into an entry and Set overwrites it. Get
 * returns 0 for a missing type, and the PVPAttribute overload of Add merges another instance entry
 * by entry and returns this so calls can chain.
 */
using System.Collections.Generic;
using UnityEngine;
using XLua;

namespace Tornevex
{
    public class PVPAttribute
    {
		private Dictionary<PVP_ATTRIBUTE_TYPE, long> attrs;

		public PVPAttribute()
        {
			attrs = new Dictionary<PVP_ATTRIBUTE_TYPE, long>();
		}

		public Dictionary<PVP_ATTRIBUTE_TYPE, long> Attrs
        {
            get
            {
				return attrs;
			}
        }

		public void Add(PVP_ATTRIBUTE_TYPE attrType, long value)
		{
			// Types at or below zero are ignored here and read back as 0 by Get.
			if (attrType <= 0)
				return;
			if (attrs.ContainsKey(attrType))
				attrs[attrType] += value;
            else
                attrs.Add(attrType, value);
        }

		public void Set(PVP_ATTRIBUTE_TYPE attrType, long value)
		{
			// Unlike Add, this does not check the type, so zero or negative types can be stored.
			attrs[attrType] = value;
		}

		public PVPAttribute Add(PVPAttribute attr)
		{
			if(attr != null)
			{
				foreach(var item in attr.attrs)
				{
					Add(item.Key, item.Value);
				}
            }
			return this;
		}

		public long Get(PVP_ATTRIBUTE_TYPE attrType)
		{
			if (attrType <= 0)
				return 0;
			if (attrs.ContainsKey(attrType))
				return attrs[attrType];
			return 0;
		}

		public PVPAttribute clone()
		{
			PVPAttribute attr = new PVPAttribute();
			// Entries are copied with Set, so the clone also keeps types that Add would refuse.
			foreach (var item in attrs)
			{
				attr.Set(item.Key, item.Value);
			}
			return attr;
		}

        public void Remove(PVP_ATTRIBUTE_TYPE attrType)
        {
			attrs.Remove(attrType);
        }

		public void Clear()
        {
			attrs.Clear();
        }
    }
}

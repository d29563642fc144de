using System.Collections.Generic;

namespace Tornevex
{
	public class cs_common_store
	{
		public delegate object FnCreateItem(object vObject);

		public delegate void FnDestoryItem(object vObject, object vInstanceObject);

		private List<object> m_vStore;
		private int m_i32StoreNum;
		private object m_vObject;
		private FnCreateItem m_fnCreateItem;
		private FnDestoryItem m_fnDestoryItem;

		public void Init(int i32StoreNum, object vObject, FnCreateItem fnCreateItem, FnDestoryItem fnDestoryItem)
		{
			m_i32StoreNum = i32StoreNum;
			m_vObject = vObject;
			m_fnCreateItem = fnCreateItem;
			m_fnDestoryItem = fnDestoryItem;
			m_vStore = new List<object>();
		}

		public void UnInit()
		{
			if (m_vStore != null)
			{
				for (int i = 0; i < m_vStore.Count; i++)
				{
					DestoryItem(m_vStore[i]);
				}
				m_vStore.Clear();
				m_vStore = null;
			}
			m_vObject = null;
			m_fnCreateItem = null;
			m_fnDestoryItem = null;
		}

		public object Get()
		{
			if (m_vStore != null && m_vStore.Count > 0)
			{
				int i32Last = m_vStore.Count - 1;
				object vItem = m_vStore[i32Last];
				m_vStore.RemoveAt(i32Last);
				return vItem;
			}
			if (m_fnCreateItem == null)
			{
				return null;
			}
			return m_fnCreateItem(m_vObject);
		}

		public void Set(object vInstanceObject)
		{
			if (vInstanceObject == null)
			{
				return;
			}
			if (m_vStore == null || m_vStore.Count >= m_i32StoreNum || m_vStore.Contains(vInstanceObject))
			{
				if (m_vStore == null || !m_vStore.Contains(vInstanceObject))
				{
					DestoryItem(vInstanceObject);
				}
				return;
			}
			m_vStore.Add(vInstanceObject);
		}

		private void DestoryItem(object vInstanceObject)
		{
			if (m_fnDestoryItem != null)
			{
				m_fnDestoryItem(m_vObject, vInstanceObject);
			}
		}
	}
}

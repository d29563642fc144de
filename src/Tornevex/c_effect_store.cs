/*
 * Pools c_effect objects for one effect prefab through cs_common_store, passing callbacks that
 * build and destroy them. Get and Set borrow and return effects. UnInit calls UnInit on the pool
 * and drops it, so Init must run again before further use.
 */
using XLua;

namespace Tornevex
{
	[Hotfix]
	public class c_effect_store
	{
		private cs_common_store m_EffectStore;
		private int m_i32UserData;
		private UnityEngine.Vector3 m_vTempVector3;
		private UnityEngine.GameObject m_vGameObjectEffect;

		/// <summary>
		/// Ignores its argument; each effect is built inactive from the stored prefab with this
		/// store's user data, which c_effect_list uses to find this store again.
		/// </summary>
		public object EffectCreate(object vEffect)
		{
			c_effect effect = new c_effect();
			m_vTempVector3.x = -1000f;
			m_vTempVector3.y = -1000f;
			m_vTempVector3.z = 1000f;
			effect.Init(m_vGameObjectEffect, m_i32UserData, false, 0f);
			return effect;
		}

		public void EffectDestroy(object vObject, object vInstanceObject)
		{
			c_effect effect = (c_effect)vInstanceObject;
			js_common.ObjectDestory(effect.m_vEffectInst);
		}

		public void Init(UnityEngine.GameObject vGameObjectEffect, int i32StoreNum, int i32UserData)
		{
			m_i32UserData = i32UserData;
			m_vGameObjectEffect = vGameObjectEffect;
			m_EffectStore = new cs_common_store();
			m_EffectStore.Init(i32StoreNum, null, new cs_common_store.FnCreateItem(EffectCreate), new cs_common_store.FnDestoryItem(EffectDestroy));
		}

		public void UnInit()
		{
			m_EffectStore.UnInit();
			m_EffectStore = null;
		}

		public object Get()
		{
			return m_EffectStore.Get();
		}

		public void Set(object vObject)
		{
			m_EffectStore.Set(vObject);
		}
	}
}

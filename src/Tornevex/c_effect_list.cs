/*
 * Tracks effects that are playing, borrowing each from one of several c_effect_store pools and
 * returning it when it finishes. The store index used to borrow must equal the effect's
 * m_i32UserData, because that value picks the store on return.
 */
using System.Collections;
using XLua;

namespace Tornevex
{
	[Hotfix]
	public class c_effect_list
	{
		private ArrayList m_pEffectArray;
		public c_effect_store[] m_pEffectStore;

		public void Init(c_effect_store[] pEffectStore)
		{
			m_pEffectArray = new ArrayList();
			m_pEffectStore = pEffectStore;
		}

		public c_effect PlayEffect(int i32Index, UnityEngine.Vector3 vPos, UnityEngine.Quaternion vRotation)
		{
			// An index out of range returns null instead of throwing.
			if (i32Index >= m_pEffectStore.Length || i32Index < 0)
			{
				return null;
			}
			c_effect effect = (c_effect)m_pEffectStore[i32Index].Get();
			m_pEffectArray.Add(effect);
			effect.PlayEffect(vPos, vRotation);
			return effect;
		}

		public void StepProcess()
		{
			for (int i = 0; i < m_pEffectArray.Count; i++)
			{
				c_effect effect = (c_effect)m_pEffectArray[i];
				effect.StepProcess();
				if (effect.m_i32State == 0)
				{
					// RemoveAt shifts later items down, so i is decremented to visit the next one.
					m_pEffectArray.RemoveAt(i);
					i--;
					m_pEffectStore[effect.m_i32UserData].Set(effect);
				}
			}
		}

		public void StepProcess(UnityEngine.Vector3 vPos, UnityEngine.Quaternion vRotation)
		{
			for (int i = 0; i < m_pEffectArray.Count; i++)
			{
				c_effect effect = (c_effect)m_pEffectArray[i];
				effect.MoveEffect(vPos, vRotation);
				effect.StepProcess();
				if (effect.m_i32State == 0)
				{
					m_pEffectArray.RemoveAt(i);
					i--;
					m_pEffectStore[effect.m_i32UserData].Set(effect);
				}
			}
		}

		/// <summary>
		/// Every live effect is stopped and returned; the list is then null, so Init must run again
		/// before reuse.
		/// </summary>
		public void UnInit()
		{
			for (int i = 0; i < m_pEffectArray.Count; i++)
			{
				c_effect effect = (c_effect)m_pEffectArray[i];
				effect.StopEffect();
				m_pEffectStore[effect.m_i32UserData].Set(effect);
			}
			m_pEffectArray = null;
		}
	}
}

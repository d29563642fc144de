using UnityEngine;

namespace Tornevex
{
	//由c_effect逐帧驱动的粒子特效,播放m_fDuration秒
	public class js_effect_paritcle : MonoBehaviour
	{
		public float						m_fDuration = 1.0f;

		private ParticleSystem[]			m_pParticle;
		private float						m_fTime;
		private bool						m_blPlaying;

		public void Play()
		{
			m_pParticle = gameObject.GetComponentsInChildren<ParticleSystem>();
			for (int i = 0; i < m_pParticle.Length; i++)
			{
				m_pParticle[i].Play();
			}
			m_fTime = 0;
			m_blPlaying = true;
		}

		public void StepProcess()
		{
			if (!m_blPlaying)
			{
				return;
			}
			m_fTime += Time.deltaTime;
			for (int i = 0; i < m_pParticle.Length; i++)
			{
				m_pParticle[i].Simulate(Time.deltaTime, false, false);
			}
			if (m_fTime >= m_fDuration)
			{
				for (int i = 0; i < m_pParticle.Length; i++)
				{
					m_pParticle[i].Stop();
				}
				m_blPlaying = false;
			}
		}

		public bool IsPlaying()
		{
			return m_blPlaying;
		}
	}
}

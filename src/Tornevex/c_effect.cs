/*
 * Wraps one effect instance taken from ResourcePool and drives its Animation and particle systems
 * by hand. Init caches components, picks the particle systems to control and derives a duration.
 * PlayEffect restarts the effect at a pose, StepProcess advances it once per frame, and StopEffect
 * hides it. m_i32State is 1 while running and 0 once finished, matching STATE_MACHINE_FINISH, and
 * owners poll it to know when to return the effect.
 */
using UnityEngine;
using XLua;

namespace Tornevex
{
	[Hotfix]
	public class c_effect
	{
		public static class STATE_MACHINE
		{
			public const int STATE_MACHINE_FINISH = 0;
		}

		public GameObject m_vEffectInst;
		public GameObject m_Sample;
		private Animation m_vAnimation;
		private ParticleSystem m_vParticle;
		private ParticleSystem[] m_pParticle;
		private js_effect_paritcle m_vjsEffectParticle;
		private js_effect_config m_vjsEffectConfig;
		private js_uv_animaiton m_vjsUvAnimation;
		public int m_i32State;
		private int m_i32Frames;
		public int m_i32UserData;
		public float m_timeScale = 1f;
		/// <summary>
		/// -1 means no bound: a looping emitter with no lifeTime given.
		/// </summary>
		private float m_duration;
		private float m_leftTime;
		public object m_UserData;

		public void Init(GameObject vEffect, int i32UserData, bool blActive, float lifeTime)
		{
			m_Sample = vEffect;
			m_i32UserData = i32UserData;
			m_vEffectInst = Singleton<ResourcePool>.Instance.GetEffect(vEffect);
			m_vAnimation = m_vEffectInst.GetComponent<Animation>();
			m_vjsUvAnimation = m_vEffectInst.GetComponent<js_uv_animaiton>();
			m_vParticle = m_vEffectInst.GetComponent<ParticleSystem>();
			m_vjsEffectConfig = m_vEffectInst.GetComponent<js_effect_config>();
			m_vjsEffectParticle = m_vEffectInst.GetComponent<js_effect_paritcle>();

			// When js_effect_config lists emitter names, only those children are driven; names not
			// found leave null slots, which later loops skip.
			if (m_vjsEffectConfig != null && m_vjsEffectConfig.m_pClearParticleEmitterName.Length > 0)
			{
				m_pParticle = new ParticleSystem[m_vjsEffectConfig.m_pClearParticleEmitterName.Length];
				for (int i = 0; i < m_pParticle.Length; i++)
				{
					Transform emitter = m_vEffectInst.transform.Find(m_vjsEffectConfig.m_pClearParticleEmitterName[i]);
					if (emitter)
					{
						m_pParticle[i] = emitter.gameObject.GetComponent<ParticleSystem>();
					}
				}
			}
			else
			{
				m_pParticle = m_vEffectInst.GetComponentsInChildren<ParticleSystem>();
			}

			m_i32State = 1;
			m_i32Frames = 0;

			if (m_pParticle != null)
			{
				foreach (ParticleSystem particle in m_pParticle)
				{
					if (!particle || !particle.emission.enabled)
					{
						continue;
					}
					// A looping emitter sets -1, and the m_duration >= 0 check then stops later
					// emitters from overwriting it.
					if (particle.main.loop)
					{
						m_duration = -1f;
					}
					else if (m_duration >= 0f)
					{
						float particleDuration;
						// Example: delay 0.5, duration 2 and lifetime 1 give 3.5 with a positive
						// rate, and 1.5 with rate 0; the longest emitter wins.
						if (particle.emissionRate <= 0f)
						{
							particleDuration = particle.startDelay + particle.startLifetime;
						}
						else
						{
							particleDuration = particle.startDelay + particle.duration + particle.startLifetime;
						}
						if (particleDuration > m_duration)
						{
							m_duration = particleDuration;
						}
					}
				}
			}

			// lifeTime only bounds looping effects; with lifeTime 0 a looping effect stays at -1
			// and never counts down.
			if (m_duration == -1f && lifeTime > 0f)
			{
				m_duration = lifeTime;
			}
			m_leftTime = m_duration;

			// State is 1 here, so StopEffect runs and hides the fresh instance.
			if (!blActive)
			{
				StopEffect();
			}
		}

		public void UnInit()
		{
			m_pParticle = null;
			Singleton<ResourcePool>.Instance.DestroyGameObject(m_Sample, m_vEffectInst);
		}

		public void Stop()
		{
			if (m_vParticle)
			{
				m_vParticle.Stop();
				return;
			}
			if (m_pParticle == null)
			{
				return;
			}
			for (int i = 0; i < m_pParticle.Length; i++)
			{
				if (m_pParticle[i])
				{
					m_pParticle[i].Stop();
				}
			}
		}

		private void ClearParticles()
		{
			if (m_vParticle)
			{
				m_vParticle.Stop();
				m_vParticle.Clear();
				return;
			}
			if (m_pParticle == null)
			{
				return;
			}
			for (int i = 0; i < m_pParticle.Length; i++)
			{
				if (m_pParticle[i])
				{
					m_pParticle[i].Stop();
					m_pParticle[i].Clear();
				}
			}
		}

		public void MoveEffect(Vector3 vPos)
		{
			m_vEffectInst.transform.position = vPos;
		}

		public void MoveEffect(Vector3 vPos, Quaternion vRotation)
		{
			m_vEffectInst.transform.position = vPos;
			m_vEffectInst.transform.rotation = vRotation;
		}

		/// <summary>
		/// A running play is stopped and its particles cleared before restarting at full duration.
		/// </summary>
		public void PlayEffect(Vector3 vPos, Quaternion vRotation)
		{
			if (m_i32State != 0)
			{
				StopEffect();
			}
			m_i32State = 1;
			m_i32Frames = 0;
			m_leftTime = m_duration;

			if (m_vjsUvAnimation != null)
			{
				m_vjsUvAnimation.Init();
			}

			MoveEffect(vPos, vRotation);
			m_vEffectInst.SetActive(true);

			if (m_vAnimation)
			{
				m_vAnimation.Play();
			}
			if (m_pParticle != null)
			{
				for (int i = 0; i < m_pParticle.Length; i++)
				{
					if (m_pParticle[i])
					{
						m_pParticle[i].Play();
					}
				}
			}
			if (m_vjsEffectParticle)
			{
				m_vjsEffectParticle.Play();
			}
		}

		public void StopEffect()
		{
			if (m_i32State == 0)
			{
				return;
			}
			m_i32State = 0;

			if (m_vAnimation)
			{
				m_vAnimation.Stop();
			}
			ClearParticles();
			GameUtils.SetGameObjectActive(m_vEffectInst, false, null);
			m_vEffectInst.SetActive(false);
		}

		/// <summary>
		/// The timer counts down even after stopping; the remaining steps need state 1 and wait
		/// while the Animation plays.
		/// </summary>
		public void StepProcess()
		{
			m_i32Frames++;

			if (m_leftTime > 0f)
			{
				m_leftTime -= Time.deltaTime * m_timeScale;
				if (m_leftTime < 0f)
				{
					m_leftTime = 0f;
				}
			}

			if (m_i32State == 0)
			{
				return;
			}
			if (m_vAnimation != null && m_vAnimation.isPlaying)
			{
				return;
			}

			// Only one particle driver is stepped, in this order of preference:
			// js_effect_paritcle, then the root system, then the emitter array.
			if (m_vjsEffectParticle)
			{
				m_vjsEffectParticle.StepProcess();
				if (m_vjsEffectParticle.IsPlaying())
				{
					return;
				}
			}
			else if (m_vParticle)
			{
				m_vParticle.Simulate(Time.deltaTime * m_timeScale, false, false);
				if (m_vParticle.isPlaying)
				{
					return;
				}
			}
			else if (m_pParticle != null)
			{
				for (int i = 0; i < m_pParticle.Length; i++)
				{
					if (m_pParticle[i])
					{
						m_pParticle[i].Simulate(Time.deltaTime * m_timeScale, false, false);
					}
				}
				// The array branch checks no playing flag, so remaining time decides, and a -1
				// duration never reaches 0.
				if (m_leftTime != 0f)
				{
					return;
				}
			}

			StopEffect();
		}
	}
}

using System;
using UnityEngine;

namespace Tornevex
{
	//特效配置:结束时需要清理的粒子发射器(子节点路径),为空则清理全部粒子
	public class js_effect_config : MonoBehaviour
	{
		public String[]						m_pClearParticleEmitterName = new String[0];
	}
}

using UnityEngine;

namespace Tornevex
{
	//贴图UV滚动动画
	public class js_uv_animaiton : MonoBehaviour
	{
		public Vector2						m_vSpeed;

		private Renderer					m_vRenderer;
		private Vector2						m_vOffset;

		public void Init()
		{
			m_vRenderer = gameObject.GetComponent<Renderer>();
			m_vOffset = Vector2.zero;
			if (m_vRenderer != null)
			{
				m_vRenderer.material.mainTextureOffset = m_vOffset;
			}
		}

		void Update()
		{
			if (m_vRenderer == null)
			{
				return;
			}
			m_vOffset += m_vSpeed * Time.deltaTime;
			m_vOffset.x %= 1.0f;
			m_vOffset.y %= 1.0f;
			m_vRenderer.material.mainTextureOffset = m_vOffset;
		}
	}
}

/*
 * Empty MonoBehaviour marked for XLua hotfix; its Start does nothing.
 */
using XLua;

namespace Tornevex
{
	[Hotfix]
	public class BlendImageEffect : UnityEngine.MonoBehaviour
	{
		void Start()
		{
		}
	}
}

/*
 * Base config type whose virtual assemble hook returns true unless overridden.
 */
using XLua;

namespace Tornevex
{
	[Hotfix]
	public class GameConfigBase
	{
		public virtual bool assemble()
		{
			return true;
		}
	}
}

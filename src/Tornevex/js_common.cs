using UnityEngine;

namespace Tornevex
{
	public static class js_common
	{
		//销毁对象(已销毁的忽略)
		public static void ObjectDestory(Object vObject)
		{
			if (vObject != null)
			{
				Object.Destroy(vObject);
			}
		}
	}
}

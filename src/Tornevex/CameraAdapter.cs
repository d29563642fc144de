/*
 * Places the camera relative to its parent at Start, scaling both offsets by screen dimensions;
 * UpdateCamera is public so it can be reapplied.
 */
using XLua;

namespace Tornevex
{
	[Hotfix]
	public class CameraAdapter : UnityEngine.MonoBehaviour
	{
		public UnityEngine.Vector3 camera_offset;
		public UnityEngine.Vector3 target_offset;

		void Start()
		{
			UpdateCamera();
		}

		public void UpdateCamera()
		{
			UnityEngine.Transform parent = gameObject.transform.parent;
			if (parent != null)
			{
				float width = UnityEngine.Screen.width;
				float height = UnityEngine.Screen.height;
				// Scale is height / (1.775 * width); at 1920x1080 that is 1080 / 3408, about
				// 0.317.
				float scale = 1f / (1.775f / height * width);
				gameObject.transform.position = camera_offset * scale + parent.position;
				gameObject.transform.LookAt(target_offset * scale + parent.position);
			}
		}
	}
}

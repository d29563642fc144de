/*
 * Inspector data for a fight: an array of camera configurations and a 2D stage size.
 */
using UnityEngine;
namespace Tornevex
{
	public class FightCameraConfig : MonoBehaviour
    {
        public BattleCameraConfig[] camera_configs;
        public Vector2 stage_size;
    }
}

using System;
using UnityEngine;

namespace Tornevex
{
    //战斗镜头:相对角色的相机位置与注视点,43为4:3屏幕下的值
    [Serializable]
    public class BattleCameraConfig
    {
        public Vector3 camera_offset;
        public Vector3 target_offset;
        public Vector3 camera_offset43;
        public Vector3 target_offset43;
    }
}

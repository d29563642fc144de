/*
 * Holds one guide step row keyed by id. assemble clears the non-serialized target GameObject, so
 * each load starts with no object attached.
 */
using System;
using UnityEngine;
using XLua;

namespace Tornevex {
    /// <summary>
    /// 新手引导步骤表
    /// </summary>
	[ConfigAnnotation(FileName= "dbc/guide_step_info", StructType = "map", IDName = "id")]
    [Serializable]
    public class GuideStep_info : GameConfigBase {
		public int id;
		public string desc;
		public int talkPosition;  //聊天框位置，正数是左边，复数时右边
		public string talkContent;
        public string pointTarget;
        [NonSerialized]
        public GameObject target;

        public static GuideStep_info Get(int id)
        {
            return Singleton<GameConfigManager>.Instance.GetConfigByKey<GuideStep_info>(id);
        }

        public override bool assemble()
        {
            target = null;
            return true;
        }
    }
}

/*
 * Describes a guide row and, in assemble, turns its text columns into objects. Step ids become
 * GuideStep_info rows looked up through GameConfigManager, condition strings become GuideCondition
 * values, and pre_itemInfo becomes item details. curStepIndex is reset to 0 on every assemble.
 */
using System;
using System.Collections.Generic;
using XLua;

namespace Tornevex {
    /// <summary>
    /// 新手引导表
    /// </summary>
    [ConfigAnnotation(FileName= "dbc/guide_info", StructType = "map", IDName = "id")]
    [Serializable]
    public class Guide_info : GameConfigBase {
		public int id;
		public string desc;
        public string steps_info;
        public int keyStep;         //该引导的系数值步骤下标
        public string conditions_str;
        public string conditions_desc;
        public int msgId;           //触发该新手引导的推送消息ID(像开启功能提示和显示小红点一样)
        public string pre_itemInfo;

        [NonSerialized]
        public List<GuideStep_info> steps;
        [NonSerialized]
        public int curStepIndex;
        [NonSerialized]
        public List<GuideCondition> conditions;
        [NonSerialized]
        public List<ItemDetailInfo> items;

        public static Dictionary<object, Guide_info> GetAll()
        {
            return Singleton<GameConfigManager>.Instance.GetConfigMap<Guide_info>();
        }
        public static Guide_info Get(int id)
        {
            return Singleton<GameConfigManager>.Instance.GetConfigByKey<Guide_info>(id);
        }

        public override bool assemble()
        {
            curStepIndex = 0;
            steps = new List<GuideStep_info>();
            steps_info = steps_info.Replace(" ", string.Empty);
            // An empty step list leaves steps empty. Otherwise each comma part must parse as an
            // integer, and what GuideStep_info.Get returns for it is added as is.
            if (steps_info.Length > 0)
            {
                string[] strings = steps_info.Split(',');
                for (int i = 0; i < strings.Length; i++)
                {
                    int guideId = Convert.ToInt32(strings[i]);
                    steps.Add(GuideStep_info.Get(guideId));
                }
            }
            conditions = new List<GuideCondition>();
            conditions_str = conditions_str.Replace(" ", string.Empty);
            string[] con_strs = conditions_str.Split(',');
            // The length check matters because splitting an empty string still yields one empty
            // part.
            if (conditions_str.Length > 0)
            {
                foreach(string value in con_strs)
                {
                    // Each condition has the form op_type_id_value, e.g. "a_1_100_5" gives op "a",
                    // type 1, id 100 and value "5". Fewer than four parts throws
                    // IndexOutOfRangeException, and a non-numeric type or id throws
                    // FormatException.
                    string[] strings = value.Split('_');
                    GuideCondition condition = new GuideCondition{
                        op = strings[0],
                        type = int.Parse(strings[1]),
                        id = int.Parse(strings[2]),
                        value = strings[3],
                        str = value
                    };
                    conditions.Add(condition);
                }
            }
            
            items = ItemUtils.GetItemDetailInfos(pre_itemInfo);

            return true;
        }
    }
}

/*
 * Parses a card skill row's text fields into typed objects. assemble splits condition into a
 * CardSkillCondition and each buffs entry into a CardSkillBuff, storing them in the non-serialized
 * t_condition and t_buffs.
 */
using System;
using System.Collections;

namespace Tornevex
{
    [Serializable]
    [ConfigAnnotation(FileName = "dbc/card_skill_info", StructType = "map", IDName = "id")]
    public class CardSkill_info : GameConfigBase
    {
        public int id;
        public string icon;
        public string condition;
        public string buffs;

        [NonSerialized]
        public CardSkillCondition t_condition;

        [NonSerialized]
        public ArrayList t_buffs;

        public CardSkill_info()
        {
            // Created here so that assemble can clear and refill the same list.
            t_buffs = new ArrayList();
        }

        public static CardSkill_info Get(int id)
        {
            return Singleton<GameConfigManager>.Instance.GetConfigByKey<CardSkill_info>(id);
        }

        public override bool assemble()
        {
            // condition must hold at least three underscore-separated integers, type_value_rate.
            // For example, "2_10_50" gives type 2, value 10 and rate 50. Extra parts are ignored,
            // fewer parts throw IndexOutOfRangeException, and non-numeric parts throw
            // FormatException.
            string[] condArr = condition.Split('_');
            t_condition = new CardSkillCondition();
            t_condition.type = (PVP_CONDITION_TYPE)Convert.ToInt32(condArr[0]);
            t_condition.value = Convert.ToInt32(condArr[1]);
            t_condition.rate = Convert.ToInt32(condArr[2]);
            // Cleared first so that a second call to assemble does not add the buffs twice.
            t_buffs.Clear();
            // buffs is a comma-separated list whose entries each read target_attrType_attrValue;
            // "1_3_50,2_4_20" gives two buffs, added in that order.
            string[] buffArr = buffs.Split(',');
            foreach (var item in buffArr)
            {
                CardSkillBuff obuff = new CardSkillBuff();
                string[] oArr = item.Split('_');
                obuff.target = Convert.ToInt32(oArr[0]);
                obuff.attrType = (PVP_ATTRIBUTE_TYPE)Convert.ToInt32(oArr[1]);
                obuff.attrValue = Convert.ToInt32(oArr[2]);
                t_buffs.Add(obuff);
            }
            return true;
        }
    }

    public class CardSkillBuff
    {
        public int target;

        public PVP_ATTRIBUTE_TYPE attrType;

        public int attrValue;
    }

    public class CardSkillCondition
    {
        public PVP_CONDITION_TYPE type;

        public int value;

        public int rate;
    }
}

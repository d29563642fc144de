/*
 * Holds horse_info rows keyed by id and decodes each row's skill_value string into three integers.
 * GetBySkillType uses the numeric value of an EM_HorseSKillType as the row id, so the enum values
 * and the table ids must line up.
 */
namespace Tornevex
{
    using System;
    using System.Collections.Generic;

    [Serializable, ConfigAnnotation(FileName="dbc/horse_info", StructType="map", IDName="id")]
    public class Horse_info : GameConfigBase
    {
        public int id;
        public string m3d;
        public string icon;
        public string weapon_m3d;
        public int level_max;
        public int bless;
        public int levelup_count;
        public int levelup_add;
        public EncryptInt e_levelup_add;
        public int adv_count;
        public string skill_value;
        [NonSerialized]
        public int P1;
        [NonSerialized]
        public int P2;
        [NonSerialized]
        public int P3;

        public static Horse_info Get(int id)
        {
            return Singleton<GameConfigManager>.Instance.GetConfigByKey<Horse_info>(id);
        }

        public static Horse_info GetBySkillType(EM_HorseSKillType eMSkill)
        {
            int num = (int) eMSkill;
            return Singleton<GameConfigManager>.Instance.GetConfigByKey<Horse_info>(num);
        }

        public static Dictionary<object, Horse_info> GetAll()
        {
            return Singleton<GameConfigManager>.Instance.GetConfigMap<Horse_info>();
        }

        /// <summary>
        /// skill_value needs at least three '_'-separated integers: "5_10_20" gives P1=5, P2=10 and
        /// P3=20. Extra parts are ignored, and fewer than three throws on the index. levelup_add is
        /// also copied into e_levelup_add.
        /// </summary>
        public override bool assemble()
        {
            string[] strArray = this.skill_value.Split(new char[] { '_' });
            this.P1 = int.Parse(strArray[0]);
            this.P2 = int.Parse(strArray[1]);
            this.P3 = int.Parse(strArray[2]);
            this.e_levelup_add = this.levelup_add;
            return true;
        }
    }
}

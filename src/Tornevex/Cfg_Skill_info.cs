/*
 * Holds skill_info rows keyed by id, giving each skill its cooldown, cost, duration, unlock level
 * and value. Get fetches one row by id, and assemble adds nothing.
 */
namespace Tornevex
{
    using System;

    [Serializable, ConfigAnnotation(FileName="dbc/skill_info", StructType="map", IDName="id")]
    public class Skill_info : GameConfigBase
    {
        public int id;
        public int cd_time;
        public int cost;
        public int duration;
        public int level_unlock;
        public int value;
        public string icon;

        public static Skill_info Get(int id)
        {
            return Singleton<GameConfigManager>.Instance.GetConfigByKey<Skill_info>(id);
        }

        public override bool assemble()
        {
            return true;
        }
    }
}

/*
 * Holds warpath_info rows keyed by id, each naming a scene, a property value and one monster.
 */
namespace Tornevex
{
    using System;

    [Serializable, ConfigAnnotation(FileName="dbc/warpath_info", StructType="map", IDName="id")]
    public class Warpath_info : GameConfigBase
    {
        public int id;
        public string monster;
        [NonSerialized]
        public Monster_info monster_info;
        public int property;
        public string scene;

        public static Warpath_info Get(int id)
        {
            return Singleton<GameConfigManager>.Instance.GetConfigByKey<Warpath_info>(id);
        }

        /// <summary>
        /// monster holds a single id, not a list, so "12" resolves through Monster_info.GetMonster
        /// to monster 12.
        /// </summary>
        public override bool assemble()
        {
            this.monster_info = Monster_info.GetMonster(this.monster);
            return true;
        }
    }
}

/*
 * Holds a defend stage row. In assemble, its monster text is turned into a list of Monster_info
 * through Monster_info.GetMonsters, and the list is stored in monsters.
 */
using System;
using System.Collections.Generic;

namespace Tornevex
{
    [Serializable]
    [ConfigAnnotation(FileName = "dbc/defend_info", StructType = "map", IDName = "id")]
    public class Defend_info : GameConfigBase
    {
        public int id;

        public string monster;

        public List<Monster_info> monsters;

        public static Defend_info Get(int id)
        {
            return Singleton<GameConfigManager>.Instance.GetConfigByKey<Defend_info>(id);
        }
        public override bool assemble()
        {
            //decode monsters
            monsters = Monster_info.GetMonsters(monster);
            return true;
        }
    }
}

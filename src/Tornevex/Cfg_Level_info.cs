/*
 * Holds level_info rows keyed by id and, during assemble, resolves the id lists in those rows into
 * Monster_info objects.
 */
namespace Tornevex
{
    using System;
    using System.Collections.Generic;
    using System.Text;

    [Serializable, ConfigAnnotation(FileName="dbc/level_info", StructType="map", IDName="id")]
    public class Level_info : GameConfigBase
    {
        public int property;
        public int id;
        public string monster;
        public string scene;
        public string poolMonsters;
        [NonSerialized]
        public string t_poolMonsters;
        [NonSerialized]
        public List<Monster_info> monsters;

        /// <summary>
        /// Id 0 becomes 5, and positive ids wrap into 1..200: 201 maps to 1 and 450 maps to 50.
        /// </summary>
        public static Level_info Get(int id)
        {
            id = (id == 0) ? 5 : id;
            id = ((id - 1) % 200) + 1;
            return Singleton<GameConfigManager>.Instance.GetConfigByKey<Level_info>(id);
        }

        /// <summary>
        /// Both monster and poolMonsters are comma-separated id lists read by
        /// Monster_info.GetMonsters. The pool monsters' names are joined with commas into
        /// t_poolMonsters, so pool ids "3,7" naming A and B give "A,B". t_poolMonsters stays unset
        /// when the joined text is empty.
        /// </summary>
        public override bool assemble()
        {
            this.monsters = Monster_info.GetMonsters(this.monster);
            List<Monster_info> monsters = Monster_info.GetMonsters(this.poolMonsters);
            StringBuilder builder = new StringBuilder();
            foreach (Monster_info info in monsters)
            {
                if (builder.Length == 0)
                {
                    builder.Append(info.name);
                }
                else
                {
                    builder.Append(",");
                    builder.Append(info.name);
                }
            }
            if (builder.Length > 0)
            {
                this.t_poolMonsters = builder.ToString();
            }
            return true;
        }
    }
}

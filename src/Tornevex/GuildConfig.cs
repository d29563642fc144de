/*
 * Defines two tables. Guild level rows, keyed by level, give experience and member limits, and the
 * helpers return 0 for a level with no row. Guild war map rows, keyed by a string id, split their
 * route text and derive a category, a level and an image prefix from type_level and product_type.
 */
using System;
using UnityEngine;
using XLua;

namespace Tornevex
{
    /// <summary>
    /// 军团等级表
    /// </summary>
    [ConfigAnnotation(FileName = "dbc/guild_level_info", StructType = "map", IDName = "level")]
    [Serializable]
    public class GuildLevel_info : GameConfigBase
    {
        public int level;
        public int exp;
        public int max_num;


        public static GuildLevel_info Get(int level)
        {
            return Singleton<GameConfigManager>.Instance.GetConfigByKey<GuildLevel_info>(level);

        }

        /// <summary>
        ///  根据等级获取升级所需经验
        /// </summary>
        public static int GetExpByLevel(int level)
        {
            GuildLevel_info info = Get(level);
            if (info != null)
            {
                return info.exp;
            }
            return 0;
        }

        /// <summary>
        /// 根据等级获取最大人数
        /// </summary>
        public static int GetMaxNumByLevel(int level)
        {
            GuildLevel_info info = Get(level);
            if (info != null)
            {
                return info.max_num;
            }
            return 0;
        }

        public override bool assemble()
        {
            return true;
        }

    }

    /// <summary>
    /// 军团战地图表
    /// </summary>
    [ConfigAnnotation(FileName = "dbc/guild_war_map_info", StructType = "map", IDName = "id")]
    [Serializable]
    public class GuildWarMap_info : GameConfigBase
    {
        public int product_type; //资源建筑类型
        public string routine; //建筑路线
        public string zone; //归属区域
        public int type_level; //建筑等级
        public int term;  //通行条件
        public string id;   //建筑索引
        public int product_amount; //产出数量
        [NonSerialized]
        public string prefix_img;
        public int city_type;
        public int city_level;
        public string[] paths;

        public static GuildWarMap_info Get(string id)
        {
            return Singleton<GameConfigManager>.Instance.GetConfigByKey<GuildWarMap_info>(id);
        }

        public override bool assemble()
        {
            // The route is split on '|', so "a|b" gives two paths and an empty routine gives one
            // empty path.
            paths = routine.Split('|');

            //建筑等级
            city_type = Mathf.RoundToInt(type_level / 10);
            // type_level packs category and level as tens and units, so 23 gives city_type 2 and
            // city_level 3. Integer division already truncates, so RoundToInt leaves both values
            // unchanged.
            city_level = Mathf.RoundToInt(type_level % 10);


            // Later checks overwrite earlier ones, so product_type 2 or 3 wins over the city_type
            // prefix; with type_level 13 and product_type 2 the result is "yl_3_". If nothing
            // matches, prefix_img stays null.
            if (city_type == 1)
            {
                prefix_img = "sq_1_";
            }

            if (city_type == 4)
            {
                prefix_img = "main_";
            }

            if (product_type == 2)
            {
                prefix_img = "yl_" + city_level + "_";
            }

            if (product_type == 3)
            {
                prefix_img = "jh_" + city_level + "_";
            }

            return true;

        }
    }

}

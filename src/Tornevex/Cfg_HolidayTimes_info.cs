/*
 * Holds the rows of the holiday_times_info table, which loads as a list, and finds them by id, by
 * index or by cfg_id group. Each lookup scans the whole list from GameConfigManager in order and
 * returns the first match, so when two rows share a key the earlier row wins. assemble runs once
 * per row. It links box_id to a Box_info and, when the row's icon is empty, takes the icon of that
 * box's first item.
 */
namespace Tornevex
{
    using System;
    using System.Collections.Generic;

    [Serializable, ConfigAnnotation(FileName="dbc/holiday_times_info", StructType="list")]
    public class HolidayTimes_info : GameConfigBase
    {
        public int box_id;
        public int goal;
        public string icon;
        public int id;
        public int index;
        [NonSerialized]
        public Box_info box;
        public string cfg_id;

        /// <summary>
        /// A null cfgid matches any group, so Get(3) returns the first row with id 3 whatever its
        /// cfg_id is. When nothing matches, it logs the cfgid and returns null.
        /// </summary>
        public static HolidayTimes_info Get(int id, string cfgid = null)
        {
            foreach (HolidayTimes_info info in Singleton<GameConfigManager>.Instance.GetConfigList<HolidayTimes_info>())
            {
                if (((cfgid == null) || (cfgid == info.cfg_id)) && (id == info.id))
                {
                    return info;
                }
            }
            Debuger.Log("错误的cfgid:" + cfgid);
            return null;
        }

        /// <summary>
        /// Unlike Get, this always compares cfgid, so a null cfgid only matches rows whose cfg_id
        /// is null. It logs both index and cfgid when nothing matches.
        /// </summary>
        public static HolidayTimes_info GetByIndexCfgId(int index, string cfgid)
        {
            foreach (HolidayTimes_info info in Singleton<GameConfigManager>.Instance.GetConfigList<HolidayTimes_info>())
            {
                if ((cfgid == info.cfg_id) && (index == info.index))
                {
                    return info;
                }
            }
            Debuger.Log("错误的index和cfgid:" + index + "@" + cfgid);
            return null;
        }

        /// <summary>
        /// Returns a new list in table order. The list is empty, not null, when no row has this
        /// cfg_id.
        /// </summary>
        public static List<HolidayTimes_info> GetByCfgId(string cfgid)
        {
            HolidayTimes_info[] configList = Singleton<GameConfigManager>.Instance.GetConfigList<HolidayTimes_info>();
            List<HolidayTimes_info> list = new List<HolidayTimes_info>();
            for (int i = 0; i < configList.Length; i++)
            {
                HolidayTimes_info item = configList[i];
                if (cfgid == item.cfg_id)
                {
                    list.Add(item);
                }
            }
            return list;
        }

        public override bool assemble()
        {
            this.box = Box_info.GetBuyBoxId(this.box_id);
            if (this.icon == string.Empty)
            {
                this.icon = this.box.items[0].icon;
            }
            return true;
        }
    }
}

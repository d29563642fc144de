/*
 * Covers holiday activity tables: a holiday row keyed by id, plus three tables tied to an activity
 * by cfg_id. The daily-charge and discount-sale tables load as lists, so their lookups scan every
 * row comparing cfg_id with id or index. When nothing matches, those lookups log a message and
 * return null. In assemble, each purchase row links its gift or box and fills an empty icon from
 * it. The HolidayJr table is a map whose lookup goes directly by cfg_id.
 */
using System;
using System.Collections.Generic;
using XLua;

namespace Tornevex {

    /// <summary>
    /// 节日表
    /// </summary>
    [ConfigAnnotation(FileName= "dbc/holiday_info", StructType = "map", IDName = "id")]
    [Serializable]
    public class Holiday_info : GameConfigBase {
		public int id;
		//活动类型
		public int index;
		public string activity_icon;
		public string activity_bg;
		
		
		public static Holiday_info Get(int id)
		{
			// id is already an int, so the conversion passes it through unchanged.
			return Singleton<GameConfigManager>.Instance.GetConfigByKey<Holiday_info>(Convert.ToInt32(id));
		}

        public override bool assemble()
        {                       
      
            return true;
        }
    }

    /// <summary>
    ///  表类型 节日每日购买表 vo index
    /// </summary>
    [ConfigAnnotation(FileName= "dbc/holiday_daily_charge_info", StructType = "list")]
    [Serializable]
    public class HolidayDailyCharge_info : GameConfigBase {

		public int id;
		public int index;
		public int gift_id;
		public string cfg_id;
		public string icon;
        [NonSerialized]
        public Gift_info gift;

        /// <summary>
        /// A null cfgid matches every activity, so the first row in list order with this id is
        /// returned; when several activities share an id, passing cfgid picks the one for that
        /// activity.
        /// </summary>
        public static HolidayDailyCharge_info Get(int id, string cfgid=null)
        {
            foreach(var item in Singleton<GameConfigManager>.Instance.GetConfigList<HolidayDailyCharge_info>())
            {
                if (cfgid == null || cfgid == item.cfg_id)
                {                 
                    if(id == item.id)
                    {
                        return item;
                    }
                }
            }
            Debuger.Log("错误的cfgid:" + cfgid);
            return null;
        }

        public static List<HolidayDailyCharge_info> GetByCfgId(string cfgid)
        {
            HolidayDailyCharge_info[] list = Singleton<GameConfigManager>.Instance.GetConfigList <HolidayDailyCharge_info>();
            // Rows keep list order; an unknown cfgid gives an empty list rather than null.
            List<HolidayDailyCharge_info> cfgList = new List<HolidayDailyCharge_info>();
            for (int i = 0; i < list.Length; i++)
            {
                HolidayDailyCharge_info vo = list[i];
                if (cfgid == vo.cfg_id)
                {
                    cfgList.Add(vo);
                }
            }
            return cfgList;
        }

        public static HolidayDailyCharge_info GetByIndexCfgId(int index, string cfgid)
        {
            // Both cfg_id and index must match, and the first such row in list order wins.
            foreach (var item in Singleton<GameConfigManager>.Instance.GetConfigList<HolidayDailyCharge_info>())
            {
                if (cfgid == item.cfg_id && index == item.index)
                {
                    return item;
                }
            }


            Debuger.Log("错误的index和cfgid:" + index + "@" + cfgid);
            return null;
        }

        public override bool assemble()
        {
            gift = Singleton<GameConfigManager>.Instance.GetConfigByKey <Gift_info> (gift_id);
            // An icon equal to the empty string is replaced by the gift's icon, which
            // Gift_info.assemble sets to the single item's icon or the box icon; gift_id must
            // therefore name an existing gift row.
            icon = (icon != string.Empty) ? icon : gift.icon;
            return true;
        }
    }


    /// <summary>
    ///  表类型 节日超值特惠表
    /// </summary>
    [ConfigAnnotation(FileName= "dbc/holiday_discount_sale_info", StructType = "list")]
    [Serializable]
    public class HolidayDiscountSale_info : GameConfigBase {

		public int id;
		public int box_id;
		public int box_num;
		public int sale;
		public int max;
		public int price;
		public string log;
		public string cfg_id;
		public string icon;
		public int index;

        [NonSerialized]
        public Box_info box;

        public static HolidayDiscountSale_info Get(int id, string cfgid = null)
        {
            // Uses the same matching rule as HolidayDailyCharge_info.Get: a null cfgid matches any
            // activity, and the first row with the id wins.
            foreach (var item in Singleton<GameConfigManager>.Instance.GetConfigList<HolidayDiscountSale_info>())
            {
                if (cfgid == null || cfgid == item.cfg_id)
                {
                    if (id == item.id)
                    {
                        return item;
                    }
                }
            }
            Debuger.Log("错误的cfgid:" + cfgid);
            return null;
        }

        public static HolidayDiscountSale_info GetByIndexCfgId(int index, string cfgid)
        {
            foreach (var item in Singleton<GameConfigManager>.Instance.GetConfigList<HolidayDiscountSale_info>())
            {
                if (cfgid == item.cfg_id && index == item.index)
                {
                    return item;
                }
            }


            Debuger.Log("错误的index和cfgid:" + index + "@" + cfgid);
            return null;
        }

        public static List<HolidayDiscountSale_info> GetByCfgId(string cfgid)
        {
            HolidayDiscountSale_info[] list = Singleton<GameConfigManager>.Instance.GetConfigList<HolidayDiscountSale_info>();
            List<HolidayDiscountSale_info> cfgList = new List<HolidayDiscountSale_info>();
            // Collects every row whose cfg_id equals the argument, in list order, and returns an
            // empty list when none match.
            for(int i=0;i<list.Length;i++)
            {
                HolidayDiscountSale_info vo = list[i];
                if(cfgid == vo.cfg_id)
                {
                    cfgList.Add(vo);
                }
            }
            return cfgList;
        }

        public override bool assemble()
        {
            // The box comes from Box_info.GetBuyBoxId. An empty icon takes the icon of the box's
            // first item, so such a box must have at least one item.
            box = Box_info.GetBuyBoxId(box_id);

            if(icon == string.Empty)
            {
                icon = box.items[0].icon;
            }

            return true;
        }
    }


    /// <summary>
    ///  节日集字活动表
    /// </summary>
    [ConfigAnnotation(FileName= "dbc/holiday_jr_info", StructType = "map", IDName = "cfg_id")]
    [Serializable]
    public class HolidayJr_info : GameConfigBase {

		public int free_num;
		public string item_small_icon;
		public int add_cost;
		public int is_big;
		public int add_num;
		public string item_name;
		public int drop_num;
		public string cfg_id;
		public string start_time;
		public string activity_icon;
		public int is_lunar_cal;
		public int duration_day;
		public int id;
		public string item_icon;


        public static HolidayJr_info GetByCfgId(string cfg_id)
        {
            // Looks the row up directly in the map under its cfg_id.
            return Singleton<GameConfigManager>.Instance.GetConfigByKey<HolidayJr_info>(cfg_id);
        }

        public override bool assemble()
        {
            

            return true;
        }
    }
}

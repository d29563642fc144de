/*
 * Loads every game configuration table into GameConfigManager in one fixed sequence, once per
 * DbcLoader instance. LoadAll checks and sets the loaded flag, then calls Load for each config
 * type in turn. The shop table alone has a second source: it takes JSON from AssetManager's
 * LoadingConfig when that is present. Some assemble methods read other tables through the manager,
 * such as Card_info reading CardSkill_info and ChargeLevel_info reading Gift_info, and those
 * tables come earlier in the sequence.
 */
namespace Tornevex
{
    public class DbcLoader : Singleton<DbcLoader>
    {
        /// <summary>
        /// Guards LoadAll so that the tables are loaded only on the first call.
        /// </summary>
        bool loaded = false;
        public void LoadAll()
        {
            if (!loaded)
            {
                // Set before any Load call, so any later call to LoadAll, including one made while
                // loading is still under way, returns without doing anything.
                loaded = true;
                Singleton<GameConfigManager>.Instance.Load<ArenaReward_info>();
                Singleton<GameConfigManager>.Instance.Load<SmLevel_info>();
                // Comes before Card_info, whose assemble looks up CardSkill_info by skill_id.
                Singleton<GameConfigManager>.Instance.Load<CardSkill_info>();
                Singleton<GameConfigManager>.Instance.Load<Card_info>();
                Singleton<GameConfigManager>.Instance.Load<CardUpLevel_info>();
                Singleton<GameConfigManager>.Instance.Load<Card_talent_info>();
                Singleton<GameConfigManager>.Instance.Load<Card_power_level_info>();
                Singleton<GameConfigManager>.Instance.Load<CardFb_info>();
                Singleton<GameConfigManager>.Instance.Load<Defend_info>();
                Singleton<GameConfigManager>.Instance.Load<DefendCost_info>();
                Singleton<GameConfigManager>.Instance.Load<LoadingTip_info>();
                Singleton<GameConfigManager>.Instance.Load<MineDef_info>();
                Singleton<GameConfigManager>.Instance.Load<Url_info>();
                Singleton<GameConfigManager>.Instance.Load<GameConst_info>();
                Singleton<GameConfigManager>.Instance.Load<Level_info>();
                Singleton<GameConfigManager>.Instance.Load<MineZone_info>();
                Singleton<GameConfigManager>.Instance.Load<Achievement_info>();
                Singleton<GameConfigManager>.Instance.Load<Equip_info>();
                Singleton<GameConfigManager>.Instance.Load<Attendant_info>();
                Singleton<GameConfigManager>.Instance.Load<AttendantLang_info>();
                Singleton<GameConfigManager>.Instance.Load<Skill_info>();
                Singleton<GameConfigManager>.Instance.Load<Pet_info>();
                // Shop_info uses the JSON only when both LoadingConfig and its shopJson are
                // non-null. Otherwise it goes through the same parameterless Load as every other
                // table.
                if (Singleton<AssetManager>.Instance.LoadingConfig != null && Singleton<AssetManager>.Instance.LoadingConfig.shopJson != null)
                {
                    Singleton<GameConfigManager>.Instance.Load<Shop_info>(Singleton<AssetManager>.Instance.LoadingConfig.shopJson);
                }
                else
                {
                    Singleton<GameConfigManager>.Instance.Load<Shop_info>();
                }
                Singleton<GameConfigManager>.Instance.Load<ShopRandom_info>();
                Singleton<GameConfigManager>.Instance.Load<Task_info>();
                Singleton<GameConfigManager>.Instance.Load<Fuwen_info>();
                Singleton<GameConfigManager>.Instance.Load<GuildWarMap_info>();
                Singleton<GameConfigManager>.Instance.Load<GuildLevel_info>();
                Singleton<GameConfigManager>.Instance.Load<Warpath_info>();
                Singleton<GameConfigManager>.Instance.Load<Weapon_info>();
                Singleton<GameConfigManager>.Instance.Load<WeaponTask_info>();
                Singleton<GameConfigManager>.Instance.Load<Fashion_info>();
                Singleton<GameConfigManager>.Instance.Load<Horse_info>();
                // Comes before ChargeLevel_info, whose assemble looks up Gift_info by gift_id.
                Singleton<GameConfigManager>.Instance.Load<Gift_info>();
                Singleton<GameConfigManager>.Instance.Load<Box_info>();
                Singleton<GameConfigManager>.Instance.Load<Sign_info>();
                Singleton<GameConfigManager>.Instance.Load<Festivity_info>();
                Singleton<GameConfigManager>.Instance.Load<ChargeLevel_info>();
                Singleton<GameConfigManager>.Instance.Load<Holiday_info>();
                Singleton<GameConfigManager>.Instance.Load<HolidayDailyCharge_info>();
                Singleton<GameConfigManager>.Instance.Load<HolidayDiscountSale_info>();
                Singleton<GameConfigManager>.Instance.Load<HolidayJrExchange_info>();
                Singleton<GameConfigManager>.Instance.Load<HolidayJr_info>();
                Singleton<GameConfigManager>.Instance.Load<HolidayLuckWheel_info>();
                Singleton<GameConfigManager>.Instance.Load<HolidayMoneyCharge_info>();
                Singleton<GameConfigManager>.Instance.Load<HolidayMoneyConsume_info>();
                Singleton<GameConfigManager>.Instance.Load<HolidayMoneyWheel_info>();
                Singleton<GameConfigManager>.Instance.Load<HolidaySlot_info>();
                Singleton<GameConfigManager>.Instance.Load<HolidayTimes_info>();
                Singleton<GameConfigManager>.Instance.Load<HolidayMonthLeap_info>();
                Singleton<GameConfigManager>.Instance.Load<HolidayServerRank_info>();
                Singleton<GameConfigManager>.Instance.Load<GuideStep_info>();
                Singleton<GameConfigManager>.Instance.Load<Guide_info>();
            }
        }
    }
}

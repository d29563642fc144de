/*
 * Turns compact reward strings and ItemInfo records into ItemDetailInfo display data, credits
 * rewarded items to the game's singleton stores, and opens the reward panels. A string such as
 * "2_7_100,3_1_5" is split on commas into entries and on underscores into type, id and count.
 * GetItemDetailInfo(int, int, object) is the common builder: it sets id, count, countDesc and
 * type, then hands the half-built record to one per-type Get*Info helper, which adds name, ico,
 * icon and desc and may rewrite count. Crediting takes a separate path: AddItem switches on the
 * item type, and AddMoney switches again on the money id. Showing items never credits anything,
 * and crediting never shows anything, so a caller that wants both must call each.
 */
namespace Tornevex
{
    using System;
    using System.Collections.Generic;
    using cs;
    using UnityEngine;
    using XLua;

    public class ItemUtils
    {
        /// <summary>
        /// Each static DelegateBridge is an XLua hotfix slot for exactly one method or overload;
        /// for example, the three GetItemDetailInfo overloads have three slots. Every method reads
        /// its slot first. When the slot is non-null, the method forwards all its arguments to it
        /// and returns that result. When the slot is null, the C# body below runs instead.
        /// </summary>
        private static DelegateBridge _c__Hotfix0_ctor;
        private static DelegateBridge __Hotfix0_GetItemDetailInfos;
        private static DelegateBridge __Hotfix0_GetItemInfo;
        private static DelegateBridge __Hotfix0_GetItemInfos;
        private static DelegateBridge __Hotfix0_GetItemDetailInfo;
        private static DelegateBridge __Hotfix1_GetItemDetailInfos;
        private static DelegateBridge __Hotfix1_GetItemDetailInfo;
        private static DelegateBridge __Hotfix2_GetItemDetailInfo;
        private static DelegateBridge __Hotfix0_GetMoneyInfo;
        private static DelegateBridge __Hotfix0_GetGoldInfo;
        private static DelegateBridge __Hotfix0_GetFamiliarInfo;
        private static DelegateBridge __Hotfix0_GetPartnerInfo;
        private static DelegateBridge __Hotfix0_GetCardInfo;
        private static DelegateBridge __Hotfix0_GetRunicInfo;
        private static DelegateBridge __Hotfix0_GetBuffInfo;
        private static DelegateBridge __Hotfix0_GetSoulStoneInfo;
        private static DelegateBridge __Hotfix0_GetFahionInfo;
        private static DelegateBridge __Hotfix0_GetAttackAddInfo;
        private static DelegateBridge __Hotfix0_AddItems;
        private static DelegateBridge __Hotfix0_AddItem;
        private static DelegateBridge __Hotfix1_AddItem;
        private static DelegateBridge __Hotfix0_AddMoney;
        private static DelegateBridge __Hotfix0_AddGold;
        private static DelegateBridge __Hotfix0_AddFamiliar;
        private static DelegateBridge __Hotfix0_AddPartner;
        private static DelegateBridge __Hotfix0_AddCard;
        private static DelegateBridge __Hotfix0_AddRunic;
        private static DelegateBridge __Hotfix0_AddBuff;
        private static DelegateBridge __Hotfix0_AddSoulStone;
        private static DelegateBridge __Hotfix0_AddFashion;
        private static DelegateBridge __Hotfix0_ShowItem;
        private static DelegateBridge __Hotfix0_ShowItems;
        private static DelegateBridge __Hotfix0_ShowItemInfos;
        private static DelegateBridge __Hotfix0_AppendItemInfos;
        private static DelegateBridge __Hotfix0_AppendItemInfo;
        private static DelegateBridge __Hotfix0_SecondToHourString;
        private static DelegateBridge __Hotfix0_ArrangeItems;

        /// <summary>
        /// Every other member of the class is static, so an instance holds no state. The
        /// constructor does nothing beyond its hotfix check.
        /// </summary>
        public ItemUtils()
        {
            DelegateBridge c_Hotfix0_ctor = _c__Hotfix0_ctor;
            if (c_Hotfix0_ctor != null)
            {
                c_Hotfix0_ctor.__Gen_Delegate_Imp4(this);
            }
        }

        /// <summary>
        /// Parses a comma-separated list of "type_id_count" entries into display records. Entries
        /// keep their input order, and duplicates stay as separate records. For example,
        /// "2_7_100,3_1_5" yields two records, the first with type 2, id 7 and count "100".
        /// </summary>
        public static List<ItemDetailInfo> GetItemDetailInfos(string itemInfos)
        {
            DelegateBridge g_Hotfix0_GetItemDetailInfos = __Hotfix0_GetItemDetailInfos;
            if (g_Hotfix0_GetItemDetailInfos != null)
            {
                return (List<ItemDetailInfo>) g_Hotfix0_GetItemDetailInfos.__Gen_Delegate_Imp382(itemInfos);
            }
            List<ItemDetailInfo> list = new List<ItemDetailInfo>();
            // Only the exact empty string returns an empty list early. A null string is not equal
            // to string.Empty, so it reaches Split and throws NullReferenceException. A blank
            // string such as " " becomes one entry, and converting it to a type throws
            // FormatException.
            if (itemInfos != string.Empty)
            {
                string[] strArray = itemInfos.Split(new char[] { ',' });
                for (int i = 0; i < strArray.Length; i++)
                {
                    ItemDetailInfo itemDetailInfo = GetItemDetailInfo(strArray[i]);
                    list.Add(itemDetailInfo);
                }
            }
            return list;
        }

        /// <summary>
        /// Needs at least three underscore-separated fields, and any fields after the third are
        /// ignored. With fewer than three fields, the array index throws IndexOutOfRangeException,
        /// and non-numeric fields throw FormatException. "2_7_100" gives type 2, id 7 and num 100.
        /// </summary>
        public static ItemInfo GetItemInfo(string itemInfo)
        {
            DelegateBridge g_Hotfix0_GetItemInfo = __Hotfix0_GetItemInfo;
            if (g_Hotfix0_GetItemInfo != null)
            {
                return (ItemInfo) g_Hotfix0_GetItemInfo.__Gen_Delegate_Imp383(itemInfo);
            }
            string[] strArray = itemInfo.Split(new char[] { '_' });
            int type = Convert.ToInt32(strArray[0]);
            int id = Convert.ToInt32(strArray[1]);
            string s = strArray[2];
            // The count is parsed with long.Parse, so values beyond the int range are kept. Type
            // and id must still fit in an int.
            return new ItemInfo { id = id, type = type, num = long.Parse(s) };
        }

        /// <summary>
        /// Same comma splitting as the string version of GetItemDetailInfos, but it produces raw
        /// ItemInfo records with no language or table lookups. This is the form that ArrangeItems,
        /// AppendItemInfos and ShowItemInfos take.
        /// </summary>
        public static List<ItemInfo> GetItemInfos(string itemInfos)
        {
            DelegateBridge g_Hotfix0_GetItemInfos = __Hotfix0_GetItemInfos;
            if (g_Hotfix0_GetItemInfos != null)
            {
                return (List<ItemInfo>) g_Hotfix0_GetItemInfos.__Gen_Delegate_Imp384(itemInfos);
            }
            List<ItemInfo> list = new List<ItemInfo>();
            if (itemInfos != string.Empty)
            {
                string[] strArray = itemInfos.Split(new char[] { ',' });
                for (int i = 0; i < strArray.Length; i++)
                {
                    ItemInfo itemInfo = GetItemInfo(strArray[i]);
                    list.Add(itemInfo);
                }
            }
            return list;
        }

        /// <summary>
        /// Unlike GetItemInfo, this keeps the count field as the original text instead of parsing
        /// it. Because only ',' and '_' are split on, a pair such as "4_1_600|3600" reaches the
        /// builder with count "600|3600". The builder and SecondToHourString then treat that value
        /// as two durations.
        /// </summary>
        public static ItemDetailInfo GetItemDetailInfo(string itemInfo)
        {
            DelegateBridge g_Hotfix0_GetItemDetailInfo = __Hotfix0_GetItemDetailInfo;
            if (g_Hotfix0_GetItemDetailInfo != null)
            {
                return (ItemDetailInfo) g_Hotfix0_GetItemDetailInfo.__Gen_Delegate_Imp385(itemInfo);
            }
            string[] strArray = itemInfo.Split(new char[] { '_' });
            int type = Convert.ToInt32(strArray[0]);
            int id = Convert.ToInt32(strArray[1]);
            string s = strArray[2];
            return GetItemDetailInfo(type, id, s);
        }

        /// <summary>
        /// Converts each record through the builder, passing its long num boxed as the count. An
        /// empty list returns an empty list. Records are not merged; call ArrangeItems first if
        /// duplicates should be combined.
        /// </summary>
        public static List<ItemDetailInfo> GetItemDetailInfos(List<ItemInfo> cs_itemInfos)
        {
            DelegateBridge g_Hotfix1_GetItemDetailInfos = __Hotfix1_GetItemDetailInfos;
            if (g_Hotfix1_GetItemDetailInfos != null)
            {
                return (List<ItemDetailInfo>) g_Hotfix1_GetItemDetailInfos.__Gen_Delegate_Imp382(cs_itemInfos);
            }
            List<ItemDetailInfo> list = new List<ItemDetailInfo>();
            for (int i = 0; i < cs_itemInfos.Count; i++)
            {
                list.Add(GetItemDetailInfo(cs_itemInfos[i].type, cs_itemInfos[i].id, cs_itemInfos[i].num));
            }
            return list;
        }

        /// <summary>
        /// Single-record form of the list overload. It passes the boxed long num as the count, just
        /// as the list overload does.
        /// </summary>
        public static ItemDetailInfo GetItemDetailInfo(ItemInfo cs_itemInfo)
        {
            DelegateBridge g_Hotfix1_GetItemDetailInfo = __Hotfix1_GetItemDetailInfo;
            return ((g_Hotfix1_GetItemDetailInfo != null) ? ((ItemDetailInfo) g_Hotfix1_GetItemDetailInfo.__Gen_Delegate_Imp385(cs_itemInfo)) : GetItemDetailInfo(cs_itemInfo.type, cs_itemInfo.id, cs_itemInfo.num));
        }

        /// <summary>
        /// Central builder that every conversion path ends in. The count may be a string, a boxed
        /// number or null, because it is only ever used through ToString, or through Convert inside
        /// the type helpers.
        /// </summary>
        public static ItemDetailInfo GetItemDetailInfo(int type, int id, object count = null)
        {
            DelegateBridge g_Hotfix2_GetItemDetailInfo = __Hotfix2_GetItemDetailInfo;
            if (g_Hotfix2_GetItemDetailInfo != null)
            {
                return (g_Hotfix2_GetItemDetailInfo.__Gen_Delegate_Imp386(type, id, count) as ItemDetailInfo);
            }
            ItemDetailInfo info = new ItemDetailInfo();
            info.id = id;
            // A null count becomes "0", so the default call GetItemDetailInfo(type, id) yields
            // count "0".
            info.count = (count == null) ? "0" : count.ToString();
            // Pipe-joined counts are not passed to BigInteger.FormatNumStr, so for them this step
            // assigns no countDesc. GetGoldInfo and GetBuffInfo later set countDesc from the pipe
            // pair through SecondToHourString.
            if (!info.count.Contains("|"))
            {
                info.countDesc = BigInteger.FormatNumStr(info.count);
            }
            // Any int is accepted by this cast. A type with no case in the switch returns with
            // only id, count, countDesc and type set.
            info.type = (EM_ItemType) type;
            // count and countDesc must already be set before this dispatch. GetRunicInfo reads
            // info.count instead of its count argument. The helpers for gold, runic, buff, soul
            // stone and attack add replace countDesc, and some of them also replace count.
            switch (info.type)
            {
                case EM_ItemType.ITEM_MONEY:
                    GetMoneyInfo(info, id, count);
                    break;

                case EM_ItemType.ITEM_GOLD:
                    GetGoldInfo(info, id, count);
                    break;

                case EM_ItemType.ITEM_FAMILIAR:
                    GetFamiliarInfo(info, id, count);
                    break;

                case EM_ItemType.ITEM_PARTNER:
                    GetPartnerInfo(info, id, count);
                    break;

                case EM_ItemType.ITEM_CARD:
                    GetCardInfo(info, id, count);
                    break;

                case EM_ItemType.ITEM_RUNIC_NUM:
                    GetRunicInfo(info, id, count);
                    break;

                case EM_ItemType.ITEM_BUFF:
                    GetBuffInfo(info, id, count);
                    break;

                case EM_ItemType.ITEM_SOUL_STONE:
                    GetSoulStoneInfo(info, id, count);
                    break;

                case EM_ItemType.ITEM_FASHION:
                    GetFahionInfo(info, id, count);
                    break;

                case EM_ItemType.ITEM_ATTACK_ADD:
                    GetAttackAddInfo(info, id, count);
                    break;
            }
            return info;
        }

        /// <summary>
        /// The name is looked up from a language key built from the money id for every id, even ids
        /// that have no case below. Such ids keep ico and icon unset. count and countDesc are left
        /// as the builder set them.
        /// </summary>
        public static void GetMoneyInfo(ItemDetailInfo itemInfo, int id, object count)
        {
            DelegateBridge g_Hotfix0_GetMoneyInfo = __Hotfix0_GetMoneyInfo;
            if (g_Hotfix0_GetMoneyInfo != null)
            {
                g_Hotfix0_GetMoneyInfo.__Gen_Delegate_Imp200(itemInfo, id, count);
            }
            else
            {
                EM_MoneyType type = (EM_MoneyType) id;
                itemInfo.name = Singleton<LangData>.Instance.Get("client_lang_info_name_Money_" + id);
                switch (type)
                {
                    case EM_MoneyType.MONEY:
                        itemInfo.ico = "UGUI/UI/ico/ico_diamonds";
                        itemInfo.icon = "UGUI/icon/item/item_money";
                        break;

                    case EM_MoneyType.GOLD:
                        itemInfo.ico = "UGUI/UI/ico/ico_gold";
                        itemInfo.icon = "UGUI/icon/item/icon_gold";
                        break;

                    case EM_MoneyType.SOUL:
                        itemInfo.ico = "UGUI/UI/ico/ico_soul";
                        itemInfo.icon = "UGUI/icon/item/item_soul";
                        break;

                    case EM_MoneyType.STONE:
                        itemInfo.ico = "UGUI/UI/ico/ico_spirit";
                        itemInfo.icon = "UGUI/icon/item/item_stone";
                        break;

                    case EM_MoneyType.STAR:
                        itemInfo.ico = "UGUI/UI/ico/ico_star";
                        itemInfo.icon = "UGUI/icon/item/item_star";
                        break;

                    case EM_MoneyType.HONOUR:
                        itemInfo.ico = "UGUI/UI/ico/ico_honour";
                        itemInfo.icon = "UGUI/icon/item/icon_honour";
                        break;

                    case EM_MoneyType.RUNIC:
                        itemInfo.ico = "UGUI/UI/ico/ico_runic";
                        itemInfo.icon = "UGUI/icon/item/icon_runic_common";
                        break;

                    case EM_MoneyType.BERYL:
                        itemInfo.ico = "UGUI/UI/ico/ico_beryl";
                        itemInfo.icon = "UGUI/icon/item/icon_beryl";
                        break;

                    case EM_MoneyType.DEFEAT:
                        itemInfo.ico = "UGUI/UI/ico/ico_arena";
                        itemInfo.icon = "UGUI/icon/item/item_arena";
                        break;

                    case EM_MoneyType.SPIRIT:
                        itemInfo.ico = "UGUI/UI/ico/ico_card_spirit";
                        itemInfo.icon = "UGUI/icon/item/item_spirit";
                        break;

                    case EM_MoneyType.QUINTESSENCE:
                        itemInfo.ico = "UGUI/UI/ico/ico_quintessence";
                        itemInfo.icon = "UGUI/icon/item/item_quintessence";
                        break;

                    case EM_MoneyType.GODS:
                        itemInfo.ico = "UGUI/UI/ico/ico_shenling";
                        itemInfo.icon = "UGUI/icon/item/icon_shenling_1";
                        break;

                    case EM_MoneyType.REBORN:
                        itemInfo.ico = "UGUI/UI/ico/ico_rebron";
                        itemInfo.icon = "UGUI/icon/item/item_reborn";
                        break;

                    case EM_MoneyType.LIFE:
                        itemInfo.ico = "UGUI/UI/ico/ico_life";
                        itemInfo.icon = "UGUI/icon/item/icon_life";
                        break;

                    case EM_MoneyType.STAR_TRANS:
                        itemInfo.ico = "UGUI/UI/ico/ico_startrans";
                        itemInfo.icon = "UGUI/icon/item/item_startrans";
                        break;

                    case EM_MoneyType.POWER:
                        itemInfo.ico = "UGUI/UI/ico/ico_power";
                        itemInfo.icon = "UGUI/icon/item/item_power";
                        break;

                    case EM_MoneyType.GUILD_CONTRIBUTION:
                        itemInfo.ico = "UGUI/UI/ico/ico_guildcontribution";
                        itemInfo.icon = "UGUI/icon/item/item_guildcontribution";
                        break;

                    case EM_MoneyType.HORSE_LEVEL_STONE:
                        itemInfo.ico = "UGUI/UI/ico/ico_HorseUpgrade";
                        itemInfo.icon = "UGUI/icon/item/icon_HorseUpgrade";
                        break;

                    case EM_MoneyType.HORSE_ADVANCE_STONE:
                        itemInfo.ico = "UGUI/UI/ico/ico_HorseAdvance";
                        itemInfo.icon = "UGUI/icon/item/icon_HorseAdvance";
                        break;

                    case EM_MoneyType.WEAPON_ADVANCE_STONE:
                        itemInfo.ico = "UGUI/UI/ico/ico_WeaponAdvance";
                        itemInfo.icon = "UGUI/icon/item/icon_WeaponAdvance";
                        break;

                    case EM_MoneyType.WEAPON_GEM:
                        itemInfo.ico = "UGUI/UI/ico/ico_WeaponStar";
                        itemInfo.icon = "UGUI/icon/item/item_WeaponStar";
                        break;

                    case EM_MoneyType.WEAPON_REFINEMENT:
                        itemInfo.ico = "UGUI/UI/ico/ico_WeaponTrans";
                        itemInfo.icon = "UGUI/icon/item/item_WeaponStartrans";
                        break;
                }
            }
        }

        /// <summary>
        /// For this type, the count is a duration rather than an amount. AddGold turns that
        /// duration into gold through PubDesign.GetCurLevelOffLineGold. The numeric countDesc from
        /// the builder is therefore replaced by a time string; for example, a count of 900 shows as
        /// 900 followed by the localized seconds suffix. The id is not used.
        /// </summary>
        public static void GetGoldInfo(ItemDetailInfo itemInfo, int id, object count)
        {
            DelegateBridge g_Hotfix0_GetGoldInfo = __Hotfix0_GetGoldInfo;
            if (g_Hotfix0_GetGoldInfo != null)
            {
                g_Hotfix0_GetGoldInfo.__Gen_Delegate_Imp200(itemInfo, id, count);
            }
            else
            {
                itemInfo.ico = "UGUI/UI/ico/ico_gold";
                itemInfo.icon = "UGUI/icon/item/icon_gold";
                itemInfo.name = Singleton<LangData>.Instance.Get("client_lang_info_name_Money_Offline");
                itemInfo.countDesc = SecondToHourString(count);
            }
        }

        /// <summary>
        /// ico is always set. When Attendant_info has no row for the id, a generic localized name
        /// is used and icon is left unset.
        /// </summary>
        public static void GetFamiliarInfo(ItemDetailInfo itemInfo, int id, object count)
        {
            DelegateBridge g_Hotfix0_GetFamiliarInfo = __Hotfix0_GetFamiliarInfo;
            if (g_Hotfix0_GetFamiliarInfo != null)
            {
                g_Hotfix0_GetFamiliarInfo.__Gen_Delegate_Imp200(itemInfo, id, count);
            }
            else
            {
                itemInfo.ico = "UGUI/UI/ico/ico_familiar";
                Attendant_info info = Attendant_info.Get(id);
                if (info != null)
                {
                    itemInfo.name = Singleton<LangData>.Instance.Get("attendant_info_name_" + id);
                    itemInfo.icon = info.icon;
                }
                else
                {
                    itemInfo.name = Singleton<LangData>.Instance.Get("client_lang_info_name_Familiar_Desc");
                }
            }
        }

        /// <summary>
        /// Name and description come from language keys built from the id, and the icon comes from
        /// the Pet_info row for the same id.
        /// </summary>
        public static void GetPartnerInfo(ItemDetailInfo itemInfo, int id, object count)
        {
            DelegateBridge g_Hotfix0_GetPartnerInfo = __Hotfix0_GetPartnerInfo;
            if (g_Hotfix0_GetPartnerInfo != null)
            {
                g_Hotfix0_GetPartnerInfo.__Gen_Delegate_Imp200(itemInfo, id, count);
            }
            else
            {
                Pet_info info = Pet_info.Get(id);
                itemInfo.name = Singleton<LangData>.Instance.Get("pet_info_name_" + id);
                itemInfo.icon = info.icon;
                itemInfo.ico = "UGUI/UI/ico/ico_partner";
                itemInfo.count = count.ToString();
                itemInfo.desc = Singleton<LangData>.Instance.Get("pet_info_desc_" + id);
            }
        }

        /// <summary>
        /// Name comes from the Card_info row's own id, and desc is cleared. The final icon path is
        /// derived from the item id alone, as traced below.
        /// </summary>
        public static void GetCardInfo(ItemDetailInfo itemInfo, int id, object count)
        {
            DelegateBridge g_Hotfix0_GetCardInfo = __Hotfix0_GetCardInfo;
            if (g_Hotfix0_GetCardInfo != null)
            {
                g_Hotfix0_GetCardInfo.__Gen_Delegate_Imp200(itemInfo, id, count);
            }
            else
            {
                Card_info info = Card_info.Get(id);
                itemInfo.name = Singleton<LangData>.Instance.Get("card_info_name_" + info.id);
                itemInfo.icon = info.icon;
                if (itemInfo.icon == string.Empty)
                {
                    itemInfo.icon = Card_info.Get(info.en_id).icon;
                }
                itemInfo.ico = "UGUI/UI/ico/ico_runic";
                // Each reduction is applied at most once, and in this order. 51005 becomes 1005
                // and then 5, giving "card05". 1012 becomes 12, giving "card12". 7 stays 7, giving
                // "card07". 2500 becomes 1500 only, giving "card1500". The "d2" format pads to at
                // least two digits but never truncates.
                int num = id;
                if (num > 50000)
                {
                    num -= 50000;
                }
                if (num > 0x3e8)
                {
                    num -= 0x3e8;
                }
                // This assignment replaces the Card_info icon picked above, so the displayed card
                // icon depends only on the id.
                itemInfo.icon = "UGUI/icon/card/card" + num.ToString("d2");
                itemInfo.count = count.ToString();
                itemInfo.desc = string.Empty;
            }
        }

        /// <summary>
        /// Reads the count string the builder already stored, not the count argument. It converts
        /// that value with the same CalcRunicCount call AddRunic uses to credit, so the displayed
        /// number matches what is credited. A pipe pair, or a value beyond the int range, makes
        /// Convert.ToInt32 throw. The id is not used.
        /// </summary>
        public static void GetRunicInfo(ItemDetailInfo itemInfo, int id, object count)
        {
            DelegateBridge g_Hotfix0_GetRunicInfo = __Hotfix0_GetRunicInfo;
            if (g_Hotfix0_GetRunicInfo != null)
            {
                g_Hotfix0_GetRunicInfo.__Gen_Delegate_Imp200(itemInfo, id, count);
            }
            else
            {
                itemInfo.name = Singleton<LangData>.Instance.Get("client_lang_info_name_Money_90007");
                int num = Singleton<CardCopyData>.Instance.CalcRunicCount(Convert.ToInt32(itemInfo.count));
                itemInfo.count = num.ToString();
                itemInfo.countDesc = num.ToString();
                itemInfo.icon = "UGUI/icon/item/icon_runic_common";
                itemInfo.ico = "UGUI/UI/ico/ico_runic_common";
            }
        }

        /// <summary>
        /// Ids 1 to 4 each set their own name, ico and icon. The checks are independent ifs, but an
        /// id can match only one of them. Any other id gets only the duration text in countDesc.
        /// AddBuff passes this same count to BuffData.AddBuffEndTime.
        /// </summary>
        public static void GetBuffInfo(ItemDetailInfo itemInfo, int id, object count)
        {
            DelegateBridge g_Hotfix0_GetBuffInfo = __Hotfix0_GetBuffInfo;
            if (g_Hotfix0_GetBuffInfo != null)
            {
                g_Hotfix0_GetBuffInfo.__Gen_Delegate_Imp200(itemInfo, id, count);
            }
            else
            {
                if (id == 4)
                {
                    itemInfo.name = Singleton<LangData>.Instance.Get("client_lang_info_name_Buff_Gold");
                    itemInfo.ico = "UGUI/UI/ico/ico_buff_gold";
                    itemInfo.icon = "UGUI/icon/shop/shop12";
                }
                if (id == 1)
                {
                    itemInfo.name = Singleton<LangData>.Instance.Get("client_lang_info_name_Buff_Card");
                    itemInfo.ico = "UGUI/UI/ico/ico_buff_card";
                    itemInfo.icon = "UGUI/icon/shop/shop1";
                }
                if (id == 3)
                {
                    itemInfo.name = Singleton<LangData>.Instance.Get("client_lang_info_name_Buff_Inspire");
                    itemInfo.ico = "UGUI/UI/ico/ico_buff_attack";
                    itemInfo.icon = "UGUI/icon/shop/shop11";
                }
                if (id == 2)
                {
                    itemInfo.name = Singleton<LangData>.Instance.Get("client_lang_info_name_Buff_Stone");
                    itemInfo.ico = "UGUI/UI/ico/ico_buff_stone";
                    itemInfo.icon = "UGUI/icon/shop/shop3";
                }
                // Runs for every buff id, so a pipe-joined count such as "600|3600" is shown as
                // two durations joined by '|'.
                itemInfo.countDesc = SecondToHourString(count);
            }
        }

        /// <summary>
        /// The shown amount uses the same formula as AddSoulStone: the GetPrimalHeroSoulRewards
        /// value for the current max level, multiplied by the count. For example, a reward of 250
        /// with count 3 shows count "750". Both count and countDesc are replaced with that product.
        /// The id is not used, and the name always uses the 90004 money key.
        /// </summary>
        public static void GetSoulStoneInfo(ItemDetailInfo itemInfo, int id, object count)
        {
            DelegateBridge g_Hotfix0_GetSoulStoneInfo = __Hotfix0_GetSoulStoneInfo;
            if (g_Hotfix0_GetSoulStoneInfo != null)
            {
                g_Hotfix0_GetSoulStoneInfo.__Gen_Delegate_Imp200(itemInfo, id, count);
            }
            else
            {
                float maxLevel = Singleton<StatisticsData>.Instance.GetMaxLevel();
                // The cast truncates any fraction of the max level before the reward table is
                // queried, which is the int level AddSoulStone passes.
                int num2 = (int) maxLevel;
                long num3 = Singleton<LevelData>.Instance.GetPrimalHeroSoulRewards(num2) * Convert.ToInt32(count);
                itemInfo.count = num3.ToString();
                itemInfo.countDesc = BigInteger.FormatNumStr((BigInteger) num3);
                itemInfo.name = Singleton<LangData>.Instance.Get("client_lang_info_name_Money_" + 90004);
                itemInfo.ico = "UGUI/UI/ico/ico_spirit";
                itemInfo.icon = "UGUI/icon/shop/sign6";
            }
        }

        /// <summary>
        /// Name and description come from fashion language keys built from the id, and count is
        /// reset from the argument's text.
        /// </summary>
        public static void GetFahionInfo(ItemDetailInfo itemInfo, int id, object count)
        {
            DelegateBridge g_Hotfix0_GetFahionInfo = __Hotfix0_GetFahionInfo;
            if (g_Hotfix0_GetFahionInfo != null)
            {
                g_Hotfix0_GetFahionInfo.__Gen_Delegate_Imp200(itemInfo, id, count);
            }
            else
            {
                Pet_info info = Pet_info.Get(id);
                itemInfo.name = Singleton<LangData>.Instance.Get("fashion_info_name_" + id);
                itemInfo.icon = info.icon;
                itemInfo.count = count.ToString();
                itemInfo.desc = Singleton<LangData>.Instance.Get("fashion_info_desc_" + id);
                itemInfo.ico = "UGUI/UI/ico/ico_card";
            }
        }

        /// <summary>
        /// The count is treated as an int, and the percentage uses integer division by 100. For
        /// example, 250 shows "+2%" and 99 shows "+0%". AddItem has no case for this type, so such
        /// entries are display-only.
        /// </summary>
        public static void GetAttackAddInfo(ItemDetailInfo itemInfo, int id, object count)
        {
            DelegateBridge g_Hotfix0_GetAttackAddInfo = __Hotfix0_GetAttackAddInfo;
            if (g_Hotfix0_GetAttackAddInfo != null)
            {
                g_Hotfix0_GetAttackAddInfo.__Gen_Delegate_Imp200(itemInfo, id, count);
            }
            else
            {
                itemInfo.name = Singleton<LangData>.Instance.Get("client_lang_info_name_Total_Attack");
                itemInfo.ico = "UGUI/UI/ico/ico_dpss";
                itemInfo.icon = "UGUI/icon/item/icon_attack";
                itemInfo.desc = string.Empty;
                string str = count.ToString();
                itemInfo.count = str;
                itemInfo.countDesc = "+" + (int.Parse(str) / 100) + "%";
            }
        }

        /// <summary>
        /// Credits entries in list order, one AddItem call each. If an entry throws, the entries
        /// before it stay credited and the entries after it are skipped.
        /// </summary>
        public static void AddItems(List<ItemDetailInfo> items)
        {
            DelegateBridge g_Hotfix0_AddItems = __Hotfix0_AddItems;
            if (g_Hotfix0_AddItems != null)
            {
                g_Hotfix0_AddItems.__Gen_Delegate_Imp4(items);
            }
            else
            {
                foreach (ItemDetailInfo info in items)
                {
                    AddItem(info);
                }
            }
        }

        /// <summary>
        /// Passes the stored count string rather than a number, so every crediting helper parses
        /// text. This is why the GOLD money case goes through count.ToString().
        /// </summary>
        public static void AddItem(ItemDetailInfo item)
        {
            DelegateBridge g_Hotfix0_AddItem = __Hotfix0_AddItem;
            if (g_Hotfix0_AddItem != null)
            {
                g_Hotfix0_AddItem.__Gen_Delegate_Imp4(item);
            }
            else
            {
                AddItem((int) item.type, item.id, item.count);
            }
        }

        /// <summary>
        /// Second dispatch on the item type, separate from the display switch in the builder. Types
        /// without a case here, including ITEM_ATTACK_ADD and unknown values, change nothing.
        /// </summary>
        public static void AddItem(int type, int id, object count)
        {
            DelegateBridge g_Hotfix1_AddItem = __Hotfix1_AddItem;
            if (g_Hotfix1_AddItem != null)
            {
                g_Hotfix1_AddItem.__Gen_Delegate_Imp387(type, id, count);
            }
            else
            {
                switch (((EM_ItemType) type))
                {
                    case EM_ItemType.ITEM_MONEY:
                        AddMoney(id, count);
                        break;

                    case EM_ItemType.ITEM_GOLD:
                        AddGold(id, count);
                        break;

                    case EM_ItemType.ITEM_FAMILIAR:
                        AddFamiliar(id, count);
                        break;

                    case EM_ItemType.ITEM_PARTNER:
                        AddPartner(id, count);
                        break;

                    case EM_ItemType.ITEM_CARD:
                        AddCard(id, count);
                        break;

                    case EM_ItemType.ITEM_RUNIC_NUM:
                        AddRunic(id, count);
                        break;

                    case EM_ItemType.ITEM_BUFF:
                        AddBuff(id, count);
                        break;

                    case EM_ItemType.ITEM_SOUL_STONE:
                        AddSoulStone(id, count);
                        break;

                    case EM_ItemType.ITEM_FASHION:
                        AddFashion(id, count);
                        break;
                }
            }
        }

        /// <summary>
        /// The conversion width differs by currency. MONEY and most others go through
        /// Convert.ToInt32, which throws OverflowException above the int range. SOUL and STONE use
        /// Int64. GOLD is parsed into a BigInteger from text, so any size is kept.
        /// </summary>
        private static void AddMoney(int id, object count)
        {
            DelegateBridge g_Hotfix0_AddMoney = __Hotfix0_AddMoney;
            if (g_Hotfix0_AddMoney != null)
            {
                g_Hotfix0_AddMoney.__Gen_Delegate_Imp388(id, count);
            }
            else
            {
                switch (((EM_MoneyType) id))
                {
                    case EM_MoneyType.MONEY:
                        Singleton<MoneyData>.Instance.AddMoney(Convert.ToInt32(count));
                        break;

                    case EM_MoneyType.GOLD:
                        // Building the BigInteger from ToString works both for a boxed long and
                        // for a count string coming from ItemDetailInfo.
                        Singleton<MoneyData>.Instance.AddGold(new BigInteger(count.ToString()));
                        break;

                    case EM_MoneyType.SOUL:
                        Singleton<MoneyData>.Instance.AddSoul(Convert.ToInt64(count));
                        break;

                    case EM_MoneyType.STONE:
                        Singleton<MoneyData>.Instance.AddStone(Convert.ToInt64(count));
                        break;

                    case EM_MoneyType.STAR:
                        Singleton<MoneyData>.Instance.AddStar(Convert.ToInt32(count));
                        break;

                    case EM_MoneyType.HONOUR:
                        Singleton<MoneyData>.Instance.AddHonour(Convert.ToInt32(count));
                        break;

                    case EM_MoneyType.RUNIC:
                        Singleton<MoneyData>.Instance.AddRunic(Convert.ToInt32(count));
                        break;

                    case EM_MoneyType.BERYL:
                        Singleton<MoneyData>.Instance.AddBeryl(Convert.ToInt32(count));
                        break;

                    case EM_MoneyType.DEFEAT:
                        Singleton<MoneyData>.Instance.AddDefeat(Convert.ToInt32(count));
                        break;

                    case EM_MoneyType.SPIRIT:
                        Singleton<MoneyData>.Instance.AddSprite(Convert.ToInt32(count));
                        break;

                    case EM_MoneyType.QUINTESSENCE:
                        Singleton<MoneyData>.Instance.AddQuintessence(Convert.ToInt32(count));
                        break;

                    // GODS has an empty case, so crediting it changes no balance, even though
                    // GetMoneyInfo gives it a name and icons.
                    case EM_MoneyType.GODS:
                        break;

                    case EM_MoneyType.REBORN:
                        Singleton<MoneyData>.Instance.AddReborn(Convert.ToInt32(count));
                        break;

                    case EM_MoneyType.LIFE:
                        Singleton<MoneyData>.Instance.AddLife(Convert.ToInt32(count));
                        break;

                    case EM_MoneyType.STAR_TRANS:
                        Singleton<MoneyData>.Instance.AddStarTrans(Convert.ToInt32(count));
                        break;

                    case EM_MoneyType.POWER:
                        Singleton<MoneyData>.Instance.AddPower(Convert.ToInt32(count));
                        break;

                    // GUILD_CONTRIBUTION also has an empty case and changes no balance.
                    case EM_MoneyType.GUILD_CONTRIBUTION:
                        break;

                    case EM_MoneyType.HORSE_LEVEL_STONE:
                        Singleton<MoneyData>.Instance.AddHorseLevelStone(Convert.ToInt32(count));
                        break;

                    case EM_MoneyType.HORSE_ADVANCE_STONE:
                        Singleton<MoneyData>.Instance.AddHorseAdvanceStone(Convert.ToInt32(count));
                        break;

                    case EM_MoneyType.WEAPON_ADVANCE_STONE:
                        Singleton<MoneyData>.Instance.AddWeaponAdvanceStone(Convert.ToInt32(count));
                        break;

                    case EM_MoneyType.WEAPON_GEM:
                        Singleton<MoneyData>.Instance.AddWeaponGem(Convert.ToInt32(count));
                        break;

                    case EM_MoneyType.WEAPON_REFINEMENT:
                        Singleton<MoneyData>.Instance.AddWeaponRefinement(Convert.ToInt32(count));
                        break;
                }
            }
        }

        /// <summary>
        /// The count is a duration that PubDesign.GetCurLevelOffLineGold converts into a gold
        /// amount. The resulting gold is added, not the count itself. The id is not used.
        /// </summary>
        private static void AddGold(int id, object count)
        {
            DelegateBridge g_Hotfix0_AddGold = __Hotfix0_AddGold;
            if (g_Hotfix0_AddGold != null)
            {
                g_Hotfix0_AddGold.__Gen_Delegate_Imp388(id, count);
            }
            else
            {
                int offlineTime = Convert.ToInt32(count);
                BigInteger curLevelOffLineGold = PubDesign.GetCurLevelOffLineGold(offlineTime);
                Singleton<MoneyData>.Instance.AddGold(curLevelOffLineGold);
            }
        }

        /// <summary>
        /// Passes the familiar id and an Int32 count directly to AttendantData.
        /// </summary>
        private static void AddFamiliar(int id, object count)
        {
            DelegateBridge g_Hotfix0_AddFamiliar = __Hotfix0_AddFamiliar;
            if (g_Hotfix0_AddFamiliar != null)
            {
                g_Hotfix0_AddFamiliar.__Gen_Delegate_Imp388(id, count);
            }
            else
            {
                Singleton<AttendantData>.Instance.AddFamiliar(id, Convert.ToInt32(count));
            }
        }

        /// <summary>
        /// The count is not used, so each call makes exactly one GetNewBB call for the id, whatever
        /// the count.
        /// </summary>
        private static void AddPartner(int id, object count)
        {
            DelegateBridge g_Hotfix0_AddPartner = __Hotfix0_AddPartner;
            if (g_Hotfix0_AddPartner != null)
            {
                g_Hotfix0_AddPartner.__Gen_Delegate_Imp388(id, count);
            }
            else
            {
                Singleton<PetData>.Instance.GetNewBB(id);
            }
        }

        /// <summary>
        /// CardData.AddCard returns an int, and the UICardGet panel opens only when that value is
        /// above zero. The panel receives the card id and that returned value, not the original
        /// count.
        /// </summary>
        public static void AddCard(int id, object count)
        {
            DelegateBridge g_Hotfix0_AddCard = __Hotfix0_AddCard;
            if (g_Hotfix0_AddCard != null)
            {
                g_Hotfix0_AddCard.__Gen_Delegate_Imp388(id, count);
            }
            else
            {
                int num = Singleton<CardData>.Instance.AddCard(id, Convert.ToInt32(count));
                if (num > 0)
                {
                    GlobalVar.LayerUI.PushPanel<UICardGet>(new object[] { id, num });
                }
            }
        }

        /// <summary>
        /// Uses the same CalcRunicCount conversion as GetRunicInfo, so the credited runic amount
        /// equals the amount previewed.
        /// </summary>
        private static void AddRunic(int id, object count)
        {
            DelegateBridge g_Hotfix0_AddRunic = __Hotfix0_AddRunic;
            if (g_Hotfix0_AddRunic != null)
            {
                g_Hotfix0_AddRunic.__Gen_Delegate_Imp388(id, count);
            }
            else
            {
                int num = Singleton<CardCopyData>.Instance.CalcRunicCount(Convert.ToInt32(count));
                Singleton<MoneyData>.Instance.AddRunic(num);
            }
        }

        /// <summary>
        /// Passes the buff id and an Int32 count to BuffData.AddBuffEndTime. GetBuffInfo shows this
        /// same count as a duration.
        /// </summary>
        private static void AddBuff(int id, object count)
        {
            DelegateBridge g_Hotfix0_AddBuff = __Hotfix0_AddBuff;
            if (g_Hotfix0_AddBuff != null)
            {
                g_Hotfix0_AddBuff.__Gen_Delegate_Imp388(id, count);
            }
            else
            {
                Singleton<BuffData>.Instance.AddBuffEndTime(id, Convert.ToInt32(count));
            }
        }

        /// <summary>
        /// The same product as GetSoulStoneInfo is credited through AddStone, which is the balance
        /// that EM_MoneyType.STONE also adds to.
        /// </summary>
        private static void AddSoulStone(int id, object count)
        {
            DelegateBridge g_Hotfix0_AddSoulStone = __Hotfix0_AddSoulStone;
            if (g_Hotfix0_AddSoulStone != null)
            {
                g_Hotfix0_AddSoulStone.__Gen_Delegate_Imp388(id, count);
            }
            else
            {
                int level = Singleton<StatisticsData>.Instance.GetMaxLevel();
                long primalHeroSoulRewards = Singleton<LevelData>.Instance.GetPrimalHeroSoulRewards(level);
                primalHeroSoulRewards *= Convert.ToInt32(count);
                Singleton<MoneyData>.Instance.AddStone(primalHeroSoulRewards);
            }
        }

        /// <summary>
        /// The count is not used, so only the fashion id reaches FashionData.
        /// </summary>
        private static void AddFashion(int id, object count)
        {
            DelegateBridge g_Hotfix0_AddFashion = __Hotfix0_AddFashion;
            if (g_Hotfix0_AddFashion != null)
            {
                g_Hotfix0_AddFashion.__Gen_Delegate_Imp388(id, count);
            }
            else
            {
                Singleton<FashionData>.Instance.AddFashion(id);
            }
        }

        /// <summary>
        /// Wraps the single item in a one-element list so that it is displayed through ShowItems.
        /// </summary>
        public static void ShowItem(ItemDetailInfo item, string from = "")
        {
            DelegateBridge g_Hotfix0_ShowItem = __Hotfix0_ShowItem;
            if (g_Hotfix0_ShowItem != null)
            {
                g_Hotfix0_ShowItem.__Gen_Delegate_Imp12(item, from);
            }
            else
            {
                List<ItemDetailInfo> items = new List<ItemDetailInfo> { item };
                ShowItems(items, string.Empty);
            }
        }

        /// <summary>
        /// Only pushes a UIItemsGet panel onto the pop layer, with the list, the from string and a
        /// null third argument. No balance changes here.
        /// </summary>
        public static void ShowItems(List<ItemDetailInfo> items, string from = "")
        {
            DelegateBridge g_Hotfix0_ShowItems = __Hotfix0_ShowItems;
            if (g_Hotfix0_ShowItems != null)
            {
                g_Hotfix0_ShowItems.__Gen_Delegate_Imp12(items, from);
            }
            else
            {
                GlobalVar.LayerPop.PushPanel<UIItemsGet>(new object[] { items, from, null });
            }
        }

        /// <summary>
        /// Builds display records with the builder and shows them, but credits nothing. To credit
        /// the same list, pair this call with AppendItemInfos.
        /// </summary>
        public static void ShowItemInfos(List<ItemInfo> items)
        {
            DelegateBridge g_Hotfix0_ShowItemInfos = __Hotfix0_ShowItemInfos;
            if (g_Hotfix0_ShowItemInfos != null)
            {
                g_Hotfix0_ShowItemInfos.__Gen_Delegate_Imp4(items);
            }
            else
            {
                List<ItemDetailInfo> list = new List<ItemDetailInfo>();
                foreach (ItemInfo info in items)
                {
                    list.Add(GetItemDetailInfo(info.type, info.id, info.num));
                }
                ShowItems(list, string.Empty);
            }
        }

        /// <summary>
        /// Credits each record in order through AppendItemInfo and opens no panel.
        /// </summary>
        public static void AppendItemInfos(List<ItemInfo> items)
        {
            DelegateBridge g_Hotfix0_AppendItemInfos = __Hotfix0_AppendItemInfos;
            if (g_Hotfix0_AppendItemInfos != null)
            {
                g_Hotfix0_AppendItemInfos.__Gen_Delegate_Imp4(items);
            }
            else
            {
                for (int i = 0; i < items.Count; i++)
                {
                    AppendItemInfo(items[i]);
                }
            }
        }

        /// <summary>
        /// Forwards the long num boxed as the count. Crediting helpers that use Convert.ToInt32
        /// throw if that value exceeds the int range.
        /// </summary>
        public static void AppendItemInfo(ItemInfo itemInfo)
        {
            DelegateBridge g_Hotfix0_AppendItemInfo = __Hotfix0_AppendItemInfo;
            if (g_Hotfix0_AppendItemInfo != null)
            {
                g_Hotfix0_AppendItemInfo.__Gen_Delegate_Imp4(itemInfo);
            }
            else
            {
                AddItem(itemInfo.type, itemInfo.id, itemInfo.num);
            }
        }

        /// <summary>
        /// Formats a duration count, and splits a pipe-joined pair into two durations. "600|3600"
        /// formats 600 and 3600 separately and joins them with '|'. Any parts after the second are
        /// dropped. The halves contain no '|', so the recursion goes only one level deep.
        /// </summary>
        public static string SecondToHourString(object count)
        {
            DelegateBridge g_Hotfix0_SecondToHourString = __Hotfix0_SecondToHourString;
            if (g_Hotfix0_SecondToHourString != null)
            {
                return (string) g_Hotfix0_SecondToHourString.__Gen_Delegate_Imp17(count);
            }
            if (count.ToString().Contains("|"))
            {
                string str = SecondToHourString(count.ToString().Split(new char[] { '|' })[0]);
                string str2 = SecondToHourString(count.ToString().Split(new char[] { '|' })[1]);
                return (str + "|" + str2);
            }
            // Non-numeric text makes Convert.ToInt64 throw FormatException.
            long num = Convert.ToInt64(count);
            // Values below 1800 (0x708) show as the raw number followed by the localized seconds
            // suffix, so 900 shows as "900" plus the suffix. Values of 1800 or more are formatted
            // by GameUtils.Sec2DHMSShort.
            return ((num >= 0x708L) ? GameUtils.Sec2DHMSShort(num) : (num + Singleton<LangData>.Instance.Get("client_lang_info_name_Time_Sec")));
        }

        /// <summary>
        /// Merges records that share both type and id, keeping the position of each key's first
        /// appearance. [(1,5,10), (2,3,1), (1,5,4)] becomes [(1,5,14), (2,3,1)]. Each record is
        /// compared against every merged record so far, so time grows with the square of the list
        /// length.
        /// </summary>
        public static List<ItemInfo> ArrangeItems(List<ItemInfo> items)
        {
            DelegateBridge g_Hotfix0_ArrangeItems = __Hotfix0_ArrangeItems;
            if (g_Hotfix0_ArrangeItems != null)
            {
                return (List<ItemInfo>) g_Hotfix0_ArrangeItems.__Gen_Delegate_Imp384(items);
            }
            List<ItemInfo> list = new List<ItemInfo>();
            foreach (ItemInfo info in items)
            {
                bool flag = false;
                foreach (ItemInfo info2 in list)
                {
                    if ((info2.type == info.type) && (info2.id == info.id))
                    {
                        flag = true;
                        // ItemInfo is a reference type, because this foreach variable can be
                        // modified. The summed num is therefore written into the first matching
                        // record from the input list, and the caller's list sees the change too.
                        info2.num += info.num;
                        break;
                    }
                }
                if (!flag)
                {
                    list.Add(info);
                }
            }
            return list;
        }
    }
}

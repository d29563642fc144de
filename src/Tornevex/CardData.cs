/*
 * Keeps the player's card collection in memory: configs for cards that have a skill, each card's
 * level and talent, its fragment count (stored on the player's card records), a cached per-card
 * state code, and a list of pending fragment-reward entries. Init must run first, because it
 * builds the config, level and talent maps and registers Clear for game exit. Stat getters scale a
 * card's config base values by level and talent table rows, and for the player's own cards also by
 * rune, fashion and horse bonuses. GetCE turns those stats into a combat value, which is cached by
 * a string key. Level, talent and fragment changes dispatch EVT_CARD and EVT_DPS events so
 * listeners can refresh.
 */
using cs;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System;
using UnityEngine;

namespace Tornevex
{
    public class CardData : Singleton<CardData>
    {
        public bool isFullScreen = false;
        //                 配置Id,    Card_info
        private Dictionary<object, Card_info> _cardConfigs = null;
        private Dictionary<object, Card_info> _dustConfigs = null;


        /// <summary>
        /// One entry per positive fragment gain from AddCardSuiPian. GetLevelRewards reads the list
        /// and SetLevelRewards empties it. The list is created in Init, so fragment gains need Init
        /// to have run.
        /// </summary>
        private List<cs.PartnerStatusInfo> _levelRewards = null;

        /// <summary>
        /// State code per card id, set by SetCardState(id): 3 means a quality upgrade is
        /// affordable, 1 means an unowned card has enough fragments, 2 means an owned card below
        /// the level cap has enough fragments, and 0 covers everything else. The map stays null
        /// until first use, Clear sets it back to null, and it is then rebuilt lazily.
        /// </summary>
        private Dictionary<object, int> _cardStates = null;
        /// <summary>
        /// Static, so Clear does not empty it. It is keyed by the string that GetCardAttrKey builds
        /// from the four stats, and it gains one entry for each distinct stat combination seen.
        /// </summary>
        private static Dictionary<object, int> _cardCECache = new Dictionary<object, int>();

        /// <summary>
        /// Maps a card id to its position in GlobalVar.Me.cardData.cards. It is only correct while
        /// that list keeps its order, and Clear resets it.
        /// </summary>
        private Dictionary<object, int> _id2index = null;//缓存

        /// <summary>
        /// Levels are copied from the player's card records in Init. Later changes from SetLevel
        /// are written only to this map, not back to the records.
        /// </summary>
        private Dictionary<object, EncryptInt> _cardLevels = null;
        private Dictionary<object, EncryptInt> _cardTalents = null;


        public static string fullStarIcon = "UGUI/UI/Card/card_xing_1";
        public static string emptyStarIcon = "UGUI/UI/Card/card_xing_2";

        /// <summary>
        /// Indexed directly by talent value. Index 0 is the empty string, so talent 0 gives no icon
        /// path, and talents above 6 fall outside the array.
        /// </summary>
        private static string[] talentIcons = new string[] {string.Empty,
                                                            "UGUI/UI/Card/card_quality_c" ,
                                                            "UGUI/UI/Card/card_quality_b" ,
                                                            "UGUI/UI/Card/card_quality_a" ,
                                                            "UGUI/UI/Card/card_quality_s" ,
                                                            "UGUI/UI/Card/card_quality_ss" ,
                                                            "UGUI/UI/Card/card_quality_sss" };
        /// <summary>
        /// Indexed by the quality from GetCardQuality in GetCardNameByLevel. The array has 11
        /// entries, so quality values 0 to 10 are valid.
        /// </summary>
        private static string[] nameColor = new string[] { "#FFFFFF",
                                                            "#e7e7e6",
                                                            "#38da52",
                                                            "#20cdff",
                                                            "#f155ff",
                                                            "#ffa200",
                                                            "#fefb00",
                                                            "#ff4646",
                                                            "#f4ccab",
                                                            "#bdfffa",
                                                            "#f7d63d" };

        //新增经验武魂
        public static Color[] NameOutLineColors = new Color[]{ Color.black,Color.black ,Color.black ,Color.black ,
            Color.black ,Color.black ,Color.black ,new Color(246/255.0f,0/255.0f,255/255.0f,200/255.0f) ,
            new Color(10/255.0f,128/255.0f,238/255.0f,200/255.0f),new Color(1,54/255.0f,0/255.0f,200/255.0f)
            };

        /// <summary>
        /// Builds the card config map and the level and talent maps from the current player data.
        /// It has to run before any getter that reads _cardLevels, _cardTalents or _levelRewards.
        /// </summary>
        public void Init()
        {
            //碎片(没有技能的卡)不在卡牌列表里
            _cardConfigs = new Dictionary<object, Card_info>();
            // Configs whose skill_id is 0 or below are left out of the map. AddCard turns such ids
            // into fragments of their en_id card instead.
            foreach (var item in Singleton<GameConfigManager>.Instance.GetConfigMap<Card_info>())
            {
                if (item.Value.skill_id > 0)
                {
                    _cardConfigs[item.Key] = item.Value;
                }
            }
            _levelRewards = new List<cs.PartnerStatusInfo>();

            _cardLevels = new Dictionary<object, EncryptInt>();
            _cardTalents = new Dictionary<object, EncryptInt>();
            // Copies each card record's level and talent into the lookup maps. Ids not in the
            // records fall back to defaults later in GetLevel and GetTalent.
            foreach (cs.CardUnitInfo card in GlobalVar.Me.cardData.cards)
            {
                _cardLevels[card.id] = card.level;
                _cardTalents[card.id] = card.talent;
            }

            /** 注销监听方法 */
            Singleton<EventManager>.Instance.AddListener(GlobalVar.CurrentRoot.rootGameObject,
                                                         EM_Event.EVT_GAME_EXIT,
                                                         Clear);
        }
        public Dictionary<object, Card_info> GetAllCardConfigs()
        {
            return _cardConfigs;
        }
        /// <summary>
        /// Compare calls GetCardData for each id. That call appends a new zero-level record to the
        /// player's card list for any config id that has no record yet.
        /// </summary>
        public List<object> GetSortedCardIds()
        {
            List<object> cardIds = GetCardIds();
            cardIds.Sort(Compare);
            return cardIds;
        }
        /// <summary>
        /// Returns a fresh list, so callers can sort or filter it without touching the config
        /// dictionary.
        /// </summary>
        public List<object> GetCardIds()
        {
            var allCards = GetAllCardConfigs();
            List<object> cardIds = new List<object>(allCards.Keys);

            return cardIds;
        }
        public List<object> GetSortedFullCardIds()
        {
            List<object> cardIds = GetSortedCardIds();
            // FindAll keeps the sorted order and drops cards whose level is 0, which are the cards
            // not yet owned.
            cardIds = cardIds.FindAll(delegate (object id)
            {
                return GetLevel(id) > 0;
            });
            return cardIds;
        }

        /** 卡牌状态下标 hotfix接口初始化的时候赋值得到之前的状态数据 */
        public void InitCardStates()
        {
            // The dictionary is assigned before the loop, so the null check inside
            // SetCardState(id, state) does not call back into this method.
            _cardStates = new Dictionary<object, int>();

            foreach (var cardId in GetCardIds())
            {
                SetCardState(cardId);
            }
        }

        /// <summary>
        /// Picks a single state for a card, checking conditions in priority order. Example: talent
        /// 3 and e_talent_final 5 give talentNext 4. If the card is owned and the sprite currency
        /// covers the cost for talent 3, the state is 3. If not, fragments are checked against the
        /// next level-up cost.
        /// </summary>
        private void SetCardState(object id)
        {
            var configInfo = Card_info.Get(id);

            var temp_talent = Singleton<CardData>.Instance.GetTalent(id);
            // A stored talent of 0 or below falls back to the config's e_talent.
            var talent = temp_talent > 0 ? temp_talent : (int)configInfo.e_talent;
            // At the final talent, talentNext equals talent. This is what marks the card as having
            // no further quality step.
            var talentNext = configInfo.e_talent_final == talent ? talent : talent + 1;

            var haveMoney = Singleton<MoneyData>.Instance.GetSprite();
            if (talentNext == talent)
            {//最高品质
                // Setting talent to 0 makes changeCost 0, so a maxed card skips the upgrade branch
                // and moves on to the fragment checks.
                talent = 0;
            }
            // GetCardQualityCost reads the talent again through GetTalent, so it uses the stored
            // talent rather than the local fallback value.
            var changeCost = talent == 0 ? 0 : Singleton<CardData>.Instance.GetCardQualityCost(id);
            if (changeCost > 0 && haveMoney >= changeCost && GetLevel(id) > 0)
            {//可以提升
                SetCardState(id, 3);
                return;
            }
            else if (GetCardSuiPian(id) >= GetCardSuiPianCost(id))
            {
                if (GetLevel(id) <= 0)
                {
                    SetCardState(id, 1);
                    return;
                }
                else if (GetLevel(id) < (int)GameConst_info.GetIntValue("CARD_LEVEL_MAX"))
                {
                    SetCardState(id, 2);
                    return;
                }
            }
            SetCardState(id, 0);
        }

        /// <summary>
        /// Creates the state map lazily if Clear has reset it. It then inserts a new id or
        /// overwrites an existing one.
        /// </summary>
        private void SetCardState(object id, int state)
        {
            if (_cardStates == null)
            {
                InitCardStates();
            }
            if (!_cardStates.ContainsKey(id))
            {
                _cardStates.Add(id, state);
            }
            else
            {
                _cardStates[id] = state;
            }

        }

        /// <summary>
        /// Ids that have no computed state read as 0.
        /// </summary>
        public int GetCardState(object id)
        {
            if (_cardStates == null)
            {
                InitCardStates();
            }
            return _cardStates.ContainsKey(id) ? _cardStates[id] : 0;
        }
        /// <summary>
        /// Returns the team entry boxed as an object, or null when index is not less than the team
        /// size.
        /// </summary>
        public object GetTeamMember(int index)
        {
            var team = Singleton<ArenaData>.Instance.GetTeam();
            return team.Count > index ? (object)team[index] : null;
        }
        /// <summary>
        /// The three altar fight types take their team from SMData. Every other fight type uses the
        /// arena team.
        /// </summary>
        public List<int> GetTeam(EM_FightType fightType)
        {
            bool isSMGold = fightType == EM_FightType.ALTAR_GOLD || fightType == EM_FightType.ALTAR_SOUL || fightType == EM_FightType.ALTAR_SUN;
            return isSMGold ? Singleton<SMData>.Instance.GetTeam(fightType) :
                Singleton<ArenaData>.Instance.GetTeam();
        }
        /// <summary>
        /// Refills the existing arena card list in place, so any code holding that list sees the
        /// new team. If the list is null, nothing changes.
        /// </summary>
        public void SetTeam(List<int> cards)
        {
            List<int> team = GlobalVar.Me.arenaData.cardList;
            if (team != null)
            {
                team.Clear();
                foreach (int card in cards)
                {
                    team.Add(card);
                }
            }
        }
        /// <summary>
        /// Three ranges. Below level 1, the cost is en_num of the mt_id config, which is the
        /// compose cost. Above CARD_LEVEL_MAX, the cost is 0. Otherwise it is the num of the
        /// CardUpLevel_info row for fromLevel.
        /// </summary>
        public int GetLevelUpCost(object id, int fromLevel)
        {
            if (fromLevel < 1)
            {
                var mtId = Card_info.Get(id).mt_id;
                return Card_info.Get(mtId).en_num;
            }
            if (fromLevel > GameConst_info.GetValue("CARD_LEVEL_MAX"))
            {
                return 0;
            }
            return CardUpLevel_info.Get(fromLevel).num;
        }
        /// <summary>
        /// Finds the player's record for a card in three ways: through the cached index, through a
        /// linear search whose result is then cached, or by creating a record with level 0, chip 0
        /// and the config's default talent. Reads for unknown ids therefore add records to the
        /// player data.
        /// </summary>
        private cs.CardUnitInfo GetCardData(object id)
        {
            cs.CardUnitInfo card = null;
            if (_id2index == null)
            {
                _id2index = new Dictionary<object, int>();
            }
            if (_id2index.ContainsKey(id))
            {
                // Assumes the cached index still points at the same record, so the list must not
                // be reordered or shrunk while the cache is alive.
                return GlobalVar.Me.cardData.cards[_id2index[id]];
            }
            else
            {
                var id2index = GetIndexById(id);
                if (id2index >= 0)
                {
                    _id2index[id] = id2index;
                    return GlobalVar.Me.cardData.cards[id2index];
                }
            }
            if (card == null)
            {
                // Reached only when the id has no record. The cast (int)id requires id to be a
                // boxed int.
                var cardInfo = Card_info.Get(id);
                card = new cs.CardUnitInfo
                {
                    id = (int)id,
                    level = 0,
                    chip = 0,
                    talent = cardInfo.e_talent
                };
                // The new record is not put into the index cache. The next lookup finds it by
                // search and caches it then.
                GlobalVar.Me.cardData.cards.Add(card);
            }
            return card;
        }
        /// <summary>
        /// Linear scan that compares after unboxing id to int. Returns -1 when no record matches.
        /// </summary>
        public int GetIndexById(object id)
        {
            for (var index = 0; index < GlobalVar.Me.cardData.cards.Count; index++)
            {
                var card = GlobalVar.Me.cardData.cards[index];
                if (card.id == (int)id)
                    return index;
            }
            return -1;
        }
        /// <summary>
        /// A missing id is stored as 0 before it is returned, so even read-only calls add entries
        /// to the level map.
        /// </summary>
        public int GetLevel(object id)
        {
            if (!_cardLevels.ContainsKey(id))
            {
                _cardLevels[id] = 0;
            }
            return _cardLevels[id];
        }
        /// <summary>
        /// Both branches store the value. Leaving level 0 also sets that card's copy difficulty to
        /// 1. The events fire after the map is updated, so listeners read the new level.
        /// </summary>
        public void SetLevel(object id, int value)
        {
            if (GetLevel(id) == 0)
            {
                _cardLevels[id] = value;
                //设置副本的难度等级
                Singleton<CardCopyData>.Instance.SetCopyDifficulty((int)id, 1);
            }
            else
            {
                _cardLevels[id] = value;
            }
            Singleton<EventManager>.Instance.Dispatch(EM_Event.EVT_CARD, id);
            Singleton<EventManager>.Instance.Dispatch(EM_Event.EVT_DPS, null);
        }
        public void AddLevel(object id)
        {
            SetLevel(id, GetLevel(id) + 1);

        }
        /// <summary>
        /// Cards that are not owned report the config's e_talent and leave the talent map
        /// unchanged. For owned cards, a missing entry is stored as 0.
        /// </summary>
        public int GetTalent(object id)
        {
            if (GetLevel(id) == 0)
            {//未解锁  使用默认品质
                return Card_info.Get(id).e_talent;
            }
            if (!_cardTalents.ContainsKey(id))
            {
                _cardTalents[id] = 0;
            }
            return _cardTalents[id];
        }
        /// <summary>
        /// Does not recompute the card's state. Only the two events are dispatched.
        /// </summary>
        public void SetTalent(object id, int value)
        {
            _cardTalents[id] = value;
            Singleton<EventManager>.Instance.Dispatch(EM_Event.EVT_CARD, id);
            Singleton<EventManager>.Instance.Dispatch(EM_Event.EVT_DPS, null);
        }
        public void AddTalent(object id)
        {
            SetTalent(id, GetTalent(id) + 1);
        }
        /// <summary>
        /// AddCard calls this before the first AddLevel, so the config talent is already stored
        /// when the card reaches level 1.
        /// </summary>
        public void InitTalent(object id)
        {
            SetTalent(id, Card_info.Get(id).e_talent);
        }
        /// <summary>
        /// Finds the card bound to the equip through Card_info.GetByMagic and uses that card's
        /// current level.
        /// </summary>
        public float AddMagicRatioByEquip(int equipId)
        {
            var info = Card_info.GetByMagic(equipId);
            return AddMagicRatio(info.id);
        }

        public float AddMagicRatio(object id)
        {
            return AddMagicRatio(id, GetLevel(id));
        }
        /// <summary>
        /// Only type-1 cards that are owned give a ratio, computed as EQUIP_CARD_RATIO to the power
        /// of level, minus 1. Example: ratio 1.05 at level 3 gives 1.157625 - 1 = 0.157625. Every
        /// other case returns 0.
        /// </summary>
        public float AddMagicRatio(object id, int level)
        {

            /** 根据卡牌id，卡牌的类型判断，如果是装备卡，那么在主阵容中就有加成，否则就是0 */
            var card_info = Card_info.Get(id);
            if (card_info.type == 1 && level > 0)
            {
                return Mathf.Pow((float)GameConst_info.GetValue("EQUIP_CARD_RATIO"), level) - 1;
            }
            else
            {
                return 0;
            }
        }


        /// <summary>
        /// 获取卡牌 属性
        /// </summary>
        public double GetHP(object id, int level, int talent, bool isMyCard = true)
        {
            // Unlike the other stat getters, HP also returns 0 when talent is 0.
            if (level == 0 || talent == 0)
            {
                return 0;
            }
            Card_info info = Card_info.Get(id);
            CardUpLevel_info upLevelInfo = CardUpLevel_info.Get(level);

            // Level ratios are stored in ten-thousandths. Example: max_hp 1000 with max_hp_ratio
            // 15000 gives 1500, which is then multiplied by the talent row's max_hp factor.
            var hp = (double)info.max_hp * (double)upLevelInfo.max_hp_ratio / 10000;
            //实例化天赋属性
            hp *= Card_talent_info.Get(talent).max_hp;

            // The player's own cards get three bonuses, each applied as a (1 + x) factor, so they
            // compound rather than add.
            if (isMyCard)
            {
                //按照基础属性加成
                hp *= 1 + Singleton<FuwenData>.Instance.GetFuwenSkillData((int)EM_FuwenTreeSkillEffectType.PMT_F_BASE_HP, info.job);
                //时装
                hp *= (1 + Singleton<FashionData>.Instance.GetTotalPVPAddRatio());
                //战马
                hp *= (1 + Singleton<HorseData>.Instance.GetTotalPVPAddRatio());
            }
            return hp;
        }
        public double GetAP(object id, int level, int talent, bool isMyCard = true)
        {
            if (level == 0)
            {
                return 0;
            }
            Card_info info = Card_info.Get(id);
            CardUpLevel_info upLevelInfo = CardUpLevel_info.Get(level);

            // Same scaling as HP: base damage times damage_ratio / 10000, then times the talent
            // row's damage factor.
            var attack = (double)info.e_damage * upLevelInfo.damage_ratio / 10000;
            //实例化天赋属性
            attack *= Card_talent_info.Get(talent).damage;

            // The same three compounding bonuses as HP, with the rune bonus read for base attack
            // and the card's job.
            if (isMyCard)
            {
                //按照基础属性加成
                attack *= 1 + Singleton<FuwenData>.Instance.GetFuwenSkillData((int)EM_FuwenTreeSkillEffectType.PMT_F_BASE_ATTACK, info.job);
                //时装
                attack *= (1 + Singleton<FashionData>.Instance.GetTotalPVPAddRatio());
                //战马
                attack *= (1 + Singleton<HorseData>.Instance.GetTotalPVPAddRatio());
            }
            return attack;
        }
        public double GetCrit(object id, int level, int talent, bool isMyCard = true)
        {
            if (level == 0)
            {
                return 0;
            }
            Card_info info = Card_info.Get(id);
            CardUpLevel_info upLevelInfo = CardUpLevel_info.Get(level);

            // Crit, defence and dodge are scaled only by the level and talent rows, with no extra
            // bonuses.
            var attack = (double)info.e_crit * upLevelInfo.crit_ratio / 10000;
            //实例化天赋属性
            attack *= Card_talent_info.Get(talent).crit;
            return attack;
        }
        public double GetDefence(object id, int level, int talent, bool isMyCard = true)
        {
            if (level == 0)
            {
                return 0;
            }
            Card_info info = Card_info.Get(id);
            CardUpLevel_info upLevelInfo = CardUpLevel_info.Get(level);

            var attack = (double)info.e_defence * upLevelInfo.defence_ratio / 10000;
            //实例化天赋属性
            attack *= Card_talent_info.Get(talent).defence;
            return attack;
        }
        public double GetDodge(object id, int level, int talent, bool isMyCard = true)
        {
            if (level == 0)
            {
                return 0;
            }
            Card_info info = Card_info.Get(id);
            CardUpLevel_info upLevelInfo = CardUpLevel_info.Get(level);
            var attack = (double)info.e_dodge * upLevelInfo.dodge_ratio / 10000;
            //实例化天赋属性
            attack *= Card_talent_info.Get(talent).dodge;
            return attack;
        }

        /** 获取所有卡牌总战力 */
        public int GetTotalCE()
        {
            int total = 0;
            // Walks every Card_info id, including skill-less ones. Cards that are not owned add 0,
            // but GetLevel still stores a 0 level for each of them.
            List<object> cardIds = new List<object>(Card_info.GetAll().Keys);
            for (var i = 0; i < cardIds.Count; ++i)
            {
                object cardId = cardIds[i];
                total += GetCE(cardId);
            }
            return total;
        }

        /// <summary>
        /// Each int id is boxed to object for GetCE, which then uses the card's current level and
        /// talent.
        /// </summary>
        public int GetTeamCE(int[] ids)
        {
            int total = 0;
            foreach (int id in ids)
            {
                total += GetCE(id);
            }
            return total;
        }

        /**
         * 根据战力数获取对应的一个范围
         * 大于最后一个值
         */
        public int GetFightLevelByFightValue(int fightValue)
        {
            // Returns a 1-based band: the first row whose exp is above fightValue gives i + 1, and
            // a value at or above every threshold gives the row count. Example with thresholds
            // 100, 500, 2000: 50 gives 1, 300 gives 2, 2500 gives 3.
            Card_power_level_info[] configs = Card_power_level_info.GetAll();
            int length = configs.Length;
            for (var i = 0; i < length; i++)
            {
                if (fightValue < Card_power_level_info.Get(i).exp)
                {
                    return i + 1;
                }
            }
            return length;
        }
        /** 
         * 战力级别：攻击属性系数上升表：CARD_TOTAL_FIGHT_LEVEL_ATTACK_RATIO 
         * 服务器配置为真实倍数少1，比如配置1表示真实倍数0倍
         *
         */
        public double GetDpsAddByFightLevel(int level)
        {
            // The constant key is the table name with the level in parentheses, for example
            // CARD_TOTAL_FIGHT_LEVEL_ATTACK_RATIO(2).
            string key = string.Format("CARD_TOTAL_FIGHT_LEVEL_ATTACK_RATIO({0})", level);
            return GameConst_info.GetValue(key) - 1;
        }

        /**
         * 根据战力值 获取加成过后的 dps
         */
        public double GetDpsAddRatio()
        {
            // Recomputes total CE over all cards on every call, then maps it to a band and then to
            // the band's ratio.
            int totalCe = GetTotalCE();
            int fightLevel = GetFightLevelByFightValue(totalCe);
            var ap = GetDpsAddByFightLevel(fightLevel);
            return ap;
        }

        public int GetCE(object id)
        {
            int level = GetLevel(id);
            int talent = GetTalent(id);
            return GetCE(id, level, talent);
        }

        /// <summary>
        /// Cards not owned short-circuit to 0. Defence is computed elsewhere but does not feed the
        /// combat value, which uses only HP, attack, crit and dodge.
        /// </summary>
        public int GetCE(object id, int level, int talent, bool isMyCard = true)
        {
            if (level <= 0)
            {
                return 0;
            }
            double hp = GetHP(id, level, talent, isMyCard);
            double attack = GetAP(id, level, talent, isMyCard);
            double crit = GetCrit(id, level, talent, isMyCard);
            double dodge = GetDodge(id, level, talent, isMyCard);
            return GetCE(hp, attack, crit, dodge);
        }

        /// <summary>
        /// Memoizes PubDesign.GetCardAttackPoint on the stat string, so equal stat tuples reuse the
        /// stored value.
        /// </summary>
        public static int GetCE(double hp, double attack, double crit, double dodge)
        {
            int value = 0;
            string key = GetCardAttrKey(hp, attack, crit, dodge);
            if (_cardCECache.TryGetValue(key, out value))
            {
                return value;
            }
            value = PubDesign.GetCardAttackPoint(hp, attack, crit, dodge);
            _cardCECache[key] = value;
            return value;
        }

        /// <summary>
        /// Appends the four doubles in order, with no separator, using StringBuilder's default
        /// number formatting.
        /// </summary>
        private static string GetCardAttrKey(double hp, double attack, double crit, double dodge)
        {
            System.Text.StringBuilder builder = new System.Text.StringBuilder(string.Empty);
            builder.Append(hp);
            builder.Append(attack);
            builder.Append(crit);
            builder.Append(dodge);
            return builder.ToString();
        }
        /// <summary>
        /// Sort comparer for descending order. Owned cards come before unowned ones because the
        /// mixed case returns level2 - level1. Example: level1 5 and level2 0 give -5, so id1 sorts
        /// first. Two owned cards are ordered by higher CE, then higher talent, then higher id. Two
        /// unowned cards are ordered by more fragments, then talent, then id.
        /// </summary>
        public static int Compare(object id1, object id2)
        {
            cs.CardUnitInfo card1 = Singleton<CardData>.Instance.GetCardData(id1);
            cs.CardUnitInfo card2 = Singleton<CardData>.Instance.GetCardData(id2);
            int level1 = Singleton<CardData>.Instance.GetLevel(id1);
            int level2 = Singleton<CardData>.Instance.GetLevel(id2);
            if (level2 > 0 && level1 > 0)
            {
                int ce1 = Singleton<CardData>.Instance.GetCE(id1);
                int ce2 = Singleton<CardData>.Instance.GetCE(id2);
                if (ce2 != ce1)
                {
                    return ce2 - ce1;
                }
                else
                {
                    // This tie-break reads talent from the player's card record, not from
                    // _cardTalents.
                    if (card2.talent != card1.talent)
                    {
                        return card2.talent - card1.talent;
                    }
                    return card2.id - card1.id;
                }
            }
            else if (level2 == 0 && level1 == 0)
            {
                if (card2.chip != card1.chip)
                {
                    return card2.chip - card1.chip;
                }
                else if (card2.talent != card1.talent)
                {
                    return card2.talent - card1.talent;
                }
                return card2.id - card1.id;
            }
            return level2 - level1;
        }

        /// <summary>
        /// A null team means the current arena card list. Each card adds its HP at its current
        /// level and talent, with own-card bonuses applied.
        /// </summary>
        public double GetTeamHp(List<int> team = null)
        {
            if (team == null)
            {
                team = GlobalVar.Me.arenaData.cardList;
            }
            double hpTotal = 0;
            foreach (int id in team)
            {
                var cardInfo = Card_info.Get(id);
                hpTotal += GetHP(id, GetLevel(id), GetTalent(id), true);
            }
            return hpTotal;
        }
        public double GetTeamAp(List<int> team = null)
        {
            if (team == null)
            {
                team = GlobalVar.Me.arenaData.cardList;
            }
            double apTotal = 0;
            foreach (int id in team)
            {
                var cardInfo = Card_info.Get(id);
                apTotal += GetAP(id, GetLevel(id), GetTalent(id), true);
            }
            return apTotal;
        }
        public double GetTeamCrit(List<int> team = null)
        {
            if (team == null)
            {
                team = GlobalVar.Me.arenaData.cardList;
            }
            double critTotal = 0;
            foreach (int id in team)
            {
                var cardInfo = Card_info.Get(id);
                critTotal += GetCrit(id, GetLevel(id), GetTalent(id), true);
            }
            return critTotal;
        }
        public double GetTeamDefence(List<int> team = null)
        {
            if (team == null)
            {
                team = GlobalVar.Me.arenaData.cardList;
            }
            double acTotal = 0;
            foreach (int id in team)
            {
                var cardInfo = Card_info.Get(id);
                acTotal += GetDefence(id, GetLevel(id), GetTalent(id), true);
            }
            return acTotal;
        }
        public double GetTeamDodge(List<int> team = null)
        {
            if (team == null)
            {
                team = GlobalVar.Me.arenaData.cardList;
            }
            double dodgeTotal = 0;
            foreach (int id in team)
            {
                var cardInfo = Card_info.Get(id);
                dodgeTotal += GetDodge(id, GetLevel(id), GetTalent(id), true);
            }
            return dodgeTotal;
        }
        /// <summary>
        /// Sums all five stats in one pass over the team, using the same rules as the single-stat
        /// team getters.
        /// </summary>
        public CardAttribute GetTeamAttribute(List<int> team = null)
        {
            if (team == null)
            {
                team = GlobalVar.Me.arenaData.cardList;
            }
            var teamAttribute = new CardAttribute();
            foreach (int id in team)
            {
                var cardInfo = Card_info.Get(id);
                int level = GetLevel(id);
                int talent = GetTalent(id);
                teamAttribute.hp += GetHP(id, level, talent, true);
                teamAttribute.ap += GetAP(id, level, talent, true);
                teamAttribute.cr += GetCrit(id, level, talent, true);
                teamAttribute.ac += GetDefence(id, level, talent, true);
                teamAttribute.dc += GetDodge(id, level, talent, true);
            }
            return teamAttribute;
        }

        public int GetOutPut(object id)
        {
            return GetOutPutByLevel(GetLevel(id));
        }

        /// <summary>
        /// Output per minute is add_exp * 60 / add_tm in integer division. Example: add_exp 10 and
        /// add_tm 30 give 20. Level 0 gives 0 without a table lookup.
        /// </summary>
        public int GetOutPutByLevel(int level)
        {
            if (level == 0)
                return 0;
            var value = CardUpLevel_info.Get(level).add_exp * 60 / CardUpLevel_info.Get(level).add_tm;
            return value;
        }

        /// <summary>
        /// Reads the chip count from the player record. If the card has no record yet, GetCardData
        /// creates one with 0 chips.
        /// </summary>
        public int GetCardSuiPian(object id)
        {
            return GetCardData(id).chip;
        }
        /// <summary>
        /// The state is recomputed before EVT_CARD is dispatched, so listeners see the new
        /// fragment-based state.
        /// </summary>
        public void SetCardSuiPian(object id, int value)
        {
            GetCardData(id).chip = value;

            SetCardState(id);
            Singleton<EventManager>.Instance.Dispatch(EM_Event.EVT_CARD, id);
        }
        /// <summary>
        /// Non-positive amounts are ignored, so AddCard's return of 0 adds nothing. Each gain also
        /// queues a reward entry, with the amount as a string, and raises EVT_LEVEL_REWARD.
        /// </summary>
        public void AddCardSuiPian(object id, int value)
        {
            if (value <= 0)
            {
                return;
            }
            SetCardSuiPian(id, GetCardData(id).chip + value);

            this._levelRewards.Add(new cs.PartnerStatusInfo()
            {
                id = (int)id,
                value = value.ToString(),
            });
            Singleton<EventManager>.Instance.Dispatch(EM_Event.EVT_LEVEL_REWARD);
        }
        /// <summary>
        /// Deducts only when the stock covers the value. Otherwise it returns false and leaves the
        /// chips unchanged.
        /// </summary>
        public bool CostCardSuiPian(object id, int value)
        {
            if (GetCardData(id).chip >= value)
            {
                SetCardSuiPian(id, GetCardData(id).chip - value);
                return true;
            }
            return false;
        }
        /// <summary>
        /// The fragment cost of the next step from the current level. For a card not yet owned,
        /// this is the compose cost.
        /// </summary>
        public int GetCardSuiPianCost(object id)
        {
            return GetLevelUpCost(id, GetLevel(id));
        }
        public long GetCardWannengHave()
        {
            return Singleton<MoneyData>.Instance.GetRunic();
        }
        /// <summary>
        /// Uses GetTalent, so a card not yet owned is priced at its config talent. Talent 0 returns
        /// 0 without a table lookup.
        /// </summary>
        public int GetCardQualityCost(object id)
        {
            int talent = GetTalent(id);
            if (talent == 0)
                return 0;
            Card_talent_info tinfo = Card_talent_info.Get(talent);
            return tinfo.cost;
        }
        public int GetCardQualityCostByTalent(int talent)
        {
            Card_talent_info tinfo = Card_talent_info.Get(talent);
            return tinfo.cost;
        }
        public int GetCardChip(object id)
        {
            return GetCardData(id).chip;
        }

        /** 获得卡牌最大等级 */
        public int GetCardMaxLevel()
        {
            // The maximum level is the number of level-table rows, not the CARD_LEVEL_MAX constant
            // used by GetLevelUpCost.
            int count = Singleton<GameConfigManager>.Instance.GetConfigMap<CardUpLevel_info>().Count;
            return count;
        }

        /// <summary>
        /// Returns 1 + the index of the first CARD_QUALITY_LEVEL threshold that the level does not
        /// exceed, or the threshold count when it exceeds them all. Example with thresholds 10, 20,
        /// 30: level 15 gives 2 and level 40 gives 3.
        /// </summary>
        public int GetCardQuality(int level)
        {
            int count = GameConst_info.GetCount("CARD_QUALITY_LEVEL");
            for (int i = 0; i < count; ++i)
            {
                if (level <= (int)GameConst_info.GetValue("CARD_QUALITY_LEVEL", i))
                {
                    return i + 1;
                }
            }
            return count;
        }
        public string GetTalentIcon(int talent)
        {
            return talentIcons[talent];
        }
        /// <summary>
        /// The frame resource path ends with the quality number taken from the level.
        /// </summary>
        public string GetSmallCardFrameByLevel(int level)
        {
            int quality = GetCardQuality(level);
            return "UGUI/UI/Card/cardbox_small_" + quality;
        }
        public string GetBigCardFrameByLevel(int level)
        {
            int quality = GetCardQuality(level);
            return "UGUI/UI/Card/cardbox_" + quality;
        }
        /// <summary>
        /// The localized name comes from the key card_info_name_ plus the config id. For owned
        /// cards, +star is appended when the level row's star is above 0, and the name is wrapped
        /// in a rich-text color tag when withColor is true.
        /// </summary>
        public string GetCardNameByLevel(int id, int level, bool withColor = false)
        {
            Card_info cardInfo = Card_info.Get(id);
            int quality = GetCardQuality(level);
            string name = Singleton<LangData>.Instance.Get("card_info_name_" + cardInfo.id);
            if (level > 0)
            {
                int star = CardUpLevel_info.Get(level).star;
                if (star > 0)
                {
                    name += "+" + star;
                }
                quality = withColor ? quality : 0;
                if (withColor)
                {
                    string colr = nameColor[quality];
                    name = string.Format("<color={0}>{1}</color>", colr, name);
                }
            }
            return name;
        }
        /// <summary>
        /// The cost is the same value that GetLevelUpCost returns for level 0. Fragments are spent
        /// before the card is added.
        /// </summary>
        public void ComposeCard(int id)
        {
            int mtId = Card_info.Get(id).mt_id;
            int cost = Card_info.Get(mtId).en_num;
            CostCardSuiPian(id, cost);
            AddCard(id, 1);
        }
        /// <summary>
        /// Skill-less ids become fragments of their en_id card and return 0. Otherwise, a first
        /// copy unlocks the card at level 1 with its config talent and gives no fragments, and each
        /// further copy gives en_num fragments. Example: count 3 on a new card unlocks it and gives
        /// 2 * en_num fragments, while on an owned card it gives 3 * en_num. The method returns the
        /// fragment amount.
        /// </summary>
        public int AddCard(int id, int count = 1)
        {
            Card_info card = Card_info.Get(id);
            bool isPuTong = card.skill_id <= 0;
            if (isPuTong)
            {
                var mtId = card.en_id;
                AddCardSuiPian(mtId, count);
                return 0;
            }
            int addPatch = 0;
            if (GetLevel(id) == 0)
            {//初次
                InitTalent(id);
                AddLevel(id);
            }
            else
            {
                addPatch = Card_info.Get(id).en_num;
            }
            if (count > 1)
            {
                addPatch += (count - 1) * Card_info.Get(id).en_num;
            }
            AddCardSuiPian(id, addPatch);
            return addPatch;
        }
        public List<cs.PartnerStatusInfo> GetLevelRewards()
        {
            return this._levelRewards;
        }
        /// <summary>
        /// Empties the pending reward list and raises EVT_LEVEL_REWARD so displays can clear.
        /// </summary>
        public void SetLevelRewards()
        {
            this._levelRewards.Clear();
            Singleton<EventManager>.Instance.Dispatch(EM_Event.EVT_LEVEL_REWARD);
        }
        /// <summary>
        /// True when any cached state is 1 (ready to compose) or 3 (quality upgrade affordable).
        /// The state map is built first if it is null.
        /// </summary>
        public bool IsShowEffectInMain()
        {
            var showEffect = false;
            if (_cardStates == null)
            {
                InitCardStates();
            }
            foreach (int state in _cardStates.Values)
            {
                if (state == 1 || state == 3)
                {
                    showEffect = true;
                    break;
                }
            }
            return showEffect;
        }

        /// <summary>
        /// Runs on EVT_GAME_EXIT. It resets only the two lazy caches, leaving levels, talents,
        /// pending rewards and the static CE cache in place.
        /// </summary>
        public void Clear(object param)
        {
            _cardStates = null;
            _id2index = null;
        }
    }
}

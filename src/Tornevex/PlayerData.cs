/*
 * Keeps player-wide state and helpers that sit on top of GlobalVar.Me: name, id and share-count
 * accessors, conversion of a server fight record into a PVP role, and cheat and data-error reports
 * sent to the server. Total DPS is cached in _maxDps. It is rebuilt from equipment attack through
 * two static multiplier chains that read many other singletons. The constructor hooks EVT_DPS to
 * rebuild the cache and EVT_GAME_EXIT to clear it, so GlobalVar.CurrentRoot must exist when the
 * singleton is first touched. Cheat reports serialize a ReportData to JSON, and each value in it
 * is read under its own try/catch so one failing source cannot stop the report.
 */
using System;
using System.Collections.Generic;
using System.Text;
using cs;
using UnityEngine;

namespace Tornevex
{
    /// <summary>
    /// Filled only by FormatReportString and turned into JSON by JsonUtility, which needs
    /// [Serializable] and public fields. Every player value is a string, so a caught exception's
    /// message can stand in place of the value.
    /// </summary>
    [Serializable]
    class ReportData
    {
        public int cheatType;
        public string cheatDesc;
        public string device;

        //玩家信息
        public string money;
        public string gold;
        public string curLevel;
        public string maxLevel;
        public string totalCharge;
        public string runic;
        public string stone;
        public string soul;
        public string quintessence;
        public string sprite;
        public string honor;
        public string life;
        public string cardFightPoint;
        public string curDps;
        public string maxDps;
        public string petDps;
        public string petLevel;
        public string weaponLevel;

        /// <summary>
        /// Holds at most one entry, the magic with the highest level, because FormatReportString
        /// clears the list whenever it finds a new maximum.
        /// </summary>
        public List<MagicReportInfo> magics;
    }

    [Serializable]
    class MagicReportInfo: cs.MagicUnitInfo
    {
        public string id;
        public string level;
        public string star;
    }

    public class PlayerData : Singleton<PlayerData>
    {
        /// <summary>
        /// Names the integers returned by IsPlayerNameValid.
        /// </summary>
        public enum ValidCode
        {
            OK = 0,
            TooShort = 1,
            TooLong = 2,
        }

        /// <summary>
        /// Converted to and from int on read and write. Besides the getter, CalcTotalDpsWithBuff
        /// reads it as a DPS multiplier, so changing it alters the next DPS calculation.
        /// </summary>
        EncryptInt shareTimes;
        public int speedCheatTimes = 0;
        public int cheatTimes = 0;      //作弊次数
        /// <summary>
        /// Indexed by (int)CheatType in FormatReportString outside any try block, so a cheat type
        /// above 3 throws and no report is sent.
        /// </summary>
        string[] CheatDesc = { "", "数据修改", "加速器", "修改时间"};
        
        /// <summary>
        /// Cached total DPS. Zero means not yet computed, which GetTotalDps relies on and Reset
        /// restores.
        /// </summary>
        private BigInteger _maxDps;

        public PlayerData()
        {
            _maxDps = 0;

            // Every EVT_DPS event rebuilds the cache, whatever its parameter holds.
            Singleton<EventManager>.Instance.AddListener(GlobalVar.CurrentRoot.gameObject, EM_Event.EVT_DPS,
                (param) => 
                {
                    CalcTotalDps();
                });
            // Clearing the cache on game exit makes the next GetTotalDps compute it again.
            Singleton<EventManager>.Instance.AddListener(GlobalVar.CurrentRoot.rootGameObject, EM_Event.EVT_GAME_EXIT, Reset);
        }

        /// <summary>
        /// Must run after GlobalVar.Me.extData is loaded; otherwise the share count used in the DPS
        /// multiplier stays at its old value.
        /// </summary>
        public void Init()
        {
            cheatTimes = 0;
            shareTimes = GlobalVar.Me.extData.share_times;
        }

        public int GetShareTimes()
        {
            return shareTimes;
        }

        public void SetShareTimes(int value)
        {
            shareTimes = value; 
        }

        public string GetName()
        {
            return GlobalVar.Me.name;
        }

        public void SetName(string name)
        {
            GlobalVar.Me.name = name;
        }

        public void AddNameChangeNum(int num)
        {
            GlobalVar.Me.otherData.changeNum += num;
        }

        public int GetRegistTime()
        {
            return GlobalVar.Me.registerTime;
        }

        public static string GetTitleByLevel(int level)
        {
            return string.Empty;
        }

        /// <summary>
        /// Returns the ValidCode values as plain ints, measured with GameUtils.GetStringLength. For
        /// example, a length of 5 gives 1 (TooShort), 13 gives 2 (TooLong), and 6 to 12 inclusive
        /// gives 0.
        /// </summary>
        public static int IsPlayerNameValid(string name)
        {
            int length = GameUtils.GetStringLength(name);
            if (length < 6)
            {
                return 1;
            }
            if (length > 12)
            {
                return 2;
            }
            return 0;
        }

        public long GetId()
        {
            return GlobalVar.Me.id;
        }

        /// <summary>
        /// Builds a PVP role from a server record. roleIndex is fixed at 1. Dress and fashion
        /// weapon come from the fashion table, and the weapon model from the weapon advance level.
        /// Card entries are added in the order the server sends them.
        /// </summary>
        public PVPRoleInfo ServerFightInfo2PVPRoleInfo(cs.FightRoleInfo serverFightInfo)
        {
            PVPRoleInfo info = new PVPRoleInfo();
            info.name = serverFightInfo.playerInfo.name;
            info.roleIndex = 1;
            info.dressName = Fashion_info.Get(serverFightInfo.playerInfo.fashion_id).m3d;
            info.fashionWeaponName = Fashion_info.Get(serverFightInfo.playerInfo.fashion_id).weapon_m3d;
            // Horse models are looked up only for an advance level above zero; otherwise both
            // names are empty strings.
            if (serverFightInfo.playerInfo.horse_advance_level > 0)
            {
                info.horseDressName = Horse_info.Get(serverFightInfo.playerInfo.horse_advance_level).m3d;
                info.horseWeaponName = Horse_info.Get(serverFightInfo.playerInfo.horse_advance_level).weapon_m3d;
            }
            else
            {
                info.horseDressName = string.Empty;
                info.horseWeaponName = string.Empty;
            }
            info.weaponName = Weapon_info.Get(serverFightInfo.playerInfo.weapon_advance_level).m3d;
            info.attribute = new PVPAttribute();
            info.attribute.Set(PVP_ATTRIBUTE_TYPE.ATTACK, serverFightInfo.cardAttributeInfo.damage);
            // Multiplying by zero means the PVP defence attribute is always set to 0, whatever the
            // server sends.
            info.attribute.Set(PVP_ATTRIBUTE_TYPE.DEFENCE, serverFightInfo.cardAttributeInfo.defence * 0);
            info.attribute.Set(PVP_ATTRIBUTE_TYPE.DODGE_RATE, serverFightInfo.cardAttributeInfo.dodge);
            info.attribute.Set(PVP_ATTRIBUTE_TYPE.HP, serverFightInfo.cardAttributeInfo.hp);
            info.attribute.Set(PVP_ATTRIBUTE_TYPE.CRIT_RATE, serverFightInfo.cardAttributeInfo.crit);
            // Critical hurt rate comes from the game constant, not from the server record.
            info.attribute.Set(PVP_ATTRIBUTE_TYPE.CRIT_HURT_RATE, GameConst_info.GetIntValue("PVP_CRIT_HURT_RATE"));
            for (int i = 0; i < serverFightInfo.cardSimpleInfo.Count; i++)
            {
                info.AddCard(Card_info.Get(serverFightInfo.cardSimpleInfo[i].id));
            }
            return info;
        }

        /// <summary>
        /// Computes lazily. If the real result is zero, the cache stays at zero and every call
        /// recomputes.
        /// </summary>
        public BigInteger GetTotalDps()
        {
            //未计算总DPS时
            if (_maxDps == 0)
                this.CalcTotalDps();

            return _maxDps;
        }

        /// <summary>
        /// Runs allATK through CalcTotalDps and then CalcTotalDpsWithBuff. The cache and
        /// StatisticsData.SetMaxDps are updated whenever the result differs from the cached value,
        /// whether it has gone up or down.
        /// </summary>
        public void CalcTotalDps()
        {
            BigInteger dps = Singleton<EquipData>.Instance.allATK;
            dps = CalcTotalDps(dps);
            dps = CalcTotalDpsWithBuff(dps);

            if (_maxDps != dps)
            {
                _maxDps = dps;
                Singleton<StatisticsData>.Instance.SetMaxDps(dps);
            }
        }

        /// <summary>
        /// Each source adds a bonus as a (1 + ratio) factor, so a ratio of 0 leaves the value
        /// unchanged. For example, 1000 attack with a soul ratio of 0.5 and all other ratios 0
        /// gives 1500.
        /// </summary>
        public static BigInteger CalcTotalDps(BigInteger dps)
        {
            dps *= (1 + Singleton<StatisticsData>.Instance.GetSoulRatio());
            dps *= (1 + Singleton<AchievementData>.Instance.GetDpsAddRatio());
            dps *= (1 + Singleton<TaskData>.Instance.GetDpsAddRatio());
            dps *= (1 + Singleton<PetData>.Instance.GetDpsAddRatio(0));
            dps *= (1 + Singleton<PetData>.Instance.GetUpNum(1));
            


            return dps;
        }

        /// <summary>
        /// Applies a second set of (1 + ratio) factors. Because it is static, other callers can run
        /// it on any base value; it still reads the PlayerData singleton for share times.
        /// </summary>
        public static BigInteger CalcTotalDpsWithBuff(BigInteger dps)
        {
            dps *= (1 + Singleton<FashionData>.Instance.GetTotalPVEAddRatio());
            dps *= (1 + Singleton<RebornData>.Instance.GetDpsAddRatio());
            dps *= (1 + Singleton<CardData>.Instance.GetDpsAddRatio());
            // The guild enchantment value is used as a direct factor rather than 1 + ratio, so a
            // return of 0 makes the whole result 0.
            dps *= Singleton<GuildData>.Instance.GetEnchantmentAttackDPS();
            dps *= (1 + Singleton<BuffData>.Instance.GetDpsAddRatio());
            dps *= (1 + Singleton<BuffData>.Instance.GetDpsAddRatioMonthCard());
            // Each share adds HOLIDAY_SHARE_ATTACK_RATIO to the factor. For example, 3 shares at
            // 0.1 give 1.3.
            dps *= (1 + Singleton<PlayerData>.Instance.GetShareTimes() * GameConst_info.GetValue("HOLIDAY_SHARE_ATTACK_RATIO"));
            dps *= (1 + Singleton<WeaponData>.Instance.GetTotalWeaponAddRatio());
            // The skill bonus applies only in level PVE or box-boss fights, so the cached DPS
            // depends on which fight mode was active when it was computed.
            if (Singleton<FightManager>.Instance.isLevelPVE || Singleton<FightManager>.Instance.isBoxBossFight)
            {        
                dps *= (1 + Singleton<SkillData>.Instance.GetDpsAddRatio());
            }
            return dps;
        }

        /// <summary>
        /// Uses a logarithmic scale instead of the multiplier chain. The base-10 log of allATK, as
        /// an Int64, is multiplied by 30, square-rooted and scaled by ENDLESS_HURT_RATIO. For
        /// example, a log of 6 gives sqrt(180) ≈ 13.4, and with a ratio of 10 the cast to long
        /// gives 134.
        /// </summary>
        public BigInteger GetWarpathTotalDPS()
        {
            BigInteger dps = Singleton<EquipData>.Instance.allATK;

            BigInteger ret = BigInteger.Log(dps, 10);

            var l = BigInteger.ToInt64(ret);

            l = (long)(UnityEngine.Mathf.Pow(l * 30, 0.5f) * GameConst_info.GetIntValue("ENDLESS_HURT_RATIO"));

            // The long cast truncates, so a small attack (for example a log of 0) would give 0;
            // the result is raised to at least 1.
            if (l == 0)
                l = 1;

            return new BigInteger(l);
        }

        /// <summary>
        /// The parameter is ignored; the signature matches the EVT_GAME_EXIT listener.
        /// </summary>
        public void Reset(object param)
        {
            _maxDps = 0;
        }

        #region ReportCheat
        /// <summary>
        /// Sends the JSON report together with the NetManager's current time and the numeric cheat
        /// type.
        /// </summary>
        public void ReportCheat(CheatType type)
        {
            string str = FormatReportString(type);

            C2S_ReportCheat msg = new C2S_ReportCheat
            {
                tm = Singleton<NetManager>.Instance.time,
                cheatType = (int)type,
                info = str,
            };

            Singleton<NetManager>.Instance.Send(msg);
        }

        public void CheatWarning()
        {
            string desc = Singleton<LangData>.Instance.Get("client_lang_info_name_Cheat_Detected");
            string title = Singleton<LangData>.Instance.Get("client_lang_info_name_Cheat_Warning");
            // Whatever the player answers in the tip, the callback quits the application.
            Singleton<PopManager>.Instance.ShowTip(desc, title, result => { Application.Quit(); });
        }

        /// <summary>
        /// Each value is read in its own try/catch, and a failure stores the shortened exception
        /// message instead. Reading curDps may itself call CalcTotalDps, which can update
        /// StatisticsData before maxDps is read a few steps later.
        /// </summary>
        private string FormatReportString(CheatType type)
        {
            ReportData data = new ReportData();
            data.cheatType = (int)type;
            data.cheatDesc = CheatDesc[(int)type];
            data.device = Lorvoto.Lorvoto.Instance.GetDeviceId();

            try
            {
                data.money = Singleton<MoneyData>.Instance.GetMoney().ToString();
            }
            catch (Exception ex)
            {
                data.money = ProcMessage(ex.Message);
            }

            try
            {
                data.gold = Singleton<MoneyData>.Instance.GetGold().ToEString();
            }
            catch (Exception ex)
            {
                data.gold = ProcMessage(ex.Message);
            }

            try
            {
                data.curLevel = Singleton<LevelData>.Instance.GetCurLevel().ToString();
            }
            catch (Exception ex)
            {
                data.curLevel = ProcMessage(ex.Message);
            }

            try
            {
                data.maxLevel = Singleton<StatisticsData>.Instance.GetMaxLevel().ToString();
            }
            catch (Exception ex)
            {
                data.maxLevel = ProcMessage(ex.Message);
            }

            try
            {
                data.totalCharge = GlobalVar.Me.totalCharge.ToString();
            }
            catch (Exception ex)
            {
                data.totalCharge = ProcMessage(ex.Message);
            }

            try
            {
                data.runic = Singleton<MoneyData>.Instance.GetRunic().ToString();
            }
            catch (Exception ex)
            {
                data.runic = ProcMessage(ex.Message);
            }

            try
            {
                data.stone = Singleton<MoneyData>.Instance.GetStone().ToString();
            }
            catch (Exception ex)
            {
                data.stone = ProcMessage(ex.Message);
            }

            try
            {
                data.soul = Singleton<MoneyData>.Instance.GetSoul().ToString();
            }
            catch (Exception ex)
            {
                data.soul = ProcMessage(ex.Message);
            }

            try
            {
                data.quintessence = Singleton<MoneyData>.Instance.GetQuintessence().ToString();
            }
            catch (Exception ex)
            {
                data.quintessence = ProcMessage(ex.Message);
            }

            try
            {
                data.sprite = Singleton<MoneyData>.Instance.GetSprite().ToString();
            }
            catch (Exception ex)
            {
                data.sprite = ProcMessage(ex.Message);
            }

            try
            {
                data.honor = Singleton<MoneyData>.Instance.GetHonour().ToString();
            }
            catch (Exception ex)
            {
                data.honor = ProcMessage(ex.Message);
            }

            try
            {
                data.life = Singleton<MoneyData>.Instance.GetLife().ToString();
            }
            catch (Exception ex)
            {
                data.life = ProcMessage(ex.Message);
            }

            try
            {
                data.cardFightPoint = Singleton<CardData>.Instance.GetTotalCE().ToString();
            }
            catch (Exception ex)
            {
                data.cardFightPoint = ProcMessage(ex.Message);
            }

            try
            {
                data.curDps = Singleton<PlayerData>.Instance.GetTotalDps().ToEString();
            }
            catch (Exception ex)
            {
                data.curDps = ProcMessage(ex.Message);
            }

            try
            {
                // GetMaxDps is stored as returned, with no conversion, unlike the other fields.
                data.maxDps = Singleton<StatisticsData>.Instance.GetMaxDps();
            }
            catch (Exception ex)
            {
                data.maxDps = ProcMessage(ex.Message);
            }

            try
            {
                data.petLevel = Singleton<PetData>.Instance.GetLv().ToString();
            }
            catch (Exception ex)
            {
                data.petLevel = ProcMessage(ex.Message);
            }

            try
            {
                data.weaponLevel = Singleton<WeaponData>.Instance.GetWeaponAdvanceLevel().ToString();
            }
            catch (Exception ex)
            {
                data.weaponLevel = ProcMessage(ex.Message);
            }

            data.magics = new List<MagicReportInfo>();

            // Only a strictly higher level replaces the kept entry. If several magics share the
            // top level, the first one stays; if none has a level above 0, the list stays empty.
            int maxLv = 0;
            foreach(var m in GlobalVar.Me.magicData.magics)
            {
                if (m.level > maxLv)
                {
                    maxLv = m.level;
                    var mi = new MagicReportInfo();
                    mi.id = m.id.ToString();
                    try
                    {
                        mi.level = Singleton<EquipData>.Instance.GetLv(m.id).ToString();
                    }
                    catch (Exception ex)
                    {
                        mi.level = ProcMessage(ex.Message);
                    }
                    mi.id = m.id.ToString();
                    try
                    {
                        mi.star = Singleton<EquipData>.Instance.GetStarLv(m.id).ToString();
                    }
                    catch (Exception ex)
                    {
                        mi.star = ProcMessage(ex.Message);
                    }

                    data.magics.Clear();
                    data.magics.Add(mi);
                }
                
            }

            // The JSON is logged before it is returned.
            var str = JsonUtility.ToJson(data);
            Debuger.Log(str);
            return str;
        }

        string GetShorErrString(string str)
        {
            // Any message containing "A null value" is reduced to "null"; other messages pass
            // through unchanged.
            if (str.Contains("A null value"))
                return "null";

            return str;
        }

        string ProcMessage(string str)
        {
            // Simply forwards to GetShorErrString.
            return GetShorErrString(str);
        }
        #endregion

        /// <summary>
        /// 向服务器发同步时间信息
        /// </summary>
        public void Send_C2S_SyncTime()
        {
            cs.C2S_SyncTime data = new C2S_SyncTime();
            // Sends the client's local time from TimeUtils to the server.
            data.client_time = TimeUtils.Instance.localTime;
            Singleton<NetManager>.Instance.Send(data);
        }

        #region 角色数据错误上报
        /// <summary>
        /// 角色数据错误上报
        /// </summary>
        /// <param name="msg"></param>
        public void ReportDataError(string msg)
        {
            // Null or empty messages are dropped without sending anything.
            if (msg == null || msg == string.Empty)
            {
                return;
            }

            // Builds one "[key]:value" line per field, each ended with CRLF.
            string content = "[account]:" + Lorvoto.Lorvoto.Instance.Account + "\r\n";
            content += "[name]:" + GetName() + "\r\n";
            content += "[unid]:" + GlobalVar.Me.unid + "\r\n";
            content += "[device]:" + Lorvoto.Lorvoto.Instance.GetDeviceId() + "\r\n";

            content += "[version]:" + Singleton<AssetManager>.Instance.LoadingConfig.version + "\r\n";
            content += "[type]:Data Error" + "\r\n";
            content += "[message]:" + msg + "\r\n";

            // The whole text is Base64-encoded before SubmitReport receives it.
            content = FormatBase64(content);

            Lorvoto.Lorvoto.Instance.SubmitReport(content);
        }

        private string FormatBase64(string str)
        {
            // Encodes the text as UTF-8 bytes before Base64, so for example "ab" becomes "YWI=".
            byte[] bytes = Encoding.UTF8.GetBytes(str);
            string result = Convert.ToBase64String(bytes);
            return result;
        }
        #endregion

        #region 时间异常处理
        public void TimeCheatingNotMaxTimes(int timeDis)
        {
        }

        //服务器验证作弊
        public void ReportTimeCheatingOnly()
        {
            // Only sends a TimeCheat report; the player gets no warning and the game is not
            // closed.
            ReportCheat( CheatType.TimeCheat);
        }

        //再次请求时候主线程抛出指定异常
        public void ReportTimeCheatingAndWarning()
        {
            // Nothing in this method catches the exception, so it passes to the caller with the
            // message "time_cheating".
            throw new Exception("time_cheating");
        }
        #endregion

    }
}

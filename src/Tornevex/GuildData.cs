/*
 * Holds the player's guild state. Most accessors read or write fields of GlobalVar.Me.guildData.
 * Two public fields keep temporary guild and member info, which ClearTempData resets. Helpers
 * close the guild panels and derive enchantment attack bonus and experience figures from level,
 * design tables and other data singletons.
 */
namespace Tornevex
{
    using cs;
    using UnityEngine;
    using UnityEngine.UI;

    public class GuildData : Singleton<GuildData>
    {
        public cs.GuildInfo guildInfo;
        public GuildMemberInfo guildMemberInfo;

        /// <summary>
        /// Copies only id, flag and name into the player's guild record. The guildInfo field is not
        /// assigned, because the parameter shadows it.
        /// </summary>
        public void SetGuildInfo(cs.GuildInfo guildInfo)
        {

            this.SetGuildId(guildInfo.id);
            this.SetGuildFlag(guildInfo.flag);
            this.setGuildName(guildInfo.name);

        }

        public void SetGuildId(long guild_id)
        {
            GlobalVar.Me.guildData.id = guild_id;
        }

        public long GetGuildId()
        {
            return GlobalVar.Me.guildData.id;
        }

        public void setGuildName(string guild_name)
        {
            GlobalVar.Me.guildData.name = guild_name;
        }

        public string GetGuildName()
        {
            return GlobalVar.Me.guildData.name;
        }

        public void SetGuildFlag(int guild_flag)
        {
            GlobalVar.Me.guildData.flag = guild_flag;
        }
        public int GetGuildFlag()
        {
            return GlobalVar.Me.guildData.flag;
        }

        public int GetDemandCdTime()
        {
            return GlobalVar.Me.guildData.demandCdTime;
        }

        public void SetEnchantmentExp(int exp)
        {
            GlobalVar.Me.guildData.enchantmentExp = exp;
        }
        public int GetEnchantmentExp()
        {
            return GlobalVar.Me.guildData.enchantmentExp;
        }

        public void SetEnchantmentLevel(int level)
        {
            GlobalVar.Me.guildData.enchantmentLevel = level;
        }
        public int GetEnchantmentLevel()
        {
            return GlobalVar.Me.guildData.enchantmentLevel;
        }

        public void SetLastExitTime(int time)
        {
            GlobalVar.Me.guildData.lastExitTime = time;
        }
        public int GetLastExitTime()
        {
            return GlobalVar.Me.guildData.lastExitTime;
        }

        /// <summary>
        /// Resets only the two temporary fields; the player's guild record is untouched.
        /// </summary>
        public void ClearTempData()
        {
            guildInfo = null;
            guildMemberInfo = null;
        }

        /// <summary>
        /// Pops the main guild panel from the menu layer and six guild sub-panels from the UI
        /// layer.
        /// </summary>
        public void CloseAllGuildView()
        {
            GlobalVar.LayerMenu.PopPanel<UIGuild>();
            GlobalVar.LayerUI.PopPanel<UIGuildDetail>();
            GlobalVar.LayerUI.PopPanel<UIGuildPlayerDetail>();
            GlobalVar.LayerUI.PopPanel<UIGuildApply>();
            GlobalVar.LayerUI.PopPanel<UIGuildDemandCard>();
            GlobalVar.LayerUI.PopPanel<UIGuildDemandCardLog>();
            GlobalVar.LayerUI.PopPanel<UIGuildDemandCardSelect>();
        }

        public BigInteger GetEnchantmentAttackDPS()
        {
            int curEnchanmentLevel = this.GetEnchantmentLevel();
            BigInteger attDPS = PubDesign.GetEnchantmentAttackAdd(curEnchanmentLevel);
            // Scales the level's base attack bonus by one plus the horse skill ratio for guild
            // enchantment at that level. The sum is cast to BigInteger before multiplying.
            attDPS *= (BigInteger)(1d + Singleton<HorseData>.Instance.GetHorseSkillRatio(EM_HorseSKillType.GUILD_ENCHANTMENT_LEVEL, curEnchanmentLevel));
            return attDPS;
        }

        public string GetEnchantmentAttackDPSStr()
        {
            // Uses only the base bonus, without the horse skill ratio applied in
            // GetEnchantmentAttackDPS.
            BigInteger attDPS = PubDesign.GetEnchantmentAttackAdd(this.GetEnchantmentLevel());
            // Subtracts 1 before formatting, so the string shows only the part of the value above
            // 1.
            return GameUtils.Number2Percent(attDPS - 1, 1000);
        }

        public int GetNextEnchantmentExp(int level)
        {
            // Looks up the experience for the level after the given one; for level 3 the key is
            // GUILD_SHENGBEI_LEVEL_EXP(4).
            string key = string.Format("GUILD_SHENGBEI_LEVEL_EXP({0})", level + 1);
            return GameConst_info.GetIntValue(key, null);
        }

        public int GetTotalCurEnchantmentExp()
        {
            // Adds the player's quintessence from MoneyData to the stored enchantment experience.
            int exp = this.GetEnchantmentExp() + Singleton<MoneyData>.Instance.GetQuintessence();
            return exp;
        }
    }
}

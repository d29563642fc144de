/*
 * Reacts to guild server messages by updating GuildData or adding weapon-task progress in
 * WeaponTaskData. Apply and push-join store the received guild info. A kick resets the local guild
 * identity and dispatches EVT_GUILD_INFO. The card, sign and war-path replies each add one task
 * count when ret is 0. Every handler routes to its static XLua hotfix first and skips the C# body
 * when one is bound.
 */
using UnityEngine;
using XLua;


namespace Tornevex
{
    public class GuildHandler : HandlerBase
    {
        /// <summary>
        /// These fields are static, so a bound hotfix applies to every GuildHandler instance.
        /// </summary>
        private static XLua.DelegateBridge _c__Hotfix0_ctor;
        private static XLua.DelegateBridge __Hotfix0_on_S2C_GuildApply;
        private static XLua.DelegateBridge __Hotfix0_on_S2C_GuildPushJoin;
        private static XLua.DelegateBridge __Hotfix0_on_S2C_GuildKickMsg;
        private static XLua.DelegateBridge __Hotfix0_on_S2C_GuildDemandCard;
        private static XLua.DelegateBridge __Hotfix0_on_S2C_GuildGiveCard;
        private static XLua.DelegateBridge __Hotfix0_on_S2C_GuildSign;
        private static XLua.DelegateBridge __Hotfix0_on_S2C_WarPathStart;




        public GuildHandler()
        {
            XLua.DelegateBridge _gen_ret2 = _c__Hotfix0_ctor;
            if ( _gen_ret2 != null ) 
            {
                _gen_ret2.__Gen_Delegate_Imp4(this);
                return;
            }

        }




        public void on_S2C_GuildApply(cs.S2C_GuildApply data)
        {
            XLua.DelegateBridge _gen_ret2 = __Hotfix0_on_S2C_GuildApply;
            if ( _gen_ret2 != null ) 
            {
                _gen_ret2.__Gen_Delegate_Imp12(this, data);
                return;
            }

            // This log runs on every call, before the guildInfo check.
            Debuger.Log("[on_S2C_GuildApply] S2C_GuildApply");
            // The info is stored only when present; a reply without guildInfo is logged and leaves
            // GuildData as it is.
            if (data.guildInfo != null)
            {
                Debuger.Log("[on_S2C_GuildApply] S2C_GuildApply" + data.guildInfo.ToString());
                Singleton<GuildData>.Instance.SetGuildInfo(data.guildInfo);
            }
        }

        public void on_S2C_GuildPushJoin(cs.S2C_GuildPushJoin data)
        {
            XLua.DelegateBridge _gen_ret2 = __Hotfix0_on_S2C_GuildPushJoin;
            if ( _gen_ret2 != null ) 
            {
                _gen_ret2.__Gen_Delegate_Imp12(this, data);
                return;
            }

            // 已加入公会
            Singleton<GuildData>.Instance.SetGuildInfo(data.guildInfo);
        }

        // 被踢
        public void on_S2C_GuildKickMsg(cs.S2C_GuildKickMsg data)
        {
            XLua.DelegateBridge _gen_ret2 = __Hotfix0_on_S2C_GuildKickMsg;
            if ( _gen_ret2 != null ) 
            {
                _gen_ret2.__Gen_Delegate_Imp12(this, data);
                return;
            }

            // Temp data is cleared, the id is reset to 0 and the name is cleared, all before the
            // dispatch. This way, listeners of EVT_GUILD_INFO see the left-guild state.
            Singleton<GuildData>.Instance.ClearTempData();
            Singleton<GuildData>.Instance.SetGuildId(0);
            Singleton<GuildData>.Instance.setGuildName(string.Empty);
            // 刷新
            Singleton<EventManager>.Instance.Dispatch(EM_Event.EVT_GUILD_INFO);
        }

        // 财务员索要
        public void on_S2C_GuildDemandCard(cs.S2C_GuildDemandCard data)
        {
            XLua.DelegateBridge _gen_ret2 = __Hotfix0_on_S2C_GuildDemandCard;
            if ( _gen_ret2 != null ) 
            {
                _gen_ret2.__Gen_Delegate_Imp12(this, data);
                return;
            }

            // Only ret 0 counts toward BlagDebris; other replies change nothing and dispatch no
            // event.
            if (data.ret == 0)
            {
                Singleton<WeaponTaskData>.Instance.AddWeaponTaskTimes(WeaponTaskData.Em_TType.BlagDebris, 1);
            }
        }

        // 财务员给予
        public void on_S2C_GuildGiveCard(cs.S2C_GuildGiveCard data)
        {
            XLua.DelegateBridge _gen_ret2 = __Hotfix0_on_S2C_GuildGiveCard;
            if ( _gen_ret2 != null ) 
            {
                _gen_ret2.__Gen_Delegate_Imp12(this, data);
                return;
            }

            // Follows the same rule as the demand reply, counting one GiveDebris per reply with
            // ret 0.
            if (data.ret == 0)
            {
                Singleton<WeaponTaskData>.Instance.AddWeaponTaskTimes(WeaponTaskData.Em_TType.GiveDebris, 1);
            }
        }

        public void on_S2C_GuildSign(cs.S2C_GuildSign data)
        {
            XLua.DelegateBridge _gen_ret2 = __Hotfix0_on_S2C_GuildSign;
            if ( _gen_ret2 != null ) 
            {
                _gen_ret2.__Gen_Delegate_Imp12(this, data);
                return;
            }

            // Adds one GuildSigned task count per reply with ret 0.
            if (data.ret == 0)
            {
                Singleton<WeaponTaskData>.Instance.AddWeaponTaskTimes(WeaponTaskData.Em_TType.GuildSigned, 1);
            }
        }

        // 军团战开启
        public void on_S2C_WarPathStart(cs.S2C_WarPathStart data)
        {
            XLua.DelegateBridge _gen_ret2 = __Hotfix0_on_S2C_WarPathStart;
            if ( _gen_ret2 != null ) 
            {
                _gen_ret2.__Gen_Delegate_Imp12(this, data);
                return;
            }

            // A ret of 0 adds one GuildBOSS weapon-task count; no GuildData field is touched here.
            if (data.ret == 0)
            {
                Singleton<WeaponTaskData>.Instance.AddWeaponTaskTimes(WeaponTaskData.Em_TType.GuildBOSS, 1);
            }
        }
    }
}

/*
 * Keeps the client's guild-war state in GuildWarData current from server pushes. Each push handler
 * logs its message name, writes the received fields into the GuildWarData singleton, and then
 * dispatches a matching EM_Event. Some events carry a payload, such as the team info, city or team
 * index. Because the data is written first, listeners can read values that are already stored. The
 * GuildWarGo reply stores nothing and shows a float tip instead, and a bound XLua hotfix for any
 * method replaces its whole body.
 */
using UnityEngine;
using XLua;


namespace Tornevex
{
    public class GuildWarHandler : HandlerBase
    {
        /// <summary>
        /// These fields are static per method, so a bound hotfix affects all GuildWarHandler
        /// instances.
        /// </summary>
        private static XLua.DelegateBridge _c__Hotfix0_ctor;
        private static XLua.DelegateBridge __Hotfix0_on_S2C_GuildWarPushWarState;
        private static XLua.DelegateBridge __Hotfix0_on_S2C_GuildWarPushStart;
        private static XLua.DelegateBridge __Hotfix0_on_S2C_GuildWarPushTeamInfo;
        private static XLua.DelegateBridge __Hotfix0_on_S2C_GuildWarPushCityChange;
        private static XLua.DelegateBridge __Hotfix0_on_S2C_GuildWarPushProduction;
        private static XLua.DelegateBridge __Hotfix0_on_S2C_GuildWarPushTeamMorale;
        private static XLua.DelegateBridge __Hotfix0_on_S2C_GuildWarPushWarValue;
        private static XLua.DelegateBridge __Hotfix0_on_S2C_GuildWarGo;

        public GuildWarHandler()
        {
            XLua.DelegateBridge _gen_ret2 = _c__Hotfix0_ctor;
            if ( _gen_ret2 != null ) 
            {
                _gen_ret2.__Gen_Delegate_Imp4(this);
                return;
            }

        }

        public void on_S2C_GuildWarPushWarState(cs.S2C_GuildWarPushWarState data)
        {
            XLua.DelegateBridge _gen_ret2 = __Hotfix0_on_S2C_GuildWarPushWarState;
            if ( _gen_ret2 != null ) 
            {
                _gen_ret2.__Gen_Delegate_Imp12(this, data);
                return;
            }

            Debuger.Log("[on_S2C_GuildWarPushWarState] S2C_GuildWarPushWarState");

            // All three state infos are written before CheckCurGuildWarStage is called.
            // EVT_GUILDWAR_PUSH_STAGE_STATUS is dispatched only after that call.
            Singleton<GuildWarData>.Instance.SetRewardStateInfo(data.reward_stateInfo);
            Singleton<GuildWarData>.Instance.SetApplyStateInfo(data.apply_stateInfo);
            Singleton<GuildWarData>.Instance.SetFightStateInfo(data.fight_stateInfo);

            Singleton<GuildWarData>.Instance.CheckCurGuildWarStage();

            Singleton<EventManager>.Instance.Dispatch(EM_Event.EVT_GUILDWAR_PUSH_STAGE_STATUS);
        }

        public void on_S2C_GuildWarPushStart(cs.S2C_GuildWarPushStart data)
        {
            XLua.DelegateBridge _gen_ret2 = __Hotfix0_on_S2C_GuildWarPushStart;
            if ( _gen_ret2 != null ) 
            {
                _gen_ret2.__Gen_Delegate_Imp12(this, data);
                return;
            }

            Debuger.Log("[on_S2C_GuildWarPushStart] S2C_GuildWarPushStart");
            // A missing fight_stateInfo keeps the stored one. Even so, the stage is still set to
            // STAGE_FIGHT and the start event still fires.
            if (data.fight_stateInfo != null)
            {
                Singleton<GuildWarData>.Instance.SetFightStateInfo(data.fight_stateInfo);
            }
            Singleton<GuildWarData>.Instance.SetCurStage(cs.EM_GuildWarStage.STAGE_FIGHT);

            Singleton<EventManager>.Instance.Dispatch(EM_Event.EVT_GUILDWAR_PUSH_START);
        }

        public void on_S2C_GuildWarPushTeamInfo(cs.S2C_GuildWarPushTeamInfo data)
        {
            XLua.DelegateBridge _gen_ret2 = __Hotfix0_on_S2C_GuildWarPushTeamInfo;
            if ( _gen_ret2 != null ) 
            {
                _gen_ret2.__Gen_Delegate_Imp12(this, data);
                return;
            }

            Debuger.Log("[on_S2C_GuildWarPushTeamInfo] S2C_GuildWarPushTeamInfo");
            // The slot index is taken from team_info itself. The same object goes out as the event
            // payload, so listeners get the exact info just stored.
            Singleton<GuildWarData>.Instance.SetMyTeamSimpleInfo(data.team_info.index, data.team_info);

            Singleton<EventManager>.Instance.Dispatch(EM_Event.EVT_GUILDWAR_PUSH_TEAM_INFO, data.team_info);
        }

        public void on_S2C_GuildWarPushCityChange(cs.S2C_GuildWarPushCityChange data)
        {
            XLua.DelegateBridge _gen_ret2 = __Hotfix0_on_S2C_GuildWarPushCityChange;
            if ( _gen_ret2 != null ) 
            {
                _gen_ret2.__Gen_Delegate_Imp12(this, data);
                return;
            }

            Debuger.Log("[on_S2C_GuildWarPushCityChange] S2C_GuildWarPushCityChange");
            // 流宁
            Singleton<GuildWarData>.Instance.SetLnCity(data.ln_city);
            // 荆湖
            Singleton<GuildWarData>.Instance.SetJhCity(data.jh_city);
            // 普通城
            Singleton<GuildWarData>.Instance.SetNormalCitySimpleInfoByCityId(data.city);

            // Only data.city is sent with the event. The ln and jh cities stored just above are
            // reachable only through GuildWarData.
            Singleton<EventManager>.Instance.Dispatch(EM_Event.EVT_GUILDWAR_PUSH_CITY_INFO, data.city);
        }

        public void on_S2C_GuildWarPushProduction(cs.S2C_GuildWarPushProduction data)
        {
            XLua.DelegateBridge _gen_ret2 = __Hotfix0_on_S2C_GuildWarPushProduction;
            if ( _gen_ret2 != null ) 
            {
                _gen_ret2.__Gen_Delegate_Imp12(this, data);
                return;
            }

            Debuger.Log("[on_S2C_GuildWarPushProduction] S2C_GuildWarPushProduction");

            // Both counts are passed to GuildWarData before EVT_GUILDWAR_PUSH_PRODUCTION fires,
            // and that event carries no payload.
            Singleton<GuildWarData>.Instance.SetLnNum(data.ln_num);
            Singleton<GuildWarData>.Instance.SetJhNum(data.jh_num);

            Singleton<EventManager>.Instance.Dispatch(EM_Event.EVT_GUILDWAR_PUSH_PRODUCTION);
        }

        public void on_S2C_GuildWarPushTeamMorale(cs.S2C_GuildWarPushTeamMorale data)
        {
            XLua.DelegateBridge _gen_ret2 = __Hotfix0_on_S2C_GuildWarPushTeamMorale;
            if ( _gen_ret2 != null ) 
            {
                _gen_ret2.__Gen_Delegate_Imp12(this, data);
                return;
            }

            Debuger.Log("[on_S2C_GuildWarPushTeamMorale] S2C_GuildWarPushTeamMorale");
            // Morale is stored under data.index. Only that index is passed with the event, not the
            // morale value.
            Singleton<GuildWarData>.Instance.SetTeamMorale(data.index, data.morale);

            Singleton<EventManager>.Instance.Dispatch(EM_Event.EVT_GUILDWAR_PUSH_TEAM_MORALE, data.index);
        }

        public void on_S2C_GuildWarPushWarValue(cs.S2C_GuildWarPushWarValue data)
        {
            XLua.DelegateBridge _gen_ret2 = __Hotfix0_on_S2C_GuildWarPushWarValue;
            if ( _gen_ret2 != null ) 
            {
                _gen_ret2.__Gen_Delegate_Imp12(this, data);
                return;
            }

            Debuger.Log("[on_S2C_GuildWarPushWarValue] S2C_GuildWarPushWarValue");
            // Total and daily war values are both stored before the event, which carries no
            // payload.
            Singleton<GuildWarData>.Instance.SetTotalWarValue(data.total_war_value);
            Singleton<GuildWarData>.Instance.SetDailyWarValue(data.daily_war_value);

            Singleton<EventManager>.Instance.Dispatch(EM_Event.EVT_GUILDWAR_PUSH_WAR_VALUE);
        }

        public void on_S2C_GuildWarGo(cs.S2C_GuildWarGo data)
        {
            XLua.DelegateBridge _gen_ret2 = __Hotfix0_on_S2C_GuildWarGo;
            if ( _gen_ret2 != null ) 
            {
                _gen_ret2.__Gen_Delegate_Imp12(this, data);
                return;
            }

            Debuger.Log("[on_S2C_GuildWarGo] S2C_GuildWarGo");
            // A reply with ret 0 only shows the localized client_lang_info_name_Operate_Success
            // tip, and no guild-war data changes. Other ret values produce no client response
            // here.
            if (data.ret == 0)
            {
                Singleton<PopManager>.Instance.ShowFloatTip(Singleton<LangData>.Instance.Get("client_lang_info_name_Operate_Success"));
            }
        }
    }
}

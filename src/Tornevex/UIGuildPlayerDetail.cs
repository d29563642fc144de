/*
 * Shows one guild member's profile and the guild actions the viewer may take on that member.
 * OnInit stores the viewer's rank, the member and the guild name, then asks the server for the
 * member's player info. The view is built only when on_S2C_ArenaLoadPlayerInfo delivers that info.
 * InitView fills texts, models and partner icons, then chooses the visible buttons from both ranks
 * and, for impeach, the target's offline time. Each button opens a confirmation tip whose callback
 * sends a request, and the matching response handler reports success, broadcasts an event and
 * closes the panel.
 */
using cs;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Tornevex
{
    public class UIGuildPlayerDetail : UIPanel
    {
        /// <summary>
        /// Rank of the viewer, not of the member shown. It selects which branch of the button rules
        /// in InitView applies.
        /// </summary>
        private GuildDetailType viewType;
        /// <summary>
        /// Set only by a successful on_S2C_ArenaLoadPlayerInfo. InitView reads it without a null
        /// check, so InitView must not run before that reply.
        /// </summary>
        private PlayerDetailInfo playerDetailInfo;
        /// <summary>
        /// The member being viewed. Its player_id goes into the info, transfer, appoint and kick
        /// requests.
        /// </summary>
        private GuildMemberInfo guildMemberInfo;
        /// <summary>
        /// Held already localized, because OnInit passes it through GetServerLang before storing
        /// it.
        /// </summary>
        private string guildName;

        private ScrollViewAsync scrollViewAsync;
        /// <summary>
        /// Partner ids of the viewed player. FillBBUnit reads them by position.
        /// </summary>
        private List<int> BBList;

        protected override void InitPrefabPath()
        {
            prefab_path = "UI/Guild/";
            prefab_name = "UIGuildUser";
        }

        /// <summary>
        /// Each button name in the prefab is wired to a handler that shows a confirmation tip
        /// first, except Close, which closes the panel at once.
        /// </summary>
        protected override void BindListeners()
        {
            this.BindListener("Btn_Close", new System.Action(OnBtnClose));
            this.BindListener("Btn_TransAdmin", new System.Action(BtnBtnTransAdmin));
            this.BindListener("Btn_CancelAppiont", new System.Action(OnBtnCancelAppiont));
            this.BindListener("Btn_Appiont", new System.Action(OnBtnAppiont));
            this.BindListener("Btn_Impeach", new System.Action(OnBtnImpeach));
            this.BindListener("Btn_Kick", new System.Action(OnBtnKick));
        }

        /// <summary>
        /// Entry point for opening the panel. Nothing is drawn here; the view stays at the prefab's
        /// defaults until the server answers the request sent by loadData.
        /// </summary>
        public virtual void OnInit(GuildDetailType viewType, GuildMemberInfo guildMemberInfo, string guildName)
        {
            Debuger.Log("[UIGuildPlayerDetail OnInit]");
            this.viewType = viewType;
            this.guildMemberInfo = guildMemberInfo;
            this.guildName = Singleton<LangData>.Instance.GetServerLang(guildName);
            this.loadData();
        }

        /// <summary>
        /// Stamps the request with the net manager's sequence number and time, as every request
        /// sent by this panel does.
        /// </summary>
        private void loadData()
        {
            Debuger.Log("[UIGuildPlayerDetail] C2S_GuildSetApplyAuto");
            var req = new cs.C2S_ArenaLoadPlayerInfo();
            req.oseq = Singleton<NetManager>.Instance.oseq;
            req.tm = Singleton<NetManager>.Instance.time;
            req.player_id = this.guildMemberInfo.player_id;

            Singleton<NetManager>.Instance.Send(req);
        }

        protected override void OnStart()
        {
            Debuger.Log("[UIGuildPlayerDetail] OnStart");
        }

        /// <summary>
        /// Mixes guild data from guildMemberInfo (name, position, contribution, member level) with
        /// server data from playerDetailInfo (level, last login, models, partners).
        /// </summary>
        private void InitView()
        {
            this.SetTextValue("Text_PlayerName", guildMemberInfo.player_name);
            this.SetTextValue("Text_GuildName", this.guildName);
            // The position number is appended to a language key, so each position value needs its
            // own entry in the language table.
            string strPost = Singleton<LangData>.Instance.Get("client_lang_info_name_Guild_Position_" + guildMemberInfo.position);
            this.SetTextValue("Text_Position", strPost);
            this.SetTextValue("Panel_Info/Text_Contribution", guildMemberInfo.person_exp);
            string strLv = Singleton<LangData>.Instance.Get("client_lang_info_name_Guild_Member_Level");
            strLv = string.Format(strLv, guildMemberInfo.person_level);
            this.SetTextValue("Panel_Info/Text_MemberLevel", strLv);
            this.SetTextValue("Panel_Info/Text_Level", playerDetailInfo.max_level);
            string LastTime = GameUtils.ConvertTimeStampToDateTimeString(playerDetailInfo.login_time);
            this.SetTextValue("Panel_Info/Text_OnlineTime", LastTime);

            ModelRole model_role = this.FindObject("RawImage_Role").GetComponent<ModelRole>();
            // The fashion, weapon and pet entries are used directly. The horse entry is checked,
            // and a missing one gives an empty horse model string.
            string modelWalk = Fashion_info.Get(playerDetailInfo.fashion_id).m3d;
            string modelWeapon = Weapon_info.Get(playerDetailInfo.weapon_advance_level).m3d;
            string equipWeapon = Fashion_info.Get(playerDetailInfo.fashion_id).weapon_m3d;
            Horse_info horse_info = Horse_info.Get(playerDetailInfo.horse_advance_level);
            string modelHorse = horse_info != null ? horse_info.m3d : string.Empty;
            model_role.SetUp(10, 1, modelWalk, modelWeapon, equipWeapon, modelHorse);

            ModelPet model_pet = this.FindObject("RawImage_Pet").GetComponent<ModelPet>();
            string pet_res = Pet_info.Get(playerDetailInfo.partner_id).m3d;
            model_pet.SetUp(17, pet_res);

            // The partner list is set up only when there is at least one partner. With zero
            // partners, BBList stays unset and List_BB gets no ScrollViewAsync.
            int count = playerDetailInfo.partner_list.Count;
            if (count > 0)
            {
                this.BBList = playerDetailInfo.partner_list;
                GameObject list_bag = this.FindObject("Panel_Info/List_BB");
                this.scrollViewAsync = list_bag.AddComponent<ScrollViewAsync>();
                this.scrollViewAsync.SetRows(1);
                this.scrollViewAsync.SetDatas(1, count);
                this.scrollViewAsync.SetProfab(GameUtils.LoadObject("UI/BB/", "BBIcon"));
                this.scrollViewAsync.SetHandler(this.FillBBUnit);
                this.scrollViewAsync.ScrollToBottom();
            }

            // Every action button starts hidden, and the rules below only switch some of them on.
            bool bTransAdmin = false;
            bool bAppiont = false;
            bool bAppiontCancel = false;
            bool bKick = false;
            bool bImpeach = false;

            // An admin viewing a plain member may transfer leadership, appoint or kick. Viewing a
            // vice admin, the admin may transfer, cancel the appointment or kick. Viewing an admin
            // entry, which is the viewer's own, shows no buttons.
            if (this.viewType == GuildDetailType.TYPE_ADMIN)
            {
                //查看对象是 普通成员
                if (guildMemberInfo.position == (int) GuildPositionType.GUILD_POSITION_MENBER)
                {
                    bTransAdmin = true;
                    bAppiont = true;
                    bKick = true;
                }
                //查看对象是 副团长
                else if (guildMemberInfo.position == (int) GuildPositionType.GUILD_POSITION_VICE_ADMIN)
                {
                    bTransAdmin = true;
                    bAppiontCancel = true;
                    bKick = true;
                }
                //查看对象是 自己
                else if (guildMemberInfo.position == (int) GuildPositionType.GUILD_POSITION_ADMIN)
                {
                }
            }
            else if (this.viewType == GuildDetailType.TYPE_VICE_ADMIN)
            {
                //查看对象是 团长
                if (guildMemberInfo.position == (int) GuildPositionType.GUILD_POSITION_ADMIN)
                {
                    // A vice admin may impeach the admin, subject to the offline check below, and
                    // may kick a plain member. Their own entry shows nothing.
                    bImpeach = true;
                }
                //查看对象是 自己
                else if (guildMemberInfo.position == (int) GuildPositionType.GUILD_POSITION_VICE_ADMIN)
                {
                }
                //查看对象是 普通成员
                else if (guildMemberInfo.position == (int) GuildPositionType.GUILD_POSITION_MENBER)
                {
                    bKick = true;
                }
            }
            else if (this.viewType == GuildDetailType.TYPE_MEMBER)
            {
                //查看对象是 团长
                if (guildMemberInfo.position == (int) GuildPositionType.GUILD_POSITION_ADMIN)
                {
                    // A plain member may only impeach the admin, and no other target gets a
                    // button.
                    bImpeach = true;
                }
                //查看对象是 副团长
                else if (guildMemberInfo.position == (int) GuildPositionType.GUILD_POSITION_VICE_ADMIN)
                {
                }
                //查看对象是 普通成员
                else if (guildMemberInfo.position == (int) GuildPositionType.GUILD_POSITION_MENBER)
                {
                }
            }

            //添加弹劾的延迟时间，离线超过配置的时间才可以弹劾
            if (bImpeach == true)
            {
                // Impeachment stays enabled only once the target has been offline for at least
                // GUILD_DELATE_TIME. For example, with login_time 1000 and an interval of 86400,
                // it is allowed from server time 87400 onward.
                int interval_time = GameConst_info.GetIntValue("GUILD_DELATE_TIME");
                if (playerDetailInfo.login_time + interval_time <= Singleton<TimeUtils>.Instance.serverTime)
                {
                    bImpeach = true;
                }
                else
                {
                    bImpeach = false;
                }
            }

            // The impeach description follows the impeach button, so it disappears whenever
            // impeachment is not yet allowed.
            this.FindObject("Btn_TransAdmin").SetActive(bTransAdmin);
            this.FindObject("Btn_Appiont").SetActive(bAppiont);
            this.FindObject("Btn_CancelAppiont").SetActive(bAppiontCancel);
            this.FindObject("Btn_Kick").SetActive(bKick);
            this.FindObject("Btn_Impeach").SetActive(bImpeach);
            this.FindObject("Text_Desc_Impeach").SetActive(bImpeach);
        }

        private void FillBBUnit(GameObject unit, object id)
        {
            // The list passes ids starting at 1, hence the minus one: id 1 reads BBList[0].
            int index = (int) id - 1;
            int pet_id = this.BBList[index];
            string icon = Pet_info.Get(pet_id).icon;
            unit.transform.Find("imgIcon").GetComponent<Image>().sprite = GameUtils.LoadSprite(icon);
        }

        private void OnBtnClose()
        {
            this.CloseSelf();
        }

        /// <summary>
        /// Leadership cannot be handed to an admin, so that case shows a return-code tip and sends
        /// nothing.
        /// </summary>
        private void BtnBtnTransAdmin()
        {
            Debuger.Log("[BtnBtnTransAdmin]");
            if (this.guildMemberInfo.position == (int) GuildPositionType.GUILD_POSITION_ADMIN)
            {
                Singleton<PopManager>.Instance.ShowRetTip(9999);
                return;
            }
            string strTip = Singleton<LangData>.Instance.Get("client_lang_info_name_Guild_TransAdmin_Tip_1");
            strTip = string.Format(strTip, this.guildMemberInfo.player_name);
            Singleton<PopManager>.Instance.ShowTip(string.Empty, strTip, this.OnTipTransAdmin);
        }

        /// <summary>
        /// Called from the confirmation tip, whose result string is not read. The request names the
        /// current guild and the player who is to become admin.
        /// </summary>
        private void OnTipTransAdmin(string result)
        {
            Debuger.Log("[UIGuildPlayerDetail] C2S_GuildTransAdmin");
            var req = new cs.C2S_GuildTransAdmin();
            req.oseq = Singleton<NetManager>.Instance.oseq;
            req.tm = Singleton<NetManager>.Instance.time;
            req.guild_id = Singleton<GuildData>.Instance.GetGuildId();
            req.next_player_id = this.guildMemberInfo.player_id;
            Singleton<NetManager>.Instance.Send(req);
        }

        private void OnBtnCancelAppiont()
        {
            Debuger.Log("[OnBtnCancelAppiont]");
            string strTip = Singleton<LangData>.Instance.Get("client_lang_info_name_Guild_Appoint_2_Tip_1");
            strTip = string.Format(strTip, this.guildMemberInfo.player_name);
            Singleton<PopManager>.Instance.ShowTip(string.Empty, strTip, this.OnTipCancelAppoint);
        }

        /// <summary>
        /// Uses the same request type as appointing, differing only in the Appoint_Cancel state.
        /// </summary>
        private void OnTipCancelAppoint(string result)
        {
            Debuger.Log("[UIGuildPlayerDetail] C2S_GuildAppoint");
            var req = new cs.C2S_GuildAppoint();
            req.oseq = Singleton<NetManager>.Instance.oseq;
            req.tm = Singleton<NetManager>.Instance.time;
            req.guild_id = Singleton<GuildData>.Instance.GetGuildId();
            req.player_id = this.guildMemberInfo.player_id;
            req.state = (int) GuildAppointState.Appoint_Cancel;
            Singleton<NetManager>.Instance.Send(req);
        }

        private void OnBtnAppiont()
        {
            Debuger.Log("[OnBtnAppiont]");
            string strTip = Singleton<LangData>.Instance.Get("client_lang_info_name_Guild_Appoint_1_Tip_1");
            strTip = string.Format(strTip, this.guildMemberInfo.player_name);
            Singleton<PopManager>.Instance.ShowTip(string.Empty, strTip, this.OnTipAppoint);
        }

        /// <summary>
        /// Uses the Appoint_Apply state. The reply is handled by the same on_S2C_GuildAppoint as a
        /// cancel.
        /// </summary>
        private void OnTipAppoint(string result)
        {
            Debuger.Log("[UIGuildPlayerDetail] C2S_GuildAppoint");
            var req = new cs.C2S_GuildAppoint();
            req.oseq = Singleton<NetManager>.Instance.oseq;
            req.tm = Singleton<NetManager>.Instance.time;
            req.guild_id = Singleton<GuildData>.Instance.GetGuildId();
            req.player_id = this.guildMemberInfo.player_id;
            req.state = (int) GuildAppointState.Appoint_Apply;
            Singleton<NetManager>.Instance.Send(req);
        }

        private void OnBtnImpeach()
        {
            Debuger.Log("[OnBtnImpeach]");
            string strTip = Singleton<LangData>.Instance.Get("client_lang_info_name_Guild_Impeach_Tip_1");
            strTip = string.Format(strTip, this.guildMemberInfo.player_name);
            Singleton<PopManager>.Instance.ShowTip(string.Empty, strTip, this.OnTipImpeach);
        }

        /// <summary>
        /// The request carries only the guild id and no player id.
        /// </summary>
        private void OnTipImpeach(string result)
        {
            Debuger.Log("[UIGuildPlayerDetail] C2S_GuildImpeach");
            var req = new cs.C2S_GuildImpeach();
            req.oseq = Singleton<NetManager>.Instance.oseq;
            req.tm = Singleton<NetManager>.Instance.time;
            req.guild_id = Singleton<GuildData>.Instance.GetGuildId();
            Singleton<NetManager>.Instance.Send(req);
        }

        private void OnBtnKick()
        {
            Debuger.Log("[OnBtnKick]");
            string strTip = Singleton<LangData>.Instance.Get("client_lang_info_name_Guild_Kick_Tip_1");
            strTip = string.Format(strTip, this.guildMemberInfo.player_name);
            Singleton<PopManager>.Instance.ShowTip(string.Empty, strTip, this.OnTipKick);
        }

        /// <summary>
        /// Removes the viewed member from the current guild by player_id.
        /// </summary>
        private void OnTipKick(string result)
        {
            Debuger.Log("[UIGuildPlayerDetail] C2S_GuildKick");
            var req = new cs.C2S_GuildKick();
            req.oseq = Singleton<NetManager>.Instance.oseq;
            req.tm = Singleton<NetManager>.Instance.time;
            req.guild_id = Singleton<GuildData>.Instance.GetGuildId();
            req.player_id = this.guildMemberInfo.player_id;
            Singleton<NetManager>.Instance.Send(req);
        }

        /// <summary>
        /// A ret other than 0 builds nothing, and the panel keeps the prefab's defaults.
        /// </summary>
        public void on_S2C_ArenaLoadPlayerInfo(cs.S2C_ArenaLoadPlayerInfo data)
        {
            Debuger.Log("[on_S2C_ArenaLoadPlayerInfo]");

            if (data.ret == 0)
            {
                this.playerDetailInfo = data.player_info;
                this.InitView();
            }
        }

        /// <summary>
        /// On success the viewer has handed over leadership. The viewer's own cached record in
        /// GuildData is therefore set to plain member, provided that record exists.
        /// </summary>
        public void on_S2C_GuildTransAdmin(cs.S2C_GuildTransAdmin data)
        {
            Debuger.Log("[on_S2C_GuildTransAdmin]");
            if (data.ret == 0)
            {
                if (Singleton<GuildData>.Instance.guildMemberInfo != null)
                {
                    Singleton<GuildData>.Instance.guildMemberInfo.position = (int) GuildPositionType.GUILD_POSITION_MENBER;
                }
                Singleton<PopManager>.Instance.ShowFloatTip(Singleton<LangData>.Instance.Get("client_lang_info_name_Operate_Success"));

                // Transfer and impeach broadcast the position-change event. Kick and appoint
                // broadcast the guild-detail event instead.
                Singleton<EventManager>.Instance.Dispatch(EM_Event.EVT_GUILD_POSTION_CHANGE_UPDATE, null);

                this.CloseSelfOnly();
            }
        }

        /// <summary>
        /// Failures in this and the other action handlers show nothing and keep the panel open.
        /// </summary>
        public void on_S2C_GuildImpeach(cs.S2C_GuildImpeach data)
        {
            Debuger.Log("[on_S2C_GuildImpeach]");
            if (data.ret == 0)
            {
                Singleton<PopManager>.Instance.ShowFloatTip(Singleton<LangData>.Instance.Get("client_lang_info_name_Operate_Success"));

                Singleton<EventManager>.Instance.Dispatch(EM_Event.EVT_GUILD_POSTION_CHANGE_UPDATE, null);

                this.CloseSelfOnly();
            }
        }

        /// <summary>
        /// On success, listeners refresh the guild details, since the member list has changed.
        /// </summary>
        public void on_S2C_GuildKick(cs.S2C_GuildKick data)
        {
            Debuger.Log("[on_S2C_GuildKick]");
            if (data.ret == 0)
            {
                Singleton<PopManager>.Instance.ShowFloatTip(Singleton<LangData>.Instance.Get("client_lang_info_name_Operate_Success"));

                Singleton<EventManager>.Instance.Dispatch(EM_Event.EVT_GUILD_DETAIL_UPDATE, null);

                this.CloseSelfOnly();
            }
        }

        public void on_S2C_GuildAppoint(cs.S2C_GuildAppoint data)
        {
            Debuger.Log("[on_S2C_GuildAppoint]");
            if (data.ret == 0)
            {
                Singleton<PopManager>.Instance.ShowFloatTip(Singleton<LangData>.Instance.Get("client_lang_info_name_Operate_Success"));

                Singleton<EventManager>.Instance.Dispatch(EM_Event.EVT_GUILD_DETAIL_UPDATE, null);

                this.CloseSelfOnly();
            }
        }
    }
}

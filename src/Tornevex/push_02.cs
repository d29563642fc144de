/*
 * Implements the guild join panel, which asks the server for a guild list when it is initialised.
 * When the list arrives it fills a one-column asynchronous scroll view, and a handler populates
 * each row as it is shown. Each row can open the guild's detail panel or apply to join, but an
 * application is sent only if the player's level is high enough. A search by name opens the detail
 * panel when the server finds a match. A successful application that returns guild info closes
 * this panel and replaces the guild start menu with the guild menu.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Tornevex
{
    //************************************************************
    // UIGuildJoin
    //************************************************************
    public class UIGuildJoin : UIPanel
    {
        /// <summary>
        /// Stays null until a successful refresh response arrives, and is indexed by the row index
        /// the scroll view passes to the handler.
        /// </summary>
        List<cs.GuildInfo> guildInfos;
        /// <summary>
        /// Created on the first refresh and reused on later refreshes.
        /// </summary>
        ScrollViewAsync scrollViewAsync;

        public UIGuildJoin() { }
        protected override void InitPrefabPath()
        {
            prefab_path = "UI/Guild/";
            prefab_name = "UIGuildJoin";
        }

        protected override void BindListeners()
        {
            BindListener("Btn_Close", OnBtnClose);
            BindListener("Btn_Search", OnBtnSearch);
        }

        //入口
        public virtual void OnInit()
        {
            Debuger.Log("[UIGuildJoin OnInit]");
            Debuger.Log("[UIGuildJoin] C2S_GuildJoinPannelRefresh");
            var c2s = new cs.C2S_GuildJoinPannelRefresh
            {
                oseq = Singleton<NetManager>.Instance.oseq,
                tm = Singleton<NetManager>.Instance.time
            };
            // The reply is handled by on_S2C_GuildJoinPannelRefresh, which stores the list and
            // builds the view.
            Singleton<NetManager>.Instance.Send(c2s);
        }

        protected override void OnStart()
        {
            Debuger.Log("[UIGuildJoin] OnStart");
        }

        private void InitView()
        {
            initScrollView();
        }

        private void initScrollView()
        {
            // The component is added to List_Unit only once, so repeated refreshes do not stack
            // scroll views on the same object.
            if (scrollViewAsync == null)
            {
                var go = gameObject.transform.Find("List_Unit").gameObject;
                scrollViewAsync = go.AddComponent<ScrollViewAsync>();

                Vector2 vct = new Vector2();
                vct.x = 0;
                vct.y = 0;
                scrollViewAsync.SetSpacing(vct);
                scrollViewAsync.SetCols(1);
            }

            // Clears the old rows before the new count is set, so a shorter list leaves no stale
            // units behind.
            scrollViewAsync.RemoveAll();

            // Each row gets an index from 0 to Count minus one; with 5 guilds, for example, the
            // handler receives 0 through 4.
            scrollViewAsync.SetDatas(0, guildInfos.Count);
            scrollViewAsync.SetProfab((GameObject)GameUtils.LoadObject("UI/Guild/", "Unit_GuildJoin"));
            scrollViewAsync.SetHandler(SetUnitHandler);
        }

        private void SetUnitHandler(GameObject unit, object index)
        {
            // The boxed index is cast back to int and must lie within guildInfos.
            var info = guildInfos[(int)index];
            SetTextValue(unit, "Text_Name", info.name);
            SetTextValue(unit, "Text_Level", "Lv." + info.guild_level);

            // The flag value is appended to the sprite path, so flag 3 loads
            // "UGUI/UI/Guild/flag/guild_3".
            Sprite sp = GameUtils.LoadSprite("UGUI/UI/Guild/flag/guild_" + info.flag);
            unit.transform.Find("Img_Flag").GetComponent<UnityEngine.UI.Image>().sprite = sp;
            // The delegates capture this row's index, so each button acts on the guild shown in
            // its own row.
            BindListener(unit.transform.Find("Btn_ViewDetail"), delegate
            {
                OnUnitBtnViewDetail(index);
            });
            BindListener(unit.transform.Find("Btn_Apply"), delegate
            {
                OnUnitBtnApply(index);
            });
        }

        private void OnUnitBtnViewDetail(object index)
        {
            Debuger.Log("[OnUnitBtnClick]" + index);
            var info = guildInfos[(int)index];
            if (info == null)
            {
                return;
            }
            GlobalVar.LayerUI.PushPanel<UIGuildDetail>(GuildDetailType.TYPE_JOIN, info.id, string.Empty);
        }

        private void OnUnitBtnApply(object index)
        {
            Debuger.Log("[OnUnitBtnClick]" + index);
            var info = guildInfos[(int)index];
            if (info == null)
            {
                return;
            }

            // 检测玩家等级
            int level = GlobalVar.Me.levelData.maxLevel;
            // For example, with maxLevel 20 and auto_level 25, the panel shows tip 2405 and sends
            // no request.
            if (level < info.auto_level)
            {
                Singleton<PopManager>.Instance.ShowRetTip(2405, null);
                return;
            }

            Debuger.Log("[UIGuildJoin] C2S_GuildApply");
            var c2s = new cs.C2S_GuildApply
            {
                oseq = Singleton<NetManager>.Instance.oseq,
                tm = Singleton<NetManager>.Instance.time,
                guild_id = info.id
            };
            Singleton<NetManager>.Instance.Send(c2s);
        }

        private void OnBtnClose()
        {
            CloseSelf();
        }

        private void OnBtnSearch()
        {
            Debuger.Log("[OnBtnSearch]");

            var inputField = gameObject.transform.Find("Input_Search").GetComponent<UnityEngine.UI.InputField>();
            string text = inputField.text;

            // Names from 2 to 12 characters long, inclusive, are sent. "a" shows tip 1102 and a
            // 13-character name shows tip 1103.
            if (text.Length < 2)
            {
                Singleton<PopManager>.Instance.ShowRetTip(1102, null);
                return;
            }
            else if (text.Length > 12)
            {
                Singleton<PopManager>.Instance.ShowRetTip(1103, null);
                return;
            }

            var c2s = new cs.C2S_GuildSearch
            {
                oseq = Singleton<NetManager>.Instance.oseq,
                tm = Singleton<NetManager>.Instance.time,
                guild_name = text
            };
            Singleton<NetManager>.Instance.Send(c2s);
        }

        public void on_S2C_GuildJoinPannelRefresh(cs.S2C_GuildJoinPannelRefresh data)
        {
            Debuger.Log("[on_S2C_GuildJoinPannelRefresh]");
            // When ret is nonzero the current list and rows are left unchanged.
            if (data.ret == 0)
            {
                guildInfos = data.list;
                InitView();
            }
        }

        public void on_S2C_GuildApply(cs.S2C_GuildApply data)
        {
            Debuger.Log("[on_S2C_GuildApply]");
            if (data.ret == 0)
            {
                // The success tip appears whenever ret is 0, while the panel changes below happen
                // only when guildInfo is present.
                Singleton<PopManager>.Instance.ShowFloatTip(Singleton<LangData>.Instance.Get("client_lang_info_name_Operate_Success"));
                // 申请成功
                if (data.guildInfo != null)
                {
                    // 刷新公会信息
                    CloseSelf();
                    // Removes the start menu from the menu layer, opens the guild menu there, and
                    // then removes any detail panel from the UI layer.
                    GlobalVar.LayerMenu.PopPanel<UIGuildStart>();
                    GlobalVar.LayerMenu.PushPanel<UIGuild>();
                    GlobalVar.LayerUI.PopPanel<UIGuildDetail>();
                }
            }
        }

        public void on_S2C_GuildSearch(cs.S2C_GuildSearch data)
        {
            Debuger.Log("[on_S2C_GuildSearch]");
            if (data.ret == 0)
            {
                // When guild_id is 0, no panel is opened.
                if (data.guild_id != 0)
                {
                    // 跳转到公会详情面板
                    GlobalVar.LayerUI.PushPanel<UIGuildDetail>(GuildDetailType.TYPE_JOIN, data.guild_id, string.Empty);
                }
            }
        }
    }
}

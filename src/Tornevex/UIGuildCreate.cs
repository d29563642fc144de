/*
 * Lets the player type a guild name and pick one of fifteen flags, either to found a new guild or,
 * in edit mode, to change an existing guild's name and flag. OnInit sets the mode and builds the
 * flag grid, and clicks on the grid move the selection held in curSelectFlagId. The confirm button
 * checks the name length, deducts a configured price locally, then sends a build or change-name
 * request. The matching reply handler closes the panel and updates guild data on success, or
 * refunds the price on failure.
 */
using cs;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Tornevex
{
    public class UIGuildCreate : UIPanel
    {
        private ScrollViewAsync scrollViewAsync;
        /// <summary>
        /// Chooses between creating a guild and changing an existing one. It is set only in OnInit.
        /// </summary>
        private bool isEdit = false;
        /// <summary>
        /// Id of the chosen flag. It starts at 1, so that flag's cell glows first and is the one
        /// sent if the player never clicks.
        /// </summary>
        private int curSelectFlagId = 1;

        public UIGuildCreate()
        {
        }

        protected override void InitPrefabPath()
        {
            this.prefab_path = "UI/Guild/";
            this.prefab_name = "UIGuildCreate";
        }

        /// <summary>
        /// Builds the view immediately, so isEdit must be passed here for the title and button swap
        /// to take effect.
        /// </summary>
        public virtual void OnInit(bool isEdit = false)
        {
            Debuger.Log("[UIGuildCreate OnInit]");
            this.isEdit = isEdit;
            this.InitView();
        }

        protected override void BindListeners()
        {
            this.BindListener("Btn_Close", new Action(this.OnBtnClose));
            this.BindListener("Btn_Create", new Action(this.OnBtnCreate));
            // Both buttons share OnBtnCreate, which branches on isEdit.
            this.BindListener("Btn_Edit", new Action(this.OnBtnCreate));
        }

        protected override void OnStart()
        {
            Debuger.Log("[UIGuildCreate] OnStart");
        }

        private void InitView()
        {
            // In create mode, the titles and buttons keep the prefab's default visibility.
            if (this.isEdit)
            {
                this.FindObject("Panel_Title_Edit").SetActive(true);
                this.FindObject("Btn_Edit").SetActive(true);
                this.FindObject("Panel_Title").SetActive(false);
                this.FindObject("Btn_Create").SetActive(false);
            }
            GameObject gameObject = this.gameObject.transform.Find("List_Flag").gameObject;
            this.scrollViewAsync = gameObject.AddComponent<ScrollViewAsync>();
            Vector2 vector2 = new Vector2
            {
                x = 16f,
                y = 10f
            };
            this.scrollViewAsync.SetSpacing(vector2);
            // Fifteen flag cells are laid out in five columns, which gives three rows.
            this.scrollViewAsync.SetCols(5);
            this.scrollViewAsync.SetDatas(1, 15);
            this.scrollViewAsync.SetProfab((GameObject)GameUtils.LoadObject("UI/Guild/", "Unit_Flag"));
            this.scrollViewAsync.SetHandler(new ScrollViewAsync.Handler(this.SetFlagUnit));
            int num = GameUtils.RandInt(15);
        }

        /// <summary>
        /// The id passed in is used as the sprite name suffix and as the value stored on click, so
        /// it also decides which cell glows.
        /// </summary>
        private void SetFlagUnit(GameObject unit, object id)
        {
            Debuger.Log(string.Concat("显示单元格 id=", id));
            Sprite sprite = GameUtils.LoadSprite(string.Concat("UGUI/UI/Guild/flag/guild_", id));
            unit.transform.Find("Img_Flag").GetComponent<Image>().sprite = sprite;
            if (this.curSelectFlagId == (int)id)
            {
                this.SetFlagUnitSelect(unit, true);
            }
            else
            {
                this.SetFlagUnitSelect(unit, false);
            }
            UIPanel.BindListener(unit, () => this.OnClickFlagUnit(id));
        }

        private void SetFlagUnitSelect(GameObject unit, bool isSelect)
        {
            unit.transform.Find("Img_Glow").gameObject.SetActive(isSelect);
        }

        private void OnClickFlagUnit(object id)
        {
            SoundManager.Instance.PlayOneShot("ui_card_click");
            this.scrollViewAsync.Refresh(this.curSelectFlagId, false);
            // The cell of the old selection is refreshed before curSelectFlagId changes, and the
            // new selection's cell after it.
            this.curSelectFlagId = (int)id;
            this.scrollViewAsync.Refresh(this.curSelectFlagId, false);
        }

        private void OnBtnClose()
        {
            SoundManager.Instance.PlayOneShot("ui_view_close");
            this.CloseSelf();
        }

        private void OnBtnCreate()
        {
            SoundManager.Instance.PlayOneShot("ui_common_click");
            Debuger.Log("[OnBtnCreate]");
            InputField component = this.gameObject.transform.Find("Input_GuildName").GetComponent<InputField>();
            string text = component.text;
            // Names must be 2 to 12 characters, counted by string Length. A 1-character name gets
            // tip 1102, a 13-character name gets tip 1103, and neither is charged.
            if (text.Length < 2)
            {
                Singleton<PopManager>.Instance.ShowRetTip(1102, null);
                return;
            }
            if (text.Length > 12)
            {
                Singleton<PopManager>.Instance.ShowRetTip(1103, null);
                return;
            }
            // The GUILD_RENAME_PRICE constant is charged for both create and edit, and it is taken
            // locally before the request is sent. If CostMoney returns false, no request is sent.
            // The reply handlers add the price back on failure.
            int intValue = GameConst_info.GetIntValue("GUILD_RENAME_PRICE", null);
            bool flag = Singleton<MoneyData>.Instance.CostMoney(intValue);
            if (!flag)
            {
                return;
            }
            int num = this.curSelectFlagId;
            if (this.isEdit)
            {
                C2S_GuildChangeName gameStart = new C2S_GuildChangeName
                {
                    oseq = Singleton<NetManager>.Instance.oseq,
                    tm = Singleton<NetManager>.Instance.time,
                    guild_name = text,
                    guild_flag = num,
                    guild_id = Singleton<GuildData>.Instance.GetGuildId()
                };
                Singleton<NetManager>.Instance.Send<C2S_GuildChangeName>(gameStart);
                return;
            }
            C2S_GuildBuild c2SGuildBuild = new C2S_GuildBuild
            {
                oseq = Singleton<NetManager>.Instance.oseq,
                tm = Singleton<NetManager>.Instance.time,
                guild_name = text,
                flag = num
            };
            Singleton<NetManager>.Instance.Send<C2S_GuildBuild>(c2SGuildBuild);
        }

        public void on_S2C_GuildBuild(S2C_GuildBuild data)
        {
            Debuger.Log("[on_S2C_GuildBuild]");
            int ret = data.ret;
            // On success, the new guild id is stored, the start screen is popped and the guild
            // screen is pushed.
            if (ret == 0)
            {
                this.CloseSelf();
                long guildId = data.guild_id;
                Singleton<GuildData>.Instance.SetGuildId(guildId);
                GlobalVar.LayerMenu.PopPanel<UIGuildStart>();
                GlobalVar.LayerMenu.PushPanel<UIGuild>(new object[0]);
                return;
            }
            // Any nonzero ret refunds the price taken in OnBtnCreate.
            int intValue = GameConst_info.GetIntValue("GUILD_RENAME_PRICE", null);
            Singleton<MoneyData>.Instance.AddMoney(intValue);
        }

        public void on_S2C_GuildChangeName(S2C_GuildChangeName data)
        {
            Debuger.Log("[on_S2C_GuildChangeName]");
            int ret = data.ret;
            if (ret == 0)
            {
                this.CloseSelf();
                // The stored name and flag come from this panel's current input and selection, not
                // from the reply.
                InputField component = this.gameObject.transform.Find("Input_GuildName").GetComponent<InputField>();
                string text = component.text;
                int num = this.curSelectFlagId;
                Singleton<GuildData>.Instance.setGuildName(text);
                Singleton<GuildData>.Instance.SetGuildFlag(num);
                Singleton<PopManager>.Instance.ShowFloatTip(Singleton<LangData>.Instance.Get("client_lang_info_name_Operate_Success"));
                // Dispatched so that listeners of EVT_GUILD_INFO can pick up the new name and
                // flag.
                Singleton<EventManager>.Instance.Dispatch(EM_Event.EVT_GUILD_INFO, null);
            }
            else
            {
                // A failed rename refunds the same price that OnBtnCreate took.
                int intValue = GameConst_info.GetIntValue("GUILD_RENAME_PRICE", null);
                Singleton<MoneyData>.Instance.AddMoney(intValue);
            }
        }
    }
}

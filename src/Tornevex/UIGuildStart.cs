/*
 * Entry panel that offers to join or create a guild. OnStart plays the open sound, attaches a
 * slide component, builds the view and listens for the main-menu-clear event. Both the slide
 * component's close callback and that event route to OnBtnClose. InitView hides the buttons below
 * the guild opening level and disables them while the rejoin cooldown from GuildData is still
 * running.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Tornevex
{
    public class UIGuildStart : UIPanel
    {
        protected override void InitPrefabPath()
        {
            prefab_path = "UI/Guild/";
            prefab_name = "UIGuildStart";
        }

        protected override void BindListeners()
        {
            this.BindListener("Btn_Close", new System.Action(OnBtnClose));
            this.BindListener("Btn_Join", new System.Action(OnBtnJoin));
            this.BindListener("Btn_Create", new System.Action(OnBtnCreate));
        }

        public virtual void OnInit()
        {
            Debuger.Log("[UIGuildStart OnInit]");
        }

        protected override void OnStart()
        {
            SoundManager.Instance.PlayOneShot("ui_view_open");
            Debuger.Log("[UIGuildStart] OnStart");
            PanelUpDownComp luaComponent = this.gameObject.AddComponent<PanelUpDownComp>();
            luaComponent.SetInitState(true);
            // Closing through the slide component goes through OnBtnClose, so the close sound
            // still plays.
            luaComponent.SetCloseFunc(()=>
            {
                this.OnBtnClose();
            });
            this.InitView();
            // Registered with this panel's GameObject as owner. Clearing the main menu closes the
            // panel the same way the close button does.
            Singleton<EventManager>.Instance.AddListener(this.gameObject, EM_Event.EVT_MAIN_MENU_CLEAR, delegate (object value)
            {
                this.OnBtnClose();
            });
        }

        private void InitView()
        {
            // Below OPEN_LEVEL_GUILD, both buttons are hidden. The cooldown check below still runs
            // and can show its text.
            if (GlobalVar.Me.levelData.maxLevel < GameConst_info.GetIntValue("OPEN_LEVEL_GUILD"))
            {
                this.FindObject("Btn_Join").SetActive(false);
                this.FindObject("Btn_Create").SetActive(false);
            }

            int last_exit_time = Singleton<GuildData>.Instance.GetLastExitTime();

            // last_exit_time is read as the moment joining reopens. For example, if it is 5000 and
            // the server time is 4000, the buttons stay visible but cannot be pressed, and the
            // text shows the reopening time.
            if (last_exit_time > Singleton<TimeUtils>.Instance.serverTime)
            {
                this.FindObject("Btn_Join").GetComponent<Button>().interactable = false;
                this.FindObject("Btn_Create").GetComponent<Button>().interactable = false;
                this.FindObject("Text_CDTime").SetActive(true);
                string cdTips = Singleton<LangData>.Instance.Get("client_lang_info_name_Guild_Join_CD_Time");
                cdTips = String.Format(cdTips, GameUtils.ConvertTimeStampToDateTimeString(last_exit_time));
                this.SetTextValue("Text_CDTime", cdTips);
            }
            else
            {
                this.FindObject("Text_CDTime").SetActive(false);
            }
        }

        private void OnBtnClose()
        {
            SoundManager.Instance.PlayOneShot("ui_view_close");
            this.CloseSelf();
        }

        private void OnBtnJoin()
        {
            Debuger.Log("[OnBtnJoin]");
            // Opens the join panel on the UI layer.
            GlobalVar.LayerUI.PushPanel<UIGuildJoin>();
        }

        private void OnBtnCreate()
        {
            Debuger.Log("[OnBtnCreate]");
            // Opens the create panel on the UI layer, passing false to it.
            GlobalVar.LayerUI.PushPanel<UIGuildCreate>(false);
        }
    }
}

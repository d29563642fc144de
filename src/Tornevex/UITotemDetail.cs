/*
 * Shows a detail panel for one Fuwen_info entry, loaded from the UITotemDetails prefab. OnInit
 * plays the open sound and calls InitUI, which reads the entry and the player's current level from
 * FuwenData. InitUI then fills in the icon, name, level, level cap, series icons and two
 * skill-rate lines. The second line previews the next level unless FuwenData reports the entry at
 * max level. btnClose and btnGo are bound to the same close handler.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Tornevex
{
    public class UITotemDetail : UIPanel
    {
        public UITotemDetail()
        {
        }

        protected override void InitPrefabPath()
        {
            this.prefab_path = "UI/Totem/";
            this.prefab_name = "UITotemDetails";
        }

        protected override void BindListeners()
        {
            this.BindListener("btnClose", new Action<BaseEventData>(this.OnBtnClose), EventTriggerType.PointerClick);
            // btnGo has no action of its own here and closes the panel exactly as btnClose does.
            this.BindListener("btnGo", new Action<BaseEventData>(this.OnBtnClose), EventTriggerType.PointerClick);
        }

        protected override void OnStart()
        {
            Debuger.Log("[UITotemDetail] OnStart");
        }

        public virtual void OnInit(int id)
        {
            Debuger.Log("[UITotemDetail OnInit]");
            // Here the open sound plays in OnInit rather than in OnStart, unlike in UITotemBuy.
            SoundManager.Instance.PlayOneShot("ui_view_open");
            this.InitUI(id);
        }

        private void OnBtnClose(BaseEventData eventData)
        {
            SoundManager.Instance.PlayOneShot("ui_view_close");
            this.CloseSelf();
        }

        private void InitUI(int id)
        {
            Fuwen_info fuwenInfo = Fuwen_info.Get(id);
            int lv = Singleton<FuwenData>.Instance.GetLv(id);
            // A max_lv of 0 shows the localized Totem_1 text; any other cap is formatted with a
            // space, for example Lv. 10.
            string maxLvStr = fuwenInfo.max_lv == 0 ? Singleton<LangData>.Instance.Get("client_lang_info_name_Totem_1") : "Lv. " + fuwenInfo.max_lv;

            this.FindObject("TotemIcon/imgIcon").GetComponent<Image>().sprite = GameUtils.LoadSprite(fuwenInfo.icon);
            this.FindObject("Text_Name").GetComponent<Text>().text = Singleton<LangData>.Instance.Get("fuwen_info_name_" + id);
            this.FindObject("txtLv").GetComponent<Text>().text = "Lv. " + lv;
            this.FindObject("txtnum_Limit").GetComponent<Text>().text = maxLvStr;
            // ico_Occup and ico_Occup1 are shown or hidden together, and both use the same series
            // sprite for small_type.
            if (Singleton<FuwenData>.Instance.IsNeedIcon(fuwenInfo.big_type))
            {
                this.FindObject("ico_Occup").gameObject.SetActive(true);
                this.FindObject("ico_Occup").GetComponent<Image>().sprite = GameUtils.LoadSprite(Singleton<FuwenData>.Instance.GetSeriesIconStr(fuwenInfo.small_type));
                this.FindObject("ico_Occup1").gameObject.SetActive(true);
                this.FindObject("ico_Occup1").GetComponent<Image>().sprite = GameUtils.LoadSprite(Singleton<FuwenData>.Instance.GetSeriesIconStr(fuwenInfo.small_type));
            }
            else
            {
                this.FindObject("ico_Occup").gameObject.SetActive(false);
                this.FindObject("ico_Occup1").gameObject.SetActive(false);
            }
            this.FindObject("txt_TotemSkill").GetComponent<Text>().text = Singleton<FuwenData>.Instance.GetFuwenRateStr(id, 0) + " " + Singleton<LangData>.Instance.Get("fuwen_info_desc_" + id);

            // At max level the second line shows a localized max-level message. Otherwise it shows
            // the rate for lv + 1 with the same description appended, so a current level of 3
            // previews level 4.
            if (Singleton<FuwenData>.Instance.IsMaxLv(id))
            {
                this.FindObject("txt_TotemSkill1").GetComponent<Text>().text = Singleton<LangData>.Instance.Get("client_lang_info_name_Totem_Max_Lv");
            }
            else
            {
                this.FindObject("txt_TotemSkill1").GetComponent<Text>().text = Singleton<FuwenData>.Instance.GetFuwenRateStr(id, lv + 1) + " " + Singleton<LangData>.Instance.Get("fuwen_info_desc_" + id);
            }
        }
    }
}

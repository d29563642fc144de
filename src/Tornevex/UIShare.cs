/*
 * Shows the share holiday: the attack bonus earned so far, shares used against the maximum, the
 * bonus per share and a countdown. OnInit fills these texts. One button starts a system share and
 * also notifies the server through HolidayData; the other opens the photo album picker. A server
 * push of share data refreshes only the counts through SetTimes. OnTimer only updates the
 * countdown text and never closes the panel.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using cs;

namespace Tornevex
{
    public class UIShare : UIPanel
    {
        private bool _goPJ;
        private Timer _timer;
        public UIShare()
        {
            // Set to true here and never changed in this class, so btnPingjia is shown on init.
            _goPJ = true;
        }

        protected override void InitPrefabPath()
        {
            prefab_path = "UI/Holiday/";
            prefab_name = "UIShare";
        }

        protected override void BindListeners()
        {
            BindListener("Panel/List/Viewport/Content/btnPingjia", OnBtnPJ);
            BindListener("Panel/List/Viewport/Content/btnXiangce", OnBtnXC);
        }

        protected override void OnStart()
        {
            Debuger.Log("[UIShare] OnStart");
            _timer = Singleton<TimeUtils>.Instance.SetTimer(gameObject, 1, new Timer.CallBack(OnTimer)).Triggle();
        }


        public virtual void OnInit()
        {
            Debuger.Log("[UIShare OnInit]");
            FindObject("Panel/List/Viewport/Content/btnPingjia").SetActive(_goPJ);
            //init  desc
            this.SetTextValue("Panel/Txt", Singleton<LangData>.Instance.Get("holiday_info_desc_" + Holiday_info.Get((int) EM_HolidayType.Share_Times).id));
            //分享次数
            var str1 = Singleton<LangData>.Instance.Get("client_lang_info_name_Share_TotalAttackAdd");
            // The total bonus is the player's share count times HOLIDAY_SHARE_ATTACK_RATIO, which
            // is then passed to Number2Percent with 1000 for display.
            var num1 = Singleton<PlayerData>.Instance.GetShareTimes() * GameConst_info.GetValue("HOLIDAY_SHARE_ATTACK_RATIO");
            var ratio1 = GameUtils.Number2Percent(num1, 1000);
            SetTextValue("Panel/Text5", string.Format(str1, ratio1));
            SetTimes(null);
        }

        public void OnTimer(int times)
        {
            //获取活动剩余时间
            var str1 = Singleton<LangData>.Instance.Get("client_lang_info_name_Holiday_LeftTime");
            var str = GameUtils.Sec2DHMS(Singleton<HolidayData>.Instance.GetLeftTime(EM_HolidayType.Share_Times));
            SetTextValue("Panel/Text2", string.Format(str1, str));
        }
        private void SetTimes(object param)
        {
            // These counts come from HolidayData, while the total bonus in OnInit uses
            // PlayerData's share count.
            var num5 = Singleton<HolidayData>.Instance.GetShareTimes();
            var num6 = Singleton<HolidayData>.Instance.GetMaxShareTimes();
            var str1 = Singleton<LangData>.Instance.Get("client_lang_info_name_Share_LeftTimes");
            SetTextValue("Panel/Text3", string.Format(str1, num5, num6));
            var str2 = Singleton<LangData>.Instance.Get("client_lang_info_name_Share_AttackAddDesc");
            var num2 = GameConst_info.GetValue("HOLIDAY_SHARE_ATTACK_RATIO");
            var ratio2 = GameUtils.Number2Percent(num2, 1000);
            SetTextValue("Panel/Text4", string.Format(str2, ratio2));

        }

        /// <summary>
        /// 评价分享
        /// </summary>
        private void OnBtnPJ()
        {
            Debuger.Log("去分享");
            var str1 = Singleton<LangData>.Instance.Get("client_lang_info_name_Share_Body");
            var str2 = Singleton<LangData>.Instance.Get("client_lang_info_name_Share_Subject");
            // The arguments are the localized body, the share image path, the store URL, the
            // localized subject, the MIME type text/html, a false flag and the chooser title.
            Lorvoto.Lorvoto.Instance.Share(str1, Singleton<AssetManager>.Instance.GetShareImagePath(), Lorvoto.Lorvoto.Instance.GetStoreUrl(), str2, "text/html", false, "Select sharing app");
            // The server is notified right after the share sheet is requested, without waiting for
            // a share result.
            Singleton<HolidayData>.Instance.C2S_HolidayShare();
        }
        /// <summary>
        /// 分享相册
        /// </summary>
        private void OnBtnXC()
        {
            Debuger.Log("去相册");
            // A GameObject name and two method names are passed as strings for the album picker's
            // result callbacks.
            Lorvoto.Lorvoto.Instance.PickImageFromAlbum("Main Camera", "PickShareImageFromAlbumSDKCallbackOK", "PickImageFromAlbumSDKCallbackFail");
        }
        public void on_S2C_HolidayPushShareData(S2C_HolidayPushShareData data)
        {
            SetTimes(null);
        }
    }
}

using UnityEngine;
using cs;

namespace Tornevex
{
    // 邮件界面: 系统 / 好友两类邮件, 显示各自和全部的未读数量, 有新邮件时刷新
    public class UIMail : UIPanel
    {
        private int _msgType = (int)EM_MsgType.SYSTEM;

        protected override void InitPrefabPath()
        {
            this.prefab_path = "UI/Mail/";
            this.prefab_name = "UIMail";
        }

        protected override void BindListeners()
        {
            this.BindListener("btnClose", OnBtnClose);
            this.BindListener("btnSystem", OnBtnSystem);
            this.BindListener("btnSocial", OnBtnSocial);
        }

        protected override void OnStart()
        {
            Debuger.Log("[UIMail] OnStart");
        }

        public virtual void OnInit()
        {
            Debuger.Log("[UIMail OnInit]");
            SoundManager.Instance.PlayOneShot("ui_view_open");

            Singleton<EventManager>.Instance.AddListener(gameObject, EM_Event.EVT_MAIL, (object value) =>
            {
                ShowMail();
            });

            ShowType((int)EM_MsgType.SYSTEM);
        }

        private void ShowType(int msgType)
        {
            _msgType = msgType;
            FindObject("btnSystem/imgSelect").SetActive(msgType == (int)EM_MsgType.SYSTEM);
            FindObject("btnSocial/imgSelect").SetActive(msgType == (int)EM_MsgType.SOCIAL);
            ShowMail();
        }

        private void ShowMail()
        {
            int systemCount = GlobalVar.Me.msgCountData.system_unread_count;
            int socialCount = GlobalVar.Me.msgCountData.social_unread_count;
            SetTextValue("btnSystem/imgRed/txtNum", systemCount);
            FindObject("btnSystem/imgRed").SetActive(systemCount > 0);
            SetTextValue("btnSocial/imgRed/txtNum", socialCount);
            FindObject("btnSocial/imgRed").SetActive(socialCount > 0);

            SetTextValue("txtUnread", _msgType == (int)EM_MsgType.SYSTEM ? systemCount : socialCount);
            SetTextValue("txtTotal", Singleton<MailData>.Instance.GetTotalUnreadCount());
        }

        private void OnBtnSystem()
        {
            SoundManager.Instance.PlayOneShot("ui_tab_click");
            ShowType((int)EM_MsgType.SYSTEM);
        }

        private void OnBtnSocial()
        {
            SoundManager.Instance.PlayOneShot("ui_tab_click");
            ShowType((int)EM_MsgType.SOCIAL);
        }

        private void OnBtnClose()
        {
            SoundManager.Instance.PlayOneShot("ui_view_close");
            CloseSelf();
        }
    }
}

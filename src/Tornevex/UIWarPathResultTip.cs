/*
 * Shows the result panel for a finished war path run. OnInit stores an OK callback and shows the
 * kill count, gold and honor. Pressing the OK button runs that callback, if one was given, and
 * then closes the panel with a sound.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using cs;

namespace Tornevex
{
    public class UIWarPathResultTip : UIPanel
    {
        private CallBack okCallback;

        /// <summary>
        /// XLua uses this attribute to generate an adapter, so a Lua function can be passed where
        /// this delegate type is expected.
        /// </summary>
        [XLua.CSharpCallLua]
        public delegate void CallBack();

        protected override void InitPrefabPath()
        {
            prefab_path = "UI/WarPath/";
            prefab_name = "TipWarPath";
        }

        protected override void BindListeners()
        {
            BindListener("Panel_Info/Btn_Ok", OnOk);
        }

        protected override void OnStart()
        {
            Debuger.Log("[UIWarPathResultTip] OnStart");
            SoundManager.Instance.PlayOneShot("ui_view_open");
        }

        public virtual void OnInit(CallBack okCallback,int killCount,string t_gold,int honor)
        {
            Debuger.Log("[UIWarPathResultTip OnInit]");
            Debuger.Log("[params:    {killCount:"+killCount +"}    t_gold:"+ t_gold+"}    honor:"+honor+"}]");
            this.okCallback = okCallback;
            SetTextValue("Panel_Info/Image_Bg_Monster/Text_Monster", killCount);
            // Gold arrives as a string and is parsed into a BigInteger before ToEString(6) formats
            // it for display.
            BigInteger t =new BigInteger(t_gold);
            SetTextValue("Panel_Info/Image_Bg_Gold/Text_Gold", t.ToEString(6));
            SetTextValue("Panel_Info/Image_Bg_Honor/Text_Honor", honor);
        }

        private void OnOk()
        {
            // The callback runs before the panel closes.
            if (okCallback != null)
            {
                okCallback();
            }

            CloseSelfOnly();
            SoundManager.Instance.PlayOneShot("ui_view_close");
        }
    }
}

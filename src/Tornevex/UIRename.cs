/*
 * Panel for changing the player's name. initUI shows the cost, which is zero when changeNum is 0,
 * binds the OK button and enables it only if the player's money covers the cost. ChangeName checks
 * the input and sends C2S_ChangeName with the current gender. On success, on_S2C_ChangeName
 * charges the cost unless this was the free change, stores the new name from the input field,
 * increments the change count, calls the optional callback and closes the panel.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using cs;

namespace Tornevex
{
    public class UIRename : UIPanel
    {
        /// <summary>
        /// The XLua attribute lets Lua functions be passed in as this callback type.
        /// </summary>
        [XLua.CSharpCallLua]
        public delegate void ChangeCallBack();
        private ChangeCallBack _cbChange;

        public UIRename()
        {
        }

        protected override void InitPrefabPath()
        {
            prefab_path = "UI/Setting/";
            prefab_name = "UIRename";
        }

        protected override void BindListeners()
        {
            this.BindListener("btnClose", OnBtnClose, EventTriggerType.PointerUp);
        }

        protected override void OnStart()
        {
            Debuger.Log("[UIRename] OnStart");
        }

        public virtual void OnInit(ChangeCallBack cb)
        {
            Debuger.Log("[UIRename OnInit]");
            _cbChange = cb;
            initUI();
        }

        void OnBtnClose(BaseEventData eventData)
        {
            SoundManager.Instance.PlayOneShot("ui_view_close");//关闭界面
            CloseSelf();
        }

        private void initUI()
        {
            // CHANGE_NAME_COST is stored as a string constant and must parse as an int, or
            // int.Parse throws.
            int cost = int.Parse(GameConst_info.GetString("CHANGE_NAME_COST"));

            if (GlobalVar.Me.otherData.changeNum == 0)
            {
                cost = 0;
            }

            FindObject("txt_money").GetComponent<Text>().text = cost.ToString();
            var btnDoSubmit = FindObject("panel/btnOk");
            UIPanel.BindListener(btnDoSubmit, this.ChangeName);

            // When the change is free the cost is 0, so the button is enabled whenever GetMoney is
            // zero or more.
            btnDoSubmit.GetComponent<Button>().interactable = Singleton<MoneyData>.Instance.GetMoney() >= cost;
        }

        private void ChangeName()
        {
            SoundManager.Instance.PlayOneShot("ui_common_click");

            var str = FindObject("InputField").GetComponent<InputField>().text;
            // The name is validated before the empty or unchanged check, but the result is only
            // used after that check.
            var validCode = PlayerData.IsPlayerNameValid(str);
            if (string.Empty == str || GlobalVar.Me.name == str)
            {
                PopManager.Instance.ShowFloatTip(Singleton<LangData>.Instance.Get("client_lang_info_name_Rename_Name_Null"));
            }
            else
            {
                // Any non-OK code other than TooShort is reported with the too-long message.
                if (validCode != (int) PlayerData.ValidCode.OK)
                {
                    if (validCode == (int)PlayerData.ValidCode.TooShort)
                    {
                        PopManager.Instance.ShowFloatTip(Singleton<LangData>.Instance.Get("client_lang_info_name_Rename_Name_So_Short"));
                    }
                    else
                    {
                        PopManager.Instance.ShowFloatTip(Singleton<LangData>.Instance.Get("client_lang_info_name_Rename_Name_So_Long"));
                    }
                    return;
                }

                //发送C2S_ChangeName消息 name为昵称 gender为性别
                C2S_ChangeName req = new C2S_ChangeName
                {
                    oseq = NetManager.Instance.oseq,
                    tm = NetManager.Instance.time,
                    name = str,
                    gender = GlobalVar.Me.gender,
                };
                NetManager.Instance.Send(req);
                PopManager.Instance.ShowWaiting();
            }
        }

        public void on_S2C_ChangeName(cs.S2C_ChangeName data)
        {
            PopManager.Instance.CloseWaiting();

            if (data.ret == (int)S2C_ChangeName.Code.Ok)
            {
                // changeNum is read before AddNameChangeNum increments it, so the first change
                // stays free, matching the zero cost shown in initUI.
                if (GlobalVar.Me.otherData.changeNum != 0)
                {
                    Singleton<MoneyData>.Instance.CostMoney(int.Parse(GameConst_info.GetString("CHANGE_NAME_COST")));
                }
                // The name is read again from the input field, not from the reply, so whatever the
                // field holds when the reply arrives is what gets stored.
                Singleton<PlayerData>.Instance.SetName(this.FindObject("InputField").GetComponent<InputField>().text);
                Singleton<PlayerData>.Instance.AddNameChangeNum(1);
                if (_cbChange != null)
                {
                    _cbChange();
                }
                CloseSelf();
                PopManager.Instance.ShowFloatTip(Singleton<LangData>.Instance.Get("client_lang_info_name_Rename_Change_Succ"));
            }
        }
    }
}

/*
 * A panel listing players to rob at one altar. OnInit stores the altar type and a result callback,
 * titles the panel from the altar type, and requests the list from the server behind a waiting
 * popup. The reply keeps the list and fills a one-column async scroll view whose rows are filled
 * by UnitHandler. A row's button opens an opponent detail panel with the fight type mapped from
 * the altar type. When that fight ends, this panel closes and passes the result to the stored
 * callback.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Linq;
using cs;
namespace Tornevex
{
    public class UIPlayerList : UIPanel
    {
        private EM_AltarType _altarType;
        /// <summary>
        /// Set only by the server reply; UnitHandler and OnBtnFight index into it by row position.
        /// </summary>
        private List<PlayerDetailInfo> _playerInfos;
        /// <summary>
        /// Optional; onFightEnd calls it only when it is non-null.
        /// </summary>
        private UIPVPFight.CallBack _callback;
        // Use this for initialization
        protected override void InitPrefabPath()
        {

            prefab_path = "UI/Altar/";
            prefab_name = "UIPlayerList";
        }

        protected override void BindListeners()
        {

            //绑定按钮
            BindListener("btnClose", OnBtnClose);

        }

        protected override void OnStart()
        {


        }

        public virtual void OnInit(EM_AltarType altarType, UIPVPFight.CallBack callback)
        {
            _altarType = altarType;
            _callback = callback;
            SetTextValue("titlePanel/txt", Singleton<LangData>.Instance.Get("client_lang_info_name_AltarName_" + (int)altarType));
            SetTextValue("titlePanel/txt1", Singleton<LangData>.Instance.Get("client_lang_info_name_AltarName_" + (int)altarType));
            var cReqMsg = new C2S_AltarLoadRobPanel();
            cReqMsg.oseq = Singleton<NetManager>.Instance.oseq;
            cReqMsg.tm = Singleton<NetManager>.Instance.time;
            cReqMsg.em_altarType = (int)altarType;

            Singleton<NetManager>.Instance.Send<C2S_AltarLoadRobPanel>(cReqMsg);
            Singleton<PopManager>.Instance.ShowWaiting();
        }

        private void OnBtnClose()
        {
            SoundManager.Instance.PlayOneShot("ui_view_close");
            CloseSelf();
        }
        public void on_S2C_AltarLoadRobPanel(S2C_AltarLoadRobPanel data)
        {
            Singleton<PopManager>.Instance.CloseWaiting();
            _playerInfos = data.list;

            var unit = (GameObject)GameUtils.LoadObject("UI/Altar/", "UnitPlayerList");
            var go = FindObject("List");
            var scrollView = go.AddComponent<ScrollViewAsync>();
            scrollView.SetCols(1);
            scrollView.SetProfab(unit);
            // One scroll row per received player, indexed from 0.
            scrollView.SetDatas(0, _playerInfos.Count);
            scrollView.SetHandler(UnitHandler);
        }
        /// <summary>
        /// index is the boxed row position into _playerInfos; the button closure captures it so
        /// OnBtnFight reads the same entry.
        /// </summary>
        public void UnitHandler(GameObject unit, System.Object index)
        {
            var item = _playerInfos[(int)index];

            SetTextValue(unit, "Image_name_bg/txtName", Singleton<LangData>.Instance.GetServerLang(item.name));
            SetTextValue(unit, "txtAttack", item.fight_value);
            SetTextValue(unit, "txtProduct", Singleton<SMData>.Instance.GetPlayerTeamOutput(item.card_list));
            var button = FindObject(unit, "Button");
            BindListener(button, () => { OnBtnFight(index); });


        }

        private void OnBtnFight(object index)
        {
            SoundManager.Instance.PlayOneShot("ui_common_click");
            var item = _playerInfos[(int)index];
            EM_FightType fightType = Singleton<SMData>.Instance.Altar2Fight(_altarType);
            PushPanel<UIOppDetail>(fightType, item, new UIPVPFight.CallBack(onFightEnd), 0);
        }
        public void onFightEnd(int winType)
        {
            // Closes this panel first, then reports the result to whoever opened it.
            OnBtnClose();
            if (_callback != null)
                _callback(winType);

        }
    }
}

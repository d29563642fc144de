/*
 * Lists every charge level config in a one-column asynchronous scroll view and fills each row with
 * a localized title and description. OnInit builds the view. The view then calls
 * FillChargeLevelUnit for each row, which maps the row's id to a config id and reads that config's
 * value and id for the texts.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using cs;
using UnityEngine.EventSystems;
using UnityEngine.Events;

namespace Tornevex
{
    public class UIExplain : UIPanel
    {
        protected override void InitPrefabPath()
        {
            prefab_path = "UI/Shop/";
            prefab_name = "UIExplain";
        }

        protected override void BindListeners()
        {
            BindListener("btnClose", OnBtnClose);
        }

        ScrollViewAsync scrollViewAsync;
        #region 事件处理
        protected override void OnStart()
        {
            Debuger.Log("[UIExplain] OnStart");
        }
        #endregion

        #region 功能处理
        public virtual void OnInit()
        {
            Debuger.Log("[UIExplain OnInit]");
            InitChargeLevelInfo();
        }
        void OnBtnClose(BaseEventData eventData)
        {
            SoundManager.Instance.PlayOneShot("ui_view_close");
            CloseSelf();
        }
        
     

        void InitChargeLevelInfo()
        {
            var list = gameObject.transform.Find("list").gameObject;
            scrollViewAsync = list.AddComponent<ScrollViewAsync>();
            scrollViewAsync.SetCols(1);

            // The config list supplies the row data, and FillChargeLevelUnit reads its Count again
            // to map row ids.
            scrollViewAsync.SetDatas(Singleton<ChargeLevelData>.Instance.GetAllChargeLevelConfigs());
            scrollViewAsync.SetProfab(GameUtils.LoadObject("UI/Shop/", "ShopUnit_explain"));
            scrollViewAsync.SetHandler(FillChargeLevelUnit);
        }

        void FillChargeLevelUnit(GameObject unit, object id)
        {
            // Convert.ToInt32 accepts the boxed id whatever its numeric type.
            var chargeLevelIndex = Convert.ToInt32(id);
            var chargeLevelCount = Singleton<ChargeLevelData>.Instance.GetAllChargeLevelConfigs().Count;
            // Mirrors the id against the list size. With 5 configs, id 1 gives config 5 and id 5
            // gives config 1, so ids 1 to 5 read the configs in reverse.
            var chargeLevelConfigId = Math.Abs(chargeLevelIndex - chargeLevelCount) + 1;
            var chargeLevelConfig = ChargeLevel_info.Get(chargeLevelConfigId);

            // Both name texts get the same formatted title. The prefab must have txtName,
            // txtName_1 and txtDesc children.
            var title = string.Format(Singleton<LangData>.Instance.Get("client_lang_info_name_Charge_Level_Name"), chargeLevelConfig.value);
            unit.transform.Find("txtName").GetComponent<Text>().text = title;
            unit.transform.Find("txtName_1").GetComponent<Text>().text = title;
            unit.transform.Find("txtDesc").GetComponent<Text>().text = Singleton<LangData>.Instance.Get("charge_level_info_desc_"+chargeLevelConfig.id);
        }
        #endregion
    }
}

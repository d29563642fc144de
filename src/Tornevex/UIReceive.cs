/*
 * Lists received items. OnInit stores the item list and, when it is not empty, builds a
 * ScrollViewAsync on the shopList object with an EquipIcon prefab as the row template. SetItemUnit
 * then fills each row with the item's icon and a count prefixed by X. The OK button plays a sound
 * and closes the panel.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using cs;

namespace Tornevex
{
    public class UIReceive : UIPanel
    {
        private ScrollViewAsync _scrollViewAsync;
        private List<ItemInfo> infos;

        public UIReceive()
        {
        }

        protected override void InitPrefabPath()
        {
            prefab_path = "UI/Setting/";
            prefab_name = "UIReceive";
        }

        protected override void BindListeners()
        {
            this.BindListener("btnOk", OnBtnClose, EventTriggerType.PointerUp);
        }

        protected override void OnStart()
        {
            Debuger.Log("[UIReceive] OnStart");
        }

        public virtual void OnInit(List<ItemInfo> lInfo)
        {
            Debuger.Log("[UIReceive OnInit]");

            infos = lInfo;
            InitItenList();
        }

        private void InitItenList()
        {
            int rows = infos.Count;

            // An empty list builds no scroll view, so the panel shows no rows.
            if (rows > 0)
            {
                // The loaded prefab has its mask, highlight, gray frame and star image hidden
                // before it is given to the scroll view as the row template.
                GameObject unitPanel = (GameObject)GameUtils.LoadObject("UI/Equip/", "EquipIcon");
                unitPanel.transform.Find("Panel_mask").gameObject.SetActive(false);
                unitPanel.transform.Find("ImgBright").gameObject.SetActive(false);
                unitPanel.transform.Find("ImgGrayFrame").gameObject.SetActive(false);
                unitPanel.transform.Find("plan_star/imgStar").gameObject.SetActive(false);
                GameObject scrollview = FindObject("shopList");
                _scrollViewAsync = scrollview.AddComponent<ScrollViewAsync>();
                _scrollViewAsync.SetRows(1);
                _scrollViewAsync.SetDatas(1, rows);
                _scrollViewAsync.SetProfab(unitPanel);
                _scrollViewAsync.SetHandler(this.SetItemUnit);
            }
        }

        private void SetItemUnit(GameObject unit, object key)
        {
            // Keys are 1-based, so key 1 shows infos[0].
            int rowId = (int)key - 1;
            ItemInfo itemCfg = infos[rowId];
            // Icon and count come from ItemUtils.GetItemDetailInfo rather than the raw ItemInfo;
            // for example, a countDesc of "5" is shown as X5.
            ItemDetailInfo iteminfo = ItemUtils.GetItemDetailInfo(itemCfg);
            unit.transform.Find("imgIcon").GetComponent<Image>().sprite = GameUtils.LoadSprite(iteminfo.icon);

            unit.transform.Find("plan_star/txtNum").GetComponent<Text>().text = "X" + iteminfo.countDesc;
        }

        void OnBtnClose(BaseEventData eventData)
        {
            SoundManager.Instance.PlayOneShot("ui_view_close");//关闭界面
            CloseSelf();
        }
    }
}

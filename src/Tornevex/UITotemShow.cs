/*
 * Shows every totem in the Fuwen_info config as a single-column ScrollViewAsync list.
 * InitFuwenList prepares the shared TotemCallUnit template with every badge, marker and call
 * button hidden. FillFuwenUnit then enables only what each totem needs: an owned totem gets
 * Img_Have plus the senior badge when info.type is 2 or the ordinary badge otherwise, and an
 * unowned one gets Img_Pokedex_None.
 */
namespace Tornevex
{
    using System;
    using UnityEngine;
    using UnityEngine.EventSystems;
    using UnityEngine.UI;

    public class UITotemShow : UIPanel
    {
        private ScrollViewAsync scrollViewAsync;

        protected override void InitPrefabPath()
        {
            base.prefab_path = "UI/Totem/";
            base.prefab_name = "UITotemPokedex";
        }

        protected override void BindListeners()
        {
            base.BindListener("btnClose", new Action<BaseEventData>(this.OnBtnClose), EventTriggerType.PointerClick);
        }

        protected override void OnStart()
        {
            Debuger.Log("[UITotemShow] OnStart", new object[0]);
        }

        public virtual void OnInit()
        {
            Debuger.Log("[UITotemShow OnInit]", new object[0]);
            this.InitFuwenList();
        }

        private void OnBtnClose(BaseEventData eventData)
        {
            SoundManager.Instance.PlayOneShot("ui_view_close");
            this.CloseSelf();
        }

        /// <summary>
        /// Because every overlay on the template is hidden, each new row starts blank and
        /// FillFuwenUnit only has to switch pieces on. The call buttons stay hidden since this view
        /// offers no purchase.
        /// </summary>
        private void InitFuwenList()
        {
            GameObject prefab = GameUtils.LoadObject("UI/Totem/", "TotemCallUnit") as GameObject;
            prefab.transform.Find("Img_Pokedex_None").gameObject.SetActive(false);
            prefab.transform.Find("Img_Call_Ordinary").gameObject.SetActive(false);
            prefab.transform.Find("Img_Call_Senior").gameObject.SetActive(false);
            prefab.transform.Find("Img_Pokedex_Ordinary").gameObject.SetActive(false);
            prefab.transform.Find("Img_Pokedex_Senior").gameObject.SetActive(false);
            prefab.transform.Find("Img_Have").gameObject.SetActive(false);
            prefab.transform.Find("Bnt_CallSenior").gameObject.SetActive(false);
            prefab.transform.Find("Bnt_Call").gameObject.SetActive(false);
            GameObject target = base.gameObject.transform.Find("TotemList").gameObject;
            this.scrollViewAsync = target.AddComponent<ScrollViewAsync>();
            this.scrollViewAsync.SetCols(1);
            // The rows come from the whole Fuwen_info config map rather than from a rolled list.
            this.scrollViewAsync.SetDatas<Fuwen_info>(Singleton<GameConfigManager>.Instance.GetConfigMap<Fuwen_info>());
            this.scrollViewAsync.SetProfab(prefab);
            this.scrollViewAsync.SetHandler(new ScrollViewAsync.Handler(this.FillFuwenUnit));
        }

        /// <summary>
        /// Unlike the shop rows, this uses the fuwen_info_desc1_ text key, adds no rate prefix and
        /// never flips the row.
        /// </summary>
        private void FillFuwenUnit(GameObject unit, object id)
        {
            int tmpId = Convert.ToInt32(id);
            Fuwen_info info = Fuwen_info.Get(tmpId);
            unit.transform.Find("TotemIcon/imgIcon").GetComponent<Image>().sprite = GameUtils.LoadSprite(info.icon, "");
            if (Singleton<FuwenData>.Instance.IsNeedIcon(info.big_type))
            {
                unit.transform.Find("imgType").gameObject.SetActive(true);
                unit.transform.Find("imgType").GetComponent<Image>().sprite = GameUtils.LoadSprite(Singleton<FuwenData>.Instance.GetSeriesIconStr(info.small_type), "");
            }
            else
            {
                unit.transform.Find("imgType").gameObject.SetActive(false);
            }
            if (Singleton<FuwenData>.Instance.IsHaveFuwen(tmpId))
            {
                unit.transform.Find("Img_Have").gameObject.SetActive(true);
                if (info.type == 2)
                {
                    unit.transform.Find("Img_Pokedex_Senior").gameObject.SetActive(true);
                }
                else
                {
                    unit.transform.Find("Img_Pokedex_Ordinary").gameObject.SetActive(true);
                }
            }
            else
            {
                unit.transform.Find("Img_Pokedex_None").gameObject.SetActive(true);
            }
            unit.transform.Find("Image_name_bg/txtName").GetComponent<Text>().text = Singleton<LangData>.Instance.Get("fuwen_info_name_" + tmpId);
            unit.transform.Find("txtDesc").GetComponent<Text>().text = Singleton<LangData>.Instance.Get("fuwen_info_desc1_" + tmpId);
        }
    }
}

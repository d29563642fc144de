/*
 * Builds the reborn preview panel. FillUI reads current progress from several data singletons and
 * writes what a reborn would give, next to what the player holds now, into named text fields. Both
 * close buttons only close the panel, the reborn button swaps it for UIRebornSelect, and the see
 * button and the detail panel itself toggle the detail view.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

namespace Tornevex
{	
	public class UIReborn : UIPanel
	{
		protected override void InitPrefabPath()
		{
			prefab_path = "UI/BB/";
			prefab_name = "UIRebron";
		}
		
		protected override void BindListeners()
		{
            this.BindListener("btnClose", this.OnClose);
            this.BindListener("btnPanel/btnClose", this.OnClose);
            this.BindListener("btnPanel/btnRebron", this.ShowSelect);
            this.BindListener("Button_see", this.ShowPanelDetail);
            this.BindListener("Panel_See", this.ShowPanelDetail);
        }

        protected override void OnStart()
        {
            Debuger.Log("[UIReborn] OnStart");
        }

        public virtual void OnInit()
        {
            Debuger.Log("[UIReborn OnInit]");
            FillUI();
        }
		private void OnBtnClose(BaseEventData eventData)
        {
	        SoundManager.Instance.PlayOneShot("ui_view_close");
            CloseSelf();
        }

        private void FillUI()
        {
	         // The constant is stored as text and parsed, so a non-numeric value makes int.Parse
	         // throw.
	         var index = int.Parse(GameConst_info.GetString("SKILL_REBORN_INDEX"));
	         var cfg = Skill_info.Get(index);
         FindObject("BBIcon/imgIcon").GetComponent<Image>().sprite = GameUtils.LoadSprite(cfg.icon);

         var goldBase = Singleton<RebornData>.Instance.GetRebornAddGold();
         var content = Singleton<LangData>.Instance.Get("client_lang_info_name_Reborn_GoldBase");
         
         content = String.Format(content, goldBase.ToNumStr());
         // The skill description is put in front of the gold line.
         content = Singleton<LangData>.Instance.Get("skill_info_desc_7") + content;
         SetTextValue("txt2", content);

         var times = Singleton<StatisticsData>.Instance.GetRebornTimes();
         // times + 1 is the number of the coming reborn, so after 3 reborns the text shows 4.
         SetTextValue("txt3", String.Format(Singleton<LangData>.Instance.Get("client_lang_info_name_Reborn_Times"), times + 1));
        
         var addSoul = Singleton<RebornData>.Instance.GetRebornAddSoul();
         SetTextValue("txtSoulNumber", BigInteger.FormatNumStr((BigInteger)addSoul));
         // The soul ratio comes from the soul gained and the coming reborn count. The same ratio
         // is shown in both the pet row and the dps row.
         var addRatio = StatisticsData.GetSoulRatio(addSoul,times + 1);
         
         SetTextValue("txtPetNumber", "+" + GameUtils.Number2Percent(addRatio, 1000));
         SetTextValue("txtDpssNumber", "+" + GameUtils.Number2Percent(addRatio, 1000));

         SetTextValue("moneyPanel3/txtCost", Singleton<PetData>.Instance.GetLv());
         SetTextValue("moneyPanel3/txtCost2", 1);
         
         SetTextValue("moneyPanel4/txtCost", Singleton<EquipData>.Instance.GetHadEquipCount());
         SetTextValue("moneyPanel4/txtCost2", 1);

         SetTextValue("moneyPanel5/txtCost", Singleton<EquipData>.Instance.GetTotalLevel());
         SetTextValue("moneyPanel5/txtCost2", 1);
         
         SetTextValue("moneyPanel6/txtCost", Singleton<LevelData>.Instance.GetCurLevel());
         var fuwenMapNumber = Singleton<FuwenData>.Instance.GetFuwenSkillData(2, 3);
         SetTextValue("moneyPanel6/txtCost2", fuwenMapNumber + 1);
         
         SetTextValue("moneyPanel7/txtCost", Singleton<MoneyData>.Instance.GetGold().ToNumStr());
         SetTextValue("moneyPanel7/txtCost2", goldBase.ToNumStr() );
         
         SetTextValue("moneyPanel8/txtCost", BigInteger.FormatNumStr((BigInteger)Singleton<MoneyData>.Instance.GetStone()));
         SetTextValue("moneyPanel8/txtCost2", 0);
         
         SetTextValue("moneyPanel9/txtCost", BigInteger.FormatNumStr((BigInteger)Singleton<MoneyData>.Instance.GetSoul()));
         // The second value is the soul held after the reborn; for example, 500 held plus 200
         // gained shows 700.
         SetTextValue("moneyPanel9/txtCost2", BigInteger.FormatNumStr((BigInteger)(Singleton<MoneyData>.Instance.GetSoul() + addSoul)));

         FindObject("moneyPanel10").SetActive(false);

         // Pet level plus total equipment level is divided by the REBORN_LEVEL_TO_SY constant; for
         // example, 100 + 50 with a divisor of 50 shows 3.
         SetTextValue("Panel_See/txNumber1" , (Singleton<PetData>.Instance.GetLv() + 
                                              Singleton<EquipData>.Instance.GetTotalLevel()) / GameConst_info.GetIntValue("REBORN_LEVEL_TO_SY"));
         SetTextValue("Panel_See/txNumber2" , BigInteger.FormatNumStr((BigInteger)Singleton<MoneyData>.Instance.GetStone()));
         SetTextValue("Panel_See/txNumber3" , (Singleton<TaskData>.Instance.GetCurPowerNum()));
        }
        
        private void OnClose()
        {
	        CloseSelf();
        }
        
        private void ShowSelect()
        {
            // This panel is closed before the select panel is pushed.
            OnClose();
            GlobalVar.LayerUI.PushPanel<UIRebornSelect>();
	        SoundManager.Instance.PlayOneShot("ui_reborn");
        }

        private void ShowPanelDetail()
        {
	        SoundManager.Instance.PlayOneShot("ui_common_click");
	        // Panel_See is also bound to this handler, so clicking the open detail panel closes it
	        // again.
	        FindObject("Panel_See").SetActive(!FindObject("Panel_See").activeSelf);
        }
	}
}

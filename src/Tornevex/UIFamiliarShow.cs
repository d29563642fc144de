/*
 * Shows one familiar card at a time from the attendant card configs, lets the player step left and
 * right through them, and lets them pick an owned card as the active familiar. OnInit copies the
 * config keys into idArr, turns the requested id into tmpIndex, and then fills the buttons, name,
 * model and a two-row detail list. The arrow handlers only move tmpIndex and redraw. Every display
 * method reads idArr[tmpIndex], so idArr must be filled and tmpIndex in range before any of them
 * runs. Choosing a familiar updates AttendantData locally and sends a switch message through
 * NetManager.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using cs;

namespace Tornevex
{	
	public class UIFamiliarShow : UIPanel
	{
        private ScrollViewAsync scrollViewAsync;
        /// <summary>
        /// Model component on RawImage_BB, looked up again on every SetModel call.
        /// </summary>
        private ModelTail _model ;//3d
        /// <summary>
        /// Card ids in the enumeration order of the config keys; this order is the browse order.
        /// </summary>
        public int[] idArr;
        /// <summary>
        /// Number of rows in the detail list; FillUnitInfo handles only rows 1 and 2.
        /// </summary>
        private int aCount = 2;
        /// <summary>
        /// Position in idArr of the card now on screen.
        /// </summary>
        private int tmpIndex;
        protected override void InitPrefabPath()
		{
			prefab_path = "UI/BB/";
			prefab_name = "UIBBDetail";
		}
		
		protected override void BindListeners()
		{
            this.BindListener("btnClose", this.OnBtnClose, EventTriggerType.PointerClick);
            this.BindListener("Bnt_right", this.ShowNxt);
            this.BindListener("Bnt_left", this.ShowPre);
            this.BindListener("Button", this.OnFight);
        }

        protected override void OnStart()
        {
            Debuger.Log("[UIFaliliarShow] OnStart");
            this.FindObject("Text1").SetActive(false);
        }

        public virtual void OnInit(int id)
        {
            Debuger.Log("[UIFaliliarShow OnInit]" + id);
            
            this.FindObject("titlePanel/txt_1").GetComponent<Text>().text = Singleton<LangData>.Instance.Get("client_lang_info_name_Title_My_Familiar");
            this.FindObject("titlePanel/txt").GetComponent<Text>().text = Singleton<LangData>.Instance.Get("client_lang_info_name_Title_My_Familiar");
            
            // The array is sized to the config count, so InitIdArr fills each slot exactly once.
            var count = AttendantData.Instance.GetAllCardConfigs().Count;
            
            idArr = new int[count];
            
            InitIdArr();
            
            
            // An id that is not in idArr falls back to index 0, the first card.
            tmpIndex = GetIndexById(id);
            
            InitBtn();
            FillUI();
            FillList();
        }
		private void OnBtnClose(BaseEventData eventData)
        {
            SoundManager.Instance.PlayOneShot("ui_view_close");
            CloseSelf();
        }

        private void InitIdArr()
        {
	        int i = 0;
	        foreach (int key in Singleton<AttendantData>.Instance.GetAllCardConfigs().Keys)
	        {
		        
		        idArr[i] = key;
		        i++;
	        }
        }

        private int GetIndexById(int id)
        {
	        for (int i = 0; i < idArr.Length; i++)
	        {
		        if (idArr[i] == id)
		        {
			        return i;
		        }
	        }

	        return 0;
        }

        private void InitBtn()
        {
	        // With three cards, index 2 hides the right arrow and index 0 hides the left one,
	        // which keeps ShowNxt and ShowPre from stepping out of range.
	        this.FindObject("Bnt_right").SetActive(tmpIndex < idArr.Length - 1);
	        
	        this.FindObject("Bnt_left").SetActive(tmpIndex > 0);
	        // An owned card shows the choose button, disabled when it is already the current
	        // familiar; an unowned card shows the hint text instead.
	        if (AttendantData.Instance.isHaveFamiliar(idArr[tmpIndex]))
	        {
		        this.FindObject("Text_beaty").SetActive(false);
		        this.FindObject("Button").SetActive(true);
		        if (AttendantData.Instance.GetCurFamiliarId() == idArr[tmpIndex])
		        {
			        this.FindObject("Button").GetComponent<Button>().interactable = false;
		        }
		        else
		        {
			        this.FindObject("Button").GetComponent<Button>().interactable = true;
		        }
	        }
	        else
	        {
		        this.FindObject("Text_beaty").SetActive(true);
		        this.FindObject("Button").SetActive(false);
	        }
        }
        
        private void ShowNxt()
        {
	        SoundManager.Instance.PlayOneShot("ui_common_click");
	        tmpIndex += 1;
	        InitBtn();
	        FillUI();
	        // RefreshAllUnit uses scrollViewAsync, which exists only after OnInit has run
	        // FillList.
	        RefreshAllUnit();
        }
        
        private void ShowPre()
        {
	        SoundManager.Instance.PlayOneShot("ui_common_click");
	        tmpIndex -= 1;
	        InitBtn();
	        FillUI();
	        RefreshAllUnit();
        }
        
        private void OnFight()
        {
	        SoundManager.Instance.PlayOneShot("ui_partner_switch");
	        
	        int id = idArr[tmpIndex];
	        // The local current id is set and the button disabled before the request is sent, so
	        // the panel shows the choice without waiting for a reply.
	        AttendantData.Instance.SetCurFamiliarId(id);
	        
	        this.FindObject("Button").GetComponent<Button>().interactable = false;
	        
	        
	                // 发送转换召唤
	        C2S_FamiliarSwitch sw = new C2S_FamiliarSwitch()
	        {
		        oseq = NetManager.Instance.oseq, tm = NetManager.Instance.time,
		        familiar_id = id
	        };
	        NetManager.Instance.Send(sw);
        }

        private void FillUI()
        {
	        var cfg = Attendant_info.Get(idArr[tmpIndex]);
	        this.FindObject("txt_name").GetComponent<Text>().text 
		        = Singleton<LangData>.Instance.Get("attendant_info_name_" + cfg.id);
	        
	        SetModel(cfg.m3d);

	        // An owned card shows its level, such as "Lv.5"; any other card shows its localized
	        // text for how to obtain it.
	        if (AttendantData.Instance.isHaveFamiliar(idArr[tmpIndex]))
	        {
		        this.FindObject("Text").GetComponent<Text>().text
			        = "Lv." + Singleton<AttendantData>.Instance.GetFamiliarLv(idArr[tmpIndex]);
	        }
	        else
	        {
		        this.FindObject("Text").GetComponent<Text>().text
			        = Singleton<LangData>.Instance.Get("attendant_info_desc_get_" + cfg.id);
	        }
        }
        
        public void SetModel(string icon)
        {
	        // The first call adds a ModelTail to RawImage_BB and sets it up; later calls find that
	        // component and only change the model through SetTail.
	        _model = UIPanel.FindComponent<ModelTail>(gameObject, "RawImage_BB");
	        if (_model == null)
	        {
		        var objShow = UIPanel.FindObject(gameObject, "RawImage_BB");
		        _model = objShow.AddComponent<ModelTail>();
		        _model.SetUp(17, icon, true);
	        }
	        else
	        {
		        _model.SetTail(icon);
	        }
	        
        }

        private void FillList()
        {
	        var sample = this.FindObject("list");
	        
	        // A new ScrollViewAsync component is added each time this runs, and it is called only
	        // from OnInit.
	        scrollViewAsync = sample.AddComponent<ScrollViewAsync>();
	        scrollViewAsync.SetCols(1);
	        scrollViewAsync.SetDatas(1, aCount);
	        
	        scrollViewAsync.SetProfab(GameUtils.LoadObject("UI/BB/", "BBDetailUnit"));
	        scrollViewAsync.SetHandler(this.FillUnitInfo);
        }
         private void RefreshAllUnit()
        {
            for (int i = 0; i < aCount; i++)
            {
                // Rows are addressed from 1, matching the ids that FillUnitInfo tests.
                var unit = this.scrollViewAsync.GetUnit(i + 1);
                this.FillUnitInfo(unit, i + 1);
            }
        }
         
         private void FillUnitInfo(GameObject unit, object id)
         {
	         // The row id arrives boxed as object and must be an int, or the cast throws.
	         int i = (int)id;
	        
	         var cfg = Attendant_info.Get(idArr[tmpIndex]);
	         // Row 1 holds the card description with its icon hidden.
	         if (i == 1)
	         {
		         unit.transform.Find("Text").GetComponent<Text>().text 
			         = Singleton<LangData>.Instance.Get("attendant_info_desc_" + cfg.id);
		         
		         unit.transform.Find("Img_Icon").gameObject.SetActive(false);
	         }

	         if (i == 2)
	         {
		         // Row 2 is hidden for cards of type 0. For other types it shows the forage icon
		         // and the altar addition, multiplied by 100 before it goes into the localized
		         // format string.
		         if (cfg.type == 0)
		         {
			         unit.SetActive(false);
		         }
		         else
		         {
			         unit.SetActive(true);
			         var v = Singleton<AttendantData>.Instance.GetSingleAltarAddition(cfg.id, true);
			         unit.transform.Find("Text").GetComponent<Text>().text 
				         = String.Format(Singleton<LangData>.Instance.Get("client_lang_info_name_Familiar_Reward_Desc"),
					         v * 100);
			         unit.transform.Find("Img_Icon").GetComponent<Image>().sprite
				         = GameUtils.LoadSprite("UGUI/UI/ico/ico_forage");
		         }
	         }
	         
         }
    }
}

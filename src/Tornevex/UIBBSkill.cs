/*
 * Shows a BB's skill panel: a header with icon, name, level and base DPS, and a one-column skill
 * list whose length comes from the BB_SKILL_ALL_COUNT game constant. OnInit fills the header for
 * the given id, then builds the list. FillSkillUnit fills each row from game constants and marks a
 * skill as locked while its unlock level is above the player's level.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Tornevex
{
    public class UIBBSkill : UIPanel
    {
        private ScrollViewAsync scrollViewAsync;
     
        protected override void InitPrefabPath()
        {
            prefab_path = "UI/BB/";
            prefab_name = "UIBBSkill";
        }

        protected override void BindListeners()
        {
            BindListener("btnClose", OnBtnClose, EventTriggerType.PointerClick);
        }

        //打开初始化
        protected override void OnStart()
        {
            Debuger.Log("[UIBBSkill] OnStart");
        }

        public virtual void OnInit(int id)
        {
            Debuger.Log("[UIBBSkill OnInit]" + id);

            FillUI(id);
            FillList();
        }

        private void OnBtnClose(BaseEventData eventData)
        {
            SoundManager.Instance.PlayOneShot("ui_view_close");
            CloseSelf();
        }

        private void FillUI(int id)
        {
            var info = Pet_info.Get(id);
            // The level comes from PetData and not from id, so the level and DPS lines are the
            // same whichever BB is shown.
            var lv = Singleton<PetData>.Instance.GetLv();

            FindObject("BBIcon/imgIcon").GetComponent<Image>().sprite = GameUtils.LoadSprite(info.icon);
            FindObject("Text").GetComponent<Text>().text = Singleton<LangData>.Instance.Get("pet_info_name_" + id);

            FindObject("txtLv").GetComponent<Text>().text = "Lv." + lv;
            // Current DPS is fetched with argument 0, and the next DPS with lv + 1.
            FindObject("txtnum_Dps").GetComponent<Text>().text = BigInteger.FormatNumStr((Singleton<PetData>.Instance.GetPartnerBaseDps(0)));
            FindObject("txtnum_NextDps").GetComponent<Text>().text = BigInteger.FormatNumStr((Singleton<PetData>.Instance.GetPartnerBaseDps(lv + 1)));
        }

        private void FillList()
        {
            var go = FindObject("list");
            scrollViewAsync = go.AddComponent<ScrollViewAsync>();
            scrollViewAsync.SetCols(1);
            // int.Parse throws if the constant is not an integer string.
            var cnt = int.Parse(GameConst_info.GetString("BB_SKILL_ALL_COUNT"));
            // Row ids run from 1 to cnt and reach FillSkillUnit as pIndex.
            scrollViewAsync.SetDatas(1, cnt);//配表
            scrollViewAsync.SetProfab(GameUtils.LoadObject("UI/BB/", "BBSkillUnit1") as GameObject);
            scrollViewAsync.SetHandler(FillSkillUnit);
        }

        private void FillSkillUnit(GameObject unit, object id)
        {
            var pIndex = (int)id;
            var lv = Singleton<PetData>.Instance.GetLv();
            // Rows up to BB_SKILL_COUNT are ratio skills read from indexed tables, and rows 9 and
            // 10 have their own constants. Any other row above the count is left as the prefab.
            var count = int.Parse(GameConst_info.GetString("BB_SKILL_COUNT"));

            if (pIndex <= count)
            {
                //解锁等级 
                var unlock_lv = (int)GameConst_info.GetValue("BB_SKILL_UNLOCK_LV", pIndex - 1);
                //技能icon 
                var index2 = (int)GameConst_info.GetValue("BB_SKILL_RATIO_INDEX", pIndex - 1);
                // BB_SKILL_RATIO_INDEX holds 1-based indexes. For pIndex 1 it reads element 0, and
                // if that is 3, the ratio is element 2 of BB_SKILL_RATIO; the same index picks the
                // icon.
                var ratio = GameConst_info.GetValue("BB_SKILL_RATIO", index2 - 1);//需要*100显示
                
                //图标
                unit.transform.Find("BBSkillIcon").GetComponent<Image>().sprite = GameUtils.LoadSprite(Singleton<PetData>.Instance.GetBBSkillIcon(index2));

                string unlock = string.Format(Singleton<LangData>.Instance.Get("client_lang_info_name_BB_Skill_Unlock"), unlock_lv);
                unit.transform.Find("txt_unlock").GetComponent<Text>().text = unlock;

                unit.transform.Find("txtName").GetComponent<Text>().text = Singleton<LangData>.Instance.Get("client_lang_info_name_BB_Skill_Name_1");              
                // The ratio is a fraction shown as a percent: 0.05 becomes 5.
                unit.transform.Find("txtDesc").GetComponent<Text>().text = string.Format(Singleton<LangData>.Instance.Get("client_lang_info_name_BB_Skill_Desc_1"), ratio*100); 

                // Mask and lock show while the unlock level is above the player level; at an equal
                // level the skill counts as unlocked.
                unit.transform.Find("BBSkillIcon/Image_mask").gameObject.SetActive(unlock_lv > lv);
                unit.transform.Find("BBSkillIcon/Image_lock").gameObject.SetActive(unlock_lv > lv);
            }
            else
            {
                if (9 == pIndex)
                {
                    unit.transform.Find("BBSkillIcon").GetComponent<Image>().sprite = GameUtils.LoadSprite(Singleton<PetData>.Instance.GetBBSkillIcon(pIndex));
                    // BB_SKILL_NINE holds the unlock level, the sustains value and the ratio at
                    // indexes 0, 1 and 2.
                    int unlock_lv2  = (int)GameConst_info.GetValue("BB_SKILL_NINE", 0);
                    int sustains    = (int)GameConst_info.GetValue("BB_SKILL_NINE", 1);
                    var ratio       = GameConst_info.GetValue("BB_SKILL_NINE", 2);

                    string unlock2 = string.Format(Singleton<LangData>.Instance.Get("client_lang_info_name_BB_Skill_Unlock"), unlock_lv2);
                    unit.transform.Find("txt_unlock").GetComponent<Text>().text = unlock2;

                    // Here the ratio is appended to the name and passed on unscaled, without the
                    // *100 used for the table skills.
                    unit.transform.Find("txtName").GetComponent<Text>().text = Singleton<LangData>.Instance.Get("client_lang_info_name_BB_Skill_Name_2") + ratio;
                    unit.transform.Find("txtDesc").GetComponent<Text>().text = string.Format(Singleton<LangData>.Instance.Get("client_lang_info_name_BB_Skill_Desc_2"),
                        sustains, ratio); 

                    unit.transform.Find("BBSkillIcon/Image_mask").gameObject.SetActive(unlock_lv2 > lv);
                    unit.transform.Find("BBSkillIcon/Image_lock").gameObject.SetActive(unlock_lv2 > lv);
                }

                if(10 == pIndex)
                {
                    unit.transform.Find("BBSkillIcon").GetComponent<Image>().sprite = GameUtils.LoadSprite(Singleton<PetData>.Instance.GetBBSkillIcon(pIndex));
                    // Same layout as row 9, but read from BB_SKILL_TEN.
                    int unlock_lv2  = (int)GameConst_info.GetValue("BB_SKILL_TEN", 0);
                    int sustains    = (int)GameConst_info.GetValue("BB_SKILL_TEN", 1);
                    var ratio       = GameConst_info.GetValue("BB_SKILL_TEN", 2);

                    string unlock2 = string.Format(Singleton<LangData>.Instance.Get("client_lang_info_name_BB_Skill_Unlock"), unlock_lv2);
                    unit.transform.Find("txt_unlock").GetComponent<Text>().text = unlock2;

                    unit.transform.Find("txtName").GetComponent<Text>().text = Singleton<LangData>.Instance.Get("client_lang_info_name_BB_Skill_Name_2") + ratio;
                    unit.transform.Find("txtDesc").GetComponent<Text>().text = string.Format(Singleton<LangData>.Instance.Get("client_lang_info_name_BB_Skill_Desc_2"),
                        sustains, ratio);

                    unit.transform.Find("BBSkillIcon/Image_mask").gameObject.SetActive(unlock_lv2 > lv);
                    unit.transform.Find("BBSkillIcon/Image_lock").gameObject.SetActive(unlock_lv2 > lv);
                }
            }
        }
    }
}

/*
 * Shows a details panel for one equipment item, chosen by the integer id passed to OnInit. OnInit
 * stores the id in eId, then fills the fixed fields: icon, star badge, level, name, description,
 * attack share and attack figures. After that it builds a one-column scroll list of skill rows.
 * Every fill step reads eId, so OnInit must run before anything is shown. Each row is drawn by
 * FillSkillUnit, where rows up to EQUIP_SKILL_COUNT take skill type and value from the item's own
 * table entry, and rows 9 and 10 read their numbers from global constants.
 */
namespace Tornevex
{
    using UnityEngine;
    using UnityEngine.SceneManagement;
    using UnityEngine.UI;
    using UnityEngine.EventSystems;

    public class UIEquipDetails : UIPanel
    {
        /// <summary>
        /// Names the prefab folder and asset for this panel.
        /// </summary>
        protected override void InitPrefabPath()
        {
            prefab_path = "UI/Equip/";
            prefab_name = "UIEquipDetails";
        }

        /// <summary>
        /// Created in FillList on the "list" object, which calls FillSkillUnit for each row.
        /// </summary>
        ScrollViewAsync scrollViewAsync;
        /// <summary>
        /// Equipment id, counted from 1, since ATKArr is read at eId - 1.
        /// </summary>
        int eId;
        protected override void BindListeners()
        {
            BindListener("btnClose", OnBtnClose, EventTriggerType.PointerClick);
        }

        protected override void OnStart()
        {
            Debuger.Log("[UIEquipDetails] OnStart");
        }

        public virtual void OnInit(int id)
        {
            Debuger.Log("[UIEquipDetails OnInit]" + id);
            // Set before filling because FillUI, FillList and every later FillSkillUnit call read
            // eId.
            eId = id;
            FillUI();
            FillList();
        }

        void OnBtnClose(BaseEventData eventData)
        {
            SoundManager.Instance.PlayOneShot("ui_view_close");
            CloseSelf();
        }

        void FillUI()
        {
            var EquipInfo = Equip_info.Get(eId);
            var Lv = EquipData.Instance.GetLv(eId);
            var StarLv = EquipData.Instance.GetStarLv(eId);
            // A star level of 0 hides the whole star badge instead of showing the number 0.
            if (StarLv == 0)
            {
                FindObject("EquipIcon/plan_star").SetActive(false);
            }
            else
            {
                FindObject("EquipIcon/plan_star").SetActive(true);
                FindObject("EquipIcon/plan_star/txtNum").GetComponent<Text>().text = StarLv.ToString();
            }
            FindObject("EquipIcon/imgIcon").GetComponent<Image>().sprite = GameUtils.LoadSprite(EquipInfo.icon);
            FindObject("txtLv").GetComponent<Text>().text = "Lv." + Lv;
            FindObject("Text").GetComponent<Text>().text = LangData.Instance.Get("magic_info_name_" + eId);
            FindObject("Image_bg2/txtnum_explain").GetComponent<Text>().text = LangData.Instance.Get("magic_info_desc_" + eId);

            // This item's attack measured against the total attack of all equipment.
            float percent = BigInteger.FormatPercent((BigInteger)EquipData.Instance.ATKArr[eId - 1],
                EquipData.Instance.allATK.ToBigInteger());

            // The int cast truncates rather than rounds: if percent is 0.12345, it becomes 1234,
            // then 12.34, shown as "12.34%".
            FindObject("txtnum_proportion").GetComponent<Text>().text = ((int)(percent * 10000) / 100.0) + "%";
            FindObject("txtnum_Dps").GetComponent<Text>().text =
                BigInteger.FormatNumStr(EquipData.Instance.ATKArr[eId - 1].ToBigInteger());
            // Attack the item would have one level higher, from the base formula at Lv + 1.
            FindObject("txtnum_NextDps").GetComponent<Text>().text =
                BigInteger.FormatNumStr(EquipData.Instance.GetBaseATK(eId, Lv + 1));
            // Subtracting 1 leaves only the part of the star rate above 1, so a rate of 1.2 passes
            // 0.2.
            FindObject("txtnum_star").GetComponent<Text>().text =
                GameUtils.Number2Percent(EquipData.Instance.GetStarATKRate(eId) - 1, 1000);
            FindObject("txtnum_hero").GetComponent<Text>().text =
                GameUtils.Number2Percent(CardData.Instance.AddMagicRatioByEquip(eId), 1000);
        }

        void FillList()
        {
            var goScrollview = FindObject("list");
            scrollViewAsync = goScrollview.AddComponent<ScrollViewAsync>();
            scrollViewAsync.SetCols(1);
            // The row count is stored as a string constant, so a non-numeric value makes int.Parse
            // throw here.
            var totalCount = int.Parse(GameConst_info.GetString("EQUIP_SKILL_ALL_COUNT"));
            scrollViewAsync.SetDatas(1, totalCount);
            scrollViewAsync.SetProfab((GameObject)GameUtils.LoadObject("UI/Equip/", "EquipUnit_details"));
            // Rows are drawn through FillSkillUnit, which reads eId at fill time rather than
            // capturing it here.
            scrollViewAsync.SetHandler(FillSkillUnit);
        }

        void FillSkillUnit(GameObject unit, object id)
        {
            // Each row id arrives as an object holding an int, and the cast throws for any other
            // type.
            int unitid = (int)id;
            var EquipInfo = Equip_info.Get(eId);
            var Lv = EquipData.Instance.GetLv(eId);
            var SkillCount = int.Parse(GameConst_info.GetString("EQUIP_SKILL_COUNT"));
            // Rows 1 to EQUIP_SKILL_COUNT map onto the item's own skill arrays, and later rows use
            // the fixed rules below.
            if (unitid <= SkillCount)
            {
                // skType, skValue and the unlock-level constant are zero-based, so row 1 reads
                // index 0.
                int sindex = unitid - 1;
                unit.transform.Find("EquipSkillIcon").GetComponent<Image>().sprite =
                    GameUtils.LoadSprite(EquipData.Instance.GetEquipSkillIcon(unitid, (int)EquipInfo.skType[sindex], (int)EquipInfo.skValue[sindex]));

                // Unlock level for this slot, read from the same position in the constant's value
                // list.
                int openLv = (int)GameConst_info.GetValue("EQUIP_SKILL_UNLOCK_LEVELS", sindex);
                string txt_unlock = LangData.Instance.Get("client_lang_info_name_Magic_Skill_Unlock_LV");
                txt_unlock = string.Format(txt_unlock, openLv);
                unit.transform.Find("txt_unlock").GetComponent<Text>().text = txt_unlock;
                unit.transform.Find("txtName").GetComponent<Text>().text = LangData.Instance.Get("client_lang_info_name_Magic_Skill_Name_" + (string)EquipInfo.skType[sindex]);
                // skValue is divided by 100 as a double, so a stored 150 shows as 1.5.
                unit.transform.Find("txtDesc").GetComponent<Text>().text = string.Format(LangData.Instance.Get("client_lang_info_name_Magic_Skill_Desc_" + (string)EquipInfo.skType[sindex]), (double)EquipInfo.skValue[sindex] / 100);
                // The mask and lock show while the unlock level is above the current level, so at
                // an equal level the row is open.
                unit.transform.Find("EquipSkillIcon/Image_mask").gameObject.SetActive(openLv > Lv);
                unit.transform.Find("EquipSkillIcon/Image_lock").gameObject.SetActive(openLv > Lv);
            }
            else
            {
                unit.transform.Find("EquipSkillIcon").GetComponent<Image>().sprite =
                    GameUtils.LoadSprite(EquipData.Instance.GetEquipSkillIcon(unitid));
                // Only ids 9 and 10 get text here, and any other id past EQUIP_SKILL_COUNT keeps
                // just its icon.
                if (unitid == 9)  //九级
                {
                    // EQUIP_SKILL_NINE holds three values read by index: unlock level at 0, a
                    // parameter at 1 and a ratio at 2.
                    int openLv = (int)GameConst_info.GetValue("EQUIP_SKILL_NINE", 0);
                    int param = (int)GameConst_info.GetValue("EQUIP_SKILL_NINE", 1);
                    int ratio = (int)GameConst_info.GetValue("EQUIP_SKILL_NINE", 2);

                    string txt_unlock = LangData.Instance.Get("client_lang_info_name_Magic_Skill_Unlock_LV");
                    txt_unlock = string.Format(txt_unlock, openLv);
                    unit.transform.Find("txt_unlock").GetComponent<Text>().text = txt_unlock;

                    // ratio / 10000 is integer division, so 25000 yields 2 and 9999 yields 0.
                    unit.transform.Find("txtName").GetComponent<Text>().text = LangData.Instance.Get("client_lang_info_name_Magic_Skill_Name_" + 9) + ratio / 10000;
                    unit.transform.Find("txtDesc").GetComponent<Text>().text = string.Format(LangData.Instance.Get("client_lang_info_name_Magic_Skill_Desc_" + 9), param, ratio / 10000);
                    unit.transform.Find("EquipSkillIcon/Image_mask").gameObject.SetActive(openLv > Lv);
                    unit.transform.Find("EquipSkillIcon/Image_lock").gameObject.SetActive(openLv > Lv);
                }

                // Same layout as row 9, with its values read from EQUIP_SKILL_TEN.
                if (unitid == 10) //十级
                {
                    int openLv = (int)GameConst_info.GetValue("EQUIP_SKILL_TEN", 0);
                    int param = (int)GameConst_info.GetValue("EQUIP_SKILL_TEN", 1);
                    int ratio = (int)GameConst_info.GetValue("EQUIP_SKILL_TEN", 2);

                    string txt_unlock = LangData.Instance.Get("client_lang_info_name_Magic_Skill_Unlock_LV");
                    txt_unlock = string.Format(txt_unlock, openLv);
                    unit.transform.Find("txt_unlock").GetComponent<Text>().text = txt_unlock;

                    unit.transform.Find("txtName").GetComponent<Text>().text = LangData.Instance.Get("client_lang_info_name_Magic_Skill_Name_" + 10) + ratio / 10000;
                    unit.transform.Find("txtDesc").GetComponent<Text>().text = string.Format(LangData.Instance.Get("client_lang_info_name_Magic_Skill_Desc_" + 10), param, ratio / 10000);
                    unit.transform.Find("EquipSkillIcon/Image_mask").gameObject.SetActive(openLv > Lv);
                    unit.transform.Find("EquipSkillIcon/Image_lock").gameObject.SetActive(openLv > Lv);
                }
            }
        }
    }
}

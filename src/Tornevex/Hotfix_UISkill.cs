/*
 * A skill panel for the player's current pet, loaded from the UIBBSkill prefab with its close
 * button bound. OnInit fills the header with the pet's icon, level and localized titles, then
 * builds a one-column async scroll list. For each row, the list calls FillSkillUnit with a skill
 * id. Each row shows its skill as locked or unlocked by comparing the skill's unlock level with
 * the pet's current level.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

namespace Tornevex
{
    public class UISkill : UIPanel
    {
        protected override void InitPrefabPath()
        {
            prefab_path = "UI/BB/";
            prefab_name = "UIBBSkill";
        }

        protected override void BindListeners()
        {
            BindListener("btnClose", OnBtnClose);
        }

        protected override void OnStart()
        {
            Debuger.Log("[UISkill] OnStart");
        }

        ScrollViewAsync scrollViewAsync;

        /// <summary>
        /// FillUI must run before FillList only in the sense that both read PetData; the list rows
        /// are filled lazily by ScrollViewAsync through FillSkillUnit.
        /// </summary>
        public virtual void OnInit()
        {
            Debuger.Log("[UISkill OnInit]");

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
            //获取当前宠物ID
            var curBbId = Singleton<PetData>.Instance.GetCurPartnerId();
            var bbInfo = Pet_info.Get(curBbId);

            //头像icon
            FindObject("BBIcon/imgIcon").GetComponent<Image>().sprite = GameUtils.LoadSprite(bbInfo.icon);
            //BB等级
            FindObject("txtLv").GetComponent<Text>().text = "Lv." + Singleton<PetData>.Instance.GetLv();

            // These stat and damage texts from the prefab are hidden because this panel shows only
            // skills.
            FindObject("Text").SetActive(false);
            FindObject("txtnum2").SetActive(false);
            FindObject("txtnum_Dps").SetActive(false);
            FindObject("txtnum3").SetActive(false);
            FindObject("txtnum_NextDps").SetActive(false);
            // Both title texts get the same localized string, so both title layers show the same
            // title.
            FindObject("titlePanel/txt").GetComponent<Text>().text = Singleton<LangData>.Instance.Get("client_lang_info_name_BBSkill_Title");
            FindObject("titlePanel/txt_1").GetComponent<Text>().text = Singleton<LangData>.Instance.Get("client_lang_info_name_BBSkill_Title");
            FindObject("Image_bg2/txtnum_explain").GetComponent<Text>().text = Singleton<LangData>.Instance.Get("client_lang_info_name_BBSkill_Explain");
        }

        void FillList()
        {
            GameObject list = FindObject("list");
            scrollViewAsync = list.AddComponent<ScrollViewAsync>();
            scrollViewAsync.SetCols(1);
            // The row count comes from the BB_ACTIVE_SKILL_COUNT game constant; int.Parse throws
            // if that value is not an integer.
            int maxUseSkillCount = int.Parse(GameConst_info.GetString("BB_ACTIVE_SKILL_COUNT"));
            scrollViewAsync.SetDatas(1, maxUseSkillCount);
            scrollViewAsync.SetProfab((GameObject)GameUtils.LoadObject("UI/BB/", "BBSkillUnit2"));
            // ScrollViewAsync calls this handler for each row it builds, passing the row object
            // and its data item.
            scrollViewAsync.SetHandler(FillSkillUnit);
        }

        void FillSkillUnit(GameObject unit, object id)
        {
            // The data item arrives boxed and is unboxed as an int skill id; the cast throws if it
            // is any other type.
            int _id = (int)id;
            //获取当前宠物等级
            int curPetLv = Singleton<PetData>.Instance.GetLv();

            //当前宠物技能
            var curBbSkill1Info = Skill_info.Get(_id);

            unit.transform.Find("BBSkillIcon").GetComponent<Image>().sprite = GameUtils.LoadSprite(curBbSkill1Info.icon);
            // A skill is locked while its unlock level is above the pet's level: unlock 10 with
            // pet level 8 shows the mask and lock icons.
            bool isLock = curBbSkill1Info.level_unlock > curPetLv;
            unit.transform.Find("BBSkillIcon/Image_mask").gameObject.SetActive(isLock);
            unit.transform.Find("BBSkillIcon/Image_lock").gameObject.SetActive(isLock);
            unit.transform.Find("txtName").GetComponent<Text>().text = Singleton<LangData>.Instance.Get("skill_info_name_" + _id);

            string descText = Singleton<LangData>.Instance.Get("skill_info_desc_" + _id);
            if (isLock)
            {
                // For locked skills, the localized unlock text is formatted with the required
                // level and placed before the normal description.
                descText = string.Format(Singleton<LangData>.Instance.Get("client_lang_info_name_BB_Skill_Unlock"), curBbSkill1Info.level_unlock) + "   " + descText;
            }
            unit.transform.Find("txtDesc").GetComponent<Text>().text = descText;
            // Use time and cooldown are computed by SkillData from the configured duration and
            // cd_time, then given a localized seconds suffix.
            unit.transform.Find("txt_time1").GetComponent<Text>().text = Singleton<SkillData>.Instance.GetUseTime(_id, curBbSkill1Info.duration) + Singleton<LangData>.Instance.Get("client_lang_info_name_Time_Sec");
            unit.transform.Find("txt_time2").GetComponent<Text>().text = Singleton<SkillData>.Instance.GetColdTime(_id, curBbSkill1Info.cd_time) + Singleton<LangData>.Instance.Get("client_lang_info_name_Time_Sec");
        }
    }
}

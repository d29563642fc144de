/*
 * Shows the current horse's icon, name and levels, and a one-column scrolling list of per-tier
 * skill entries. The list is filled lazily: ScrollViewAsync calls SetUnit for each entry as it
 * needs it, passing the entry's tier number.
 */
namespace Tornevex
{
    using UnityEngine;

    public class   UIHorseSkill : UIPanel 
    {
        private ScrollViewAsync scrollViewAsync;

        protected override void InitPrefabPath()
        {
            prefab_path = "UI/Horse/";
            prefab_name = "UIHorseSkill";
        }

        protected override void BindListeners()
        {
            BindListener("btnClose", OnBtnClose);
        }

        protected override void OnStart()
        {
            Debuger.Log("[UIHorseSkill] OnStart");
        }

        public void OnInit()
        {
           //技能详情
            Horse_info info = Singleton<HorseData>.Instance.GetHorse();
            SetImage("HorseIcon/imgIcon", info.icon);
            SetTextValue("Text", Singleton<LangData>.Instance.Get("horse_info_name_" + info.id));
            SetTextValue("txtLv", "Lv." + Singleton<HorseData>.Instance.GetHorseLevel());
            SetTextValue("txtLv2", "Lv." + info.level_max);

            InitSkillList();
        }

        //坐骑技能列表
        private void InitSkillList()
        {
            GameObject list = FindObject("list");
            // A fresh ScrollViewAsync is added on each call, so OnInit is expected to run once per
            // panel.
            scrollViewAsync = list.AddComponent<ScrollViewAsync>();
            scrollViewAsync.SetCols(1);
            scrollViewAsync.SetDatas(1, Singleton<HorseData>.Instance.maxHorseAdvance);//最大坐骑阶数 
            scrollViewAsync.SetProfab((GameObject)GameUtils.LoadObject("UI/Horse/", "HorseSkillUnit"));
            scrollViewAsync.SetHandler(SetUnit);
        }


        //设置每个技能的unit
        private void SetUnit(GameObject unit, object id)
        {          
            int currAdvanceLevel = Singleton<HorseData>.Instance.GetHorseAdvanceLevel(); //当前坐骑模型等级
            // The list data passes tier numbers as boxed ints; they key both Horse_info and the
            // language strings.
            int requestLevel = (int)id; //请求的坐骑模型等级
            Horse_info info = Horse_info.Get(requestLevel); //请求等级的坐骑信息
            // Tiers up to the current advance level count as unlocked, e.g. at level 3 the entry
            // for tier 5 shows its mask, lock and unlock text.
            bool isUnlock = currAdvanceLevel >= requestLevel;  //当前坐骑等级是否大于或等于请求等级(已激活或未激活)

            SetImage(unit, "HorseIcon", info.icon);
            FindObject(unit, "HorseIcon/Image_mask").SetActive(!isUnlock);
            FindObject(unit, "HorseIcon/Image_lock").SetActive(!isUnlock);

            //名字
            SetTextValue(unit, "txtName", Singleton<LangData>.Instance.Get("horse_info_name_" + requestLevel));
            FindObject(unit, "txt_unlock").SetActive(!isUnlock);
            // The unlock message inserts the tier number into the localized format string.
            SetTextValue(unit, "txt_unlock", string.Format(Singleton<LangData>.Instance.Get("client_lang_info_name_Horse_UnlockAdvance"), requestLevel));
            //简介
            SetTextValue(unit, "txtDesc", Singleton<LangData>.Instance.Get("horse_info_skill_desc_" + requestLevel));            
        }

        private void OnBtnClose()
        {
            SoundManager.Instance.PlayOneShot("ui_view_close");
            CloseSelf();
        }
    }
}

using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using cs;

namespace Tornevex
{
    // 成就界面: 每类成就当前一档的进度和奖励, 完成后领取; 顶部为完成数量和攻击力加成
    public class UIAchievement : UIPanel
    {
        private ScrollViewAsync _scrollViewAsync;

        protected override void InitPrefabPath()
        {
            this.prefab_path = "UI/Achievement/";
            this.prefab_name = "UIAchievement";
        }

        protected override void BindListeners()
        {
            this.BindListener("btnClose", OnBtnClose);
        }

        protected override void OnStart()
        {
            Debuger.Log("[UIAchievement] OnStart");
        }

        public virtual void OnInit()
        {
            Debuger.Log("[UIAchievement OnInit]");
            SoundManager.Instance.PlayOneShot("ui_view_open");

            List<object> types = new List<object>();
            foreach (AchievementUnitInfo achi in GlobalVar.Me.achievementData.achievements)
            {
                types.Add(achi.type);
            }
            _scrollViewAsync = FindObject("achievementList").AddComponent<ScrollViewAsync>();
            _scrollViewAsync.SetCols(1);
            _scrollViewAsync.SetDatas(types);
            _scrollViewAsync.SetProfab(GameUtils.LoadObject("UI/Achievement/", "AchievementUnit"));
            _scrollViewAsync.SetHandler(FillAchievementUnit);
            _scrollViewAsync.SetCompare(Compare);
            _scrollViewAsync.Sort();

            Singleton<EventManager>.Instance.AddListener(gameObject, EM_Event.EVT_ACHIVEMENT, (object value) =>
            {
                ShowTotal();
                _scrollViewAsync.RefreshAll();
                _scrollViewAsync.Sort();
            });

            ShowTotal();
        }

        private void ShowTotal()
        {
            AchievementData data = Singleton<AchievementData>.Instance;
            SetTextValue("txtCount", data.GetCompleteCount() + "/" + data.GetAllCount());
            SetTextValue("txtAttack", "+" + GameUtils.Number2Percent(data.GetDpsAddRatio()));
        }

        private AchievementUnitInfo GetUnitInfo(object type)
        {
            foreach (AchievementUnitInfo achi in GlobalVar.Me.achievementData.achievements)
            {
                if (achi.type == (int)type)
                {
                    return achi;
                }
            }
            return null;
        }

        // 可领取的在前, 全部完成的在后
        private int GetSortWeight(object type)
        {
            AchievementUnitInfo achi = GetUnitInfo(type);
            if (Singleton<AchievementData>.Instance.IsCompleteAchiev(achi.type))
            {
                return 2;
            }
            return achi.status == (int)AchieveStatus.AchieveStatus_Compliting ? 0 : 1;
        }

        private int Compare(object type1, object type2)
        {
            int weight = GetSortWeight(type1) - GetSortWeight(type2);
            return weight != 0 ? weight : (int)type1 - (int)type2;
        }

        private void FillAchievementUnit(GameObject unit, object id)
        {
            AchievementData data = Singleton<AchievementData>.Instance;
            AchievementUnitInfo achi = GetUnitInfo(id);
            Achievement_info cfg = data.GetConfigByTypeAndIndex(achi.type, achi.index);
            bool isComplete = data.IsCompleteAchiev(achi.type);
            bool canGet = achi.status == (int)AchieveStatus.AchieveStatus_Compliting;

            UIPanel.SetImage(unit, "imgIcon", cfg.icon);
            UIPanel.SetTextValue(unit, "txtName", Singleton<LangData>.Instance.Get("achievement_info_name_" + cfg.id));
            UIPanel.SetTextValue(unit, "txtDesc", Singleton<LangData>.Instance.Get("achievement_info_desc_" + cfg.id));
            UIPanel.SetTextValue(unit, "txtProgress", data.GetCountDesc(achi.type, achi.index) + "/" + new BigInteger(cfg.target).ToNumStr());
            UIPanel.FindComponent<Slider>(unit, "sliderProgress").value = isComplete ? 1 : data.GetRate(achi.type, achi.index);
            UIPanel.SetImage(unit, "imgReward", cfg.item.ico);
            UIPanel.SetTextValue(unit, "txtReward", "x" + cfg.item.countDesc);

            UIPanel.FindObject(unit, "btnGet").SetActive(!isComplete);
            UIPanel.FindComponent<Button>(unit, "btnGet").interactable = canGet;
            UIPanel.FindObject(unit, "btnGet/e_Main").SetActive(canGet);
            UIPanel.FindObject(unit, "imgComplete").SetActive(isComplete);
            UIPanel.BindListener(UIPanel.FindObject(unit, "btnGet"), () => { OnBtnGet(cfg.id); });
        }

        private void OnBtnGet(int id)
        {
            SoundManager.Instance.PlayOneShot("ui_common_click");
            C2S_AchievementGetReward send = new C2S_AchievementGetReward()
            {
                oseq = Singleton<NetManager>.Instance.oseq,
                tm = Singleton<NetManager>.Instance.time,
                id = id
            };
            Singleton<NetManager>.Instance.Send(send);
        }

        private void OnBtnClose()
        {
            SoundManager.Instance.PlayOneShot("ui_view_close");
            CloseSelf();
        }
    }
}

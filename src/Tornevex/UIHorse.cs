/*
 * Drives the horse panel: it shows the horse model, name and description, the current and
 * next-level bonus, and either the level-up controls or the max-level panel, and it sends its
 * buttons to the level-up, advance and skill screens. OnStart must run before OnInit, since
 * OnStart finds _modelHorse, which SetHorseInfo updates later. Every refresh reads its values
 * fresh from HorseData and MoneyData, so after a change SetAddRatio and SetUpdateInfo are simply
 * called again. Server replies arrive through the on_S2C_ methods, and each method hands off
 * entirely to its static bridge when one is set.
 */
namespace Tornevex
{
    using cs;
    using System;
    using UnityEngine;
    using UnityEngine.UI;
    using XLua;

    public class UIHorse : UIPanel
    {
        /// <summary>
        /// Model view found on RawImage_Horse in OnStart; it is null until then, so ShowHorseModel
        /// depends on OnStart having run.
        /// </summary>
        private ModelHorse _modelHorse;
        private static DelegateBridge _c__Hotfix0_ctor;
        private static DelegateBridge __Hotfix0_InitPrefabPath;
        private static DelegateBridge __Hotfix0_BindListeners;
        private static DelegateBridge __Hotfix0_OnStart;
        private static DelegateBridge __Hotfix0_OnInit;
        private static DelegateBridge __Hotfix0_SetHorseInfo;
        private static DelegateBridge __Hotfix0_SetAddRatio;
        private static DelegateBridge __Hotfix0_SetUpdateInfo;
        private static DelegateBridge __Hotfix0_ShowHorseModel;
        private static DelegateBridge __Hotfix0_OnBtnLevelUp;
        private static DelegateBridge __Hotfix0_on_S2C_HorseLevelUp;
        private static DelegateBridge __Hotfix0_on_S2C_HorseAdvanceOne;
        private static DelegateBridge __Hotfix0_OnBtnAdvance;
        private static DelegateBridge __Hotfix0_OnBtnDetail;
        private static DelegateBridge __Hotfix0_OnBtnClose;

        public UIHorse()
        {
            DelegateBridge bridge = _c__Hotfix0_ctor;
            if (bridge != null)
            {
                bridge.__Gen_Delegate_Imp4(this);
            }
        }

        protected override void InitPrefabPath()
        {
            DelegateBridge bridge = __Hotfix0_InitPrefabPath;
            if (bridge != null)
            {
                bridge.__Gen_Delegate_Imp4(this);
            }
            else
            {
                base.prefab_path = "UI/Horse/";
                base.prefab_name = "UIHorse";
            }
        }

        /// <summary>
        /// 绑定界面事件消息
        /// </summary>
        protected override void BindListeners()
        {
            DelegateBridge bridge = __Hotfix0_BindListeners;
            if (bridge != null)
            {
                bridge.__Gen_Delegate_Imp4(this);
            }
            else
            {
                // Each child path must exist in the prefab; the level-up and advance buttons both
                // sit under panelShengji, which SetUpdateInfo hides at max level.
                base.BindListener("btnClose", new Action(this.OnBtnClose));
                base.BindListener("panelShengji/Button", new Action(this.OnBtnLevelUp));
                base.BindListener("panelShengji/Button2", new Action(this.OnBtnAdvance));
                base.BindListener("panelTupo/btnTupo", new Action(this.OnBtnDetail));
            }
        }

        protected override void OnStart()
        {
            DelegateBridge bridge = __Hotfix0_OnStart;
            if (bridge != null)
            {
                bridge.__Gen_Delegate_Imp4(this);
            }
            else
            {
                Debuger.Log("[UIHorse] OnStart");
                this._modelHorse = base.FindObject("RawImage_Horse").GetComponent<ModelHorse>();
                string horseM3d = Singleton<HorseData>.Instance.GetHorseM3d();
                this._modelHorse.SetUp(1, horseM3d, true);
            }
        }

        public void OnInit()
        {
            DelegateBridge bridge = __Hotfix0_OnInit;
            if (bridge != null)
            {
                bridge.__Gen_Delegate_Imp4(this);
            }
            else
            {
                // SetHorseInfo also refreshes the bonus texts through SetAddRatio; SetUpdateInfo
                // then decides which panels and buttons are visible.
                this.SetHorseInfo();
                this.SetUpdateInfo();
            }
        }

        private void SetHorseInfo()
        {
            DelegateBridge bridge = __Hotfix0_SetHorseInfo;
            if (bridge != null)
            {
                bridge.__Gen_Delegate_Imp4(this);
            }
            else
            {
                Horse_info horse = Singleton<HorseData>.Instance.GetHorse();
                this.ShowHorseModel();
                // With no horse, the name and description are blanked; otherwise the text key is
                // built from the horse id, e.g. id 3 gives horse_info_name_3.
                base.SetTextValue("txt_name", (horse != null) ? Singleton<LangData>.Instance.Get("horse_info_name_" + horse.id) : string.Empty);
                base.SetTextValue("TextDescription", (horse != null) ? Singleton<LangData>.Instance.Get("horse_info_desc_" + horse.id) : string.Empty);
                this.SetAddRatio();
            }
        }

        private void SetAddRatio()
        {
            DelegateBridge bridge = __Hotfix0_SetAddRatio;
            if (bridge != null)
            {
                bridge.__Gen_Delegate_Imp4(this);
            }
            else
            {
                int horseLevel = Singleton<HorseData>.Instance.GetHorseLevel();
                int maxHorseLevel = Singleton<HorseData>.Instance.maxHorseLevel;
                // Reads the level a second time, so num3 equals horseLevel here; the second text
                // shows the ratio for num3 + 1.
                int num3 = Singleton<HorseData>.Instance.GetHorseLevel();
                double levelAddPVPRatio = Singleton<HorseData>.Instance.GetLevelAddPVPRatio(num3);
                base.SetTextValue("panelAttribute/Panel/txtAttack1", "+" + GameUtils.Number2Percent(levelAddPVPRatio, 0x3e8));
                double num5 = Singleton<HorseData>.Instance.GetLevelAddPVPRatio(num3 + 1);
                base.SetTextValue("panelAttribute/Panel2/txtAttack2", "+" + GameUtils.Number2Percent(num5, 0x3e8));
                // The next-level row is hidden at max level, e.g. level 20 of max 20 hides Panel2,
                // though its text was still set above.
                base.FindObject("panelAttribute/Panel2").SetActive(horseLevel < maxHorseLevel);
            }
        }

        private void SetUpdateInfo()
        {
            DelegateBridge bridge = __Hotfix0_SetUpdateInfo;
            if (bridge != null)
            {
                bridge.__Gen_Delegate_Imp4(this);
            }
            else
            {
                Horse_info horse = Singleton<HorseData>.Instance.GetHorse();
                int horseLevel = Singleton<HorseData>.Instance.GetHorseLevel();
                int maxHorseLevel = Singleton<HorseData>.Instance.maxHorseLevel;
                int maxHorseAdvance = Singleton<HorseData>.Instance.maxHorseAdvance;
                // Exactly one of panelShengji and panelTupoMAX is active at any level.
                base.FindObject("panelShengji").SetActive(horseLevel < maxHorseLevel);
                base.FindObject("panelTupoMAX").SetActive(horseLevel >= maxHorseLevel);
                // The next-skill text shows only while the horse id is below maxHorseAdvance.
                base.FindObject("panelTupo/txtDesc").SetActive(horse.id < maxHorseAdvance);
                // Everything below fills panelShengji, so it is skipped at max level and the
                // hidden panel keeps its old values.
                if (horseLevel < maxHorseLevel)
                {
                    base.SetTextValue("panelShengji/Slider/txtFragments", horseLevel + "/" + horse.level_max);
                    // Shows progress within the current stage, e.g. level 3 with level_max 10
                    // shows 3/10 and a value of 0.3; level_max is the divisor, so a zero would
                    // give infinity or NaN.
                    base.FindComponent<Slider>("panelShengji/Slider").value = ((float) horseLevel) / ((float) horse.level_max);
                    UnityEngine.GameObject obj2 = base.FindObject("panelShengji/Slider");
                    // SliderComp is added on the first refresh and reused afterwards, so repeated
                    // refreshes do not stack components.
                    SliderComp comp = obj2.GetComponent<SliderComp>();
                    if (comp == null)
                    {
                        comp = obj2.AddComponent<SliderComp>();
                    }
                    comp.value(((float) horseLevel) / ((float) horse.level_max));
                    int levelup_count = horse.levelup_count;
                    int horseLevelStone = Singleton<MoneyData>.Instance.GetHorseLevelStone();
                    base.SetTextValue("panelShengji/Button/txtMoney", horseLevelStone + "/" + levelup_count);
                    // The level-up button shows below the stage cap and the advance button at the
                    // cap, so exactly one appears; level-up can be clicked only when the stone
                    // count covers levelup_count, e.g. 5/8 disables it.
                    base.FindObject("panelShengji/Button").SetActive(horseLevel < horse.level_max);
                    base.FindObject("panelShengji/Button2").SetActive(horseLevel >= horse.level_max);
                    base.FindObject("panelShengji/Button").GetComponent<Button>().interactable = horseLevelStone >= levelup_count;
                    // Previews the next id's skill, clamped to maxHorseAdvance, e.g. id 4 with a
                    // max of 5 shows skill 5, and id 5 also shows skill 5.
                    int max = horse.id + 1;
                    max = Math.Min(max, maxHorseAdvance);
                    string str = Singleton<LangData>.Instance.Get("client_lang_info_name_Horse_NextSkill");
                    string str2 = Singleton<LangData>.Instance.Get("horse_info_skill_desc_" + max);
                    base.SetTextValue("panelTupo/txtDesc", str + str2);
                }
            }
        }

        private void ShowHorseModel()
        {
            DelegateBridge bridge = __Hotfix0_ShowHorseModel;
            if (bridge != null)
            {
                bridge.__Gen_Delegate_Imp4(this);
            }
            else
            {
                string horseM3d = Singleton<HorseData>.Instance.GetHorseM3d();
                this._modelHorse.SetHorse(horseM3d);
            }
        }

        private void OnBtnLevelUp()
        {
            DelegateBridge bridge = __Hotfix0_OnBtnLevelUp;
            if (bridge != null)
            {
                bridge.__Gen_Delegate_Imp4(this);
            }
            else
            {
                SoundManager.Instance.PlayOneShot("ui_levelup");
                Horse_info horse = Singleton<HorseData>.Instance.GetHorse();
                int levelup_count = horse.levelup_count;
                // The local level rises and the effect plays only when the stone cost succeeds;
                // the effect object is hidden again when the Effect_Shenji animation ends.
                if (Singleton<MoneyData>.Instance.CostHorseLevelStone(levelup_count))
                {
                    Singleton<HorseData>.Instance.AddHorseLevel(1);
                    this.SetAddRatio();
                    this.SetUpdateInfo();
                    UnityEngine.GameObject effectObj = this.gameObject.transform.Find("Effect_Horse").gameObject;
                    effectObj.SetActive(true);
                    AnimationComp comp2 = this.gameObject.transform.Find("Effect_Horse/Effect_Shenji").gameObject.GetComponent<AnimationComp>();
                    comp2.EndCallBack = () => effectObj.SetActive(false);
                }
                // The request is sent and the waiting popup shown whether or not the cost
                // succeeded; on_S2C_HorseLevelUp closes the popup when the reply arrives.
                C2S_HorseLevelUp msg = new C2S_HorseLevelUp {
                    oseq = Singleton<NetManager>.Instance.oseq,
                    tm = Singleton<NetManager>.Instance.time
                };
                Singleton<NetManager>.Instance.Send<C2S_HorseLevelUp>(msg);
                Singleton<PopManager>.Instance.ShowWaiting();
            }
        }

        public void on_S2C_HorseLevelUp(S2C_HorseLevelUp data)
        {
            DelegateBridge bridge = __Hotfix0_on_S2C_HorseLevelUp;
            if (bridge != null)
            {
                bridge.__Gen_Delegate_Imp12(this, data);
            }
            else
            {
                // Only dismisses the waiting popup; the panel was already refreshed locally in
                // OnBtnLevelUp.
                Singleton<PopManager>.Instance.CloseWaiting();
            }
        }

        public void on_S2C_HorseAdvanceOne(S2C_HorseAdvanceOne data)
        {
            DelegateBridge bridge = __Hotfix0_on_S2C_HorseAdvanceOne;
            if (bridge != null)
            {
                bridge.__Gen_Delegate_Imp12(this, data);
            }
            else if (data.ret == 0)
            {
                this.SetHorseInfo();
                this.SetUpdateInfo();
            }
        }

        private void OnBtnAdvance()
        {
            DelegateBridge bridge = __Hotfix0_OnBtnAdvance;
            if (bridge != null)
            {
                bridge.__Gen_Delegate_Imp4(this);
            }
            else
            {
                SoundManager.Instance.PlayOneShot("ui_common_click");
                // Opens the advance panel on top; this panel refreshes only when
                // on_S2C_HorseAdvanceOne receives a ret of 0.
                GlobalVar.LayerUI.PushPanel<UIHorseAdvance>(new object[0]);
            }
        }

        private void OnBtnDetail()
        {
            DelegateBridge bridge = __Hotfix0_OnBtnDetail;
            if (bridge != null)
            {
                bridge.__Gen_Delegate_Imp4(this);
            }
            else
            {
                SoundManager.Instance.PlayOneShot("ui_common_click");
                GlobalVar.LayerUI.PushPanel<UIHorseSkill>(new object[0]);
            }
        }

        private void OnBtnClose()
        {
            DelegateBridge bridge = __Hotfix0_OnBtnClose;
            if (bridge != null)
            {
                bridge.__Gen_Delegate_Imp4(this);
            }
            else
            {
                SoundManager.Instance.PlayOneShot("ui_view_close");
                base.CloseSelf();
            }
        }
    }
}

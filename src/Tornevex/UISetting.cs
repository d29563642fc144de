/*
 * Settings panel that shows the player's name, id and rendered role and pet models. It lets the
 * player toggle music, sound, graphics quality and a boss warning, or open the rename and
 * statistics panels. OnInit fills each section from PlayerPrefs or the data singletons and only
 * then attaches the toggle listeners, so the initial state it writes does not trigger the
 * handlers. Audio and quality choices persist in PlayerPrefs, and the two quality toggles keep
 * each other opposite through their handlers.
 */
using UnityEngine;
using UnityEngine.UI;
using cs;
using UnityEngine.EventSystems;
using UnityEngine.Events;

namespace Tornevex
{
    public class UISetting : UIPanel
    {
        protected override void InitPrefabPath()
        {
            prefab_path = "UI/Setting/";
            prefab_name = "UISetting";
        }

        protected override void BindListeners()
        {
            BindListener("btnClose", OnBtnClose);
            BindListener("Bnt_gaiming", OnBtnChangeName);
            BindListener("Bnt_libao", OnBtnGetGift);
            BindListener("Bnt_tongji", OnBtnStatistics);
        }

        #region 事件处理
        protected override void OnStart()
        {
            Debuger.Log("[UISetting] OnStart");
            // The gift button is hidden at start even though BindListeners wires it, so
            // OnBtnGetGift is reachable only if something re-enables the object.
            FindObject("Bnt_libao").SetActive(false);
        }
        #endregion

        #region 功能处理
        public virtual void OnInit()
        {
            SoundManager.Instance.PlayOneShot("ui_view_open");
            Debuger.Log("[UISetting OnInit]");
            FillUserInfo();
            FillAudioInfo();
            FillQualityInfo();
            FillRemindInfo();
        }

        void OnBtnClose(BaseEventData eventData)
        {
            SoundManager.Instance.PlayOneShot("ui_view_close");
            CloseSelf();
        }

        void OnBtnChangeName(BaseEventData eventData)
        {
            SoundManager.Instance.PlayOneShot("ui_common_click");
            Debuger.Log("[UISetting] onBtnChangeName");
            // ChangeNameBack is passed as the rename panel's callback. When invoked, it re-reads
            // the name into the label here.
            GlobalVar.LayerUI.PushPanel<UIRename>(new UIRename.ChangeCallBack(ChangeNameBack));
        }

        void OnBtnGetGift(BaseEventData eventData)
        {
            SoundManager.Instance.PlayOneShot("ui_common_click");
            Debuger.Log("[UISetting] onBtnGetGift");
            GlobalVar.LayerUI.PushPanel<UIPackage>();
        }

        void OnBtnStatistics(BaseEventData eventData)
        {
            SoundManager.Instance.PlayOneShot("ui_common_click");
            Debuger.Log("[UISetting] onBtnStatistics");
            GlobalVar.LayerUI.PushPanel<UIStatistic>();
        }
        #endregion

        #region user
        void FillUserInfo()
        {
            FindObject("txt_name").GetComponent<Text>().text = Singleton<PlayerData>.Instance.GetName();
            FindObject("Txt_ID").GetComponent<Text>().text = "ID：" + GlobalVar.Me.unid;

            var roleModel = FindObject("RawImage_role").GetComponent<ModelRole>();
            var fashionM3d = Singleton<FashionData>.Instance.GetFashionM3d();
            var weaponM3d = Singleton<WeaponData>.Instance.GetWeaponM3d();
            var weaponfashionM3d = Singleton<FashionData>.Instance.GetFashionWeaponM3d();
            var horseM3d = Singleton<HorseData>.Instance.GetHorseM3d();
            roleModel.SetUp(10, 1, fashionM3d, weaponM3d, weaponfashionM3d, horseM3d);

            var petModel = FindObject("RawImage_pet").GetComponent<ModelPet>();
            // The pet model comes from the Pet_info row for the current partner id, and that row's
            // m3d is passed to the pet view.
            var pet_info = Pet_info.Get(Singleton<PetData>.Instance.GetCurPartnerId());
            var pet_m3d = pet_info.m3d;
            petModel.SetUp(17, pet_m3d);
        }

        void ChangeNameBack()
        {
            FindObject("txt_name").GetComponent<Text>().text = Singleton<PlayerData>.Instance.GetName();
        }
        #endregion

        #region Audio
        void FillAudioInfo()
        {
            // A stored 0 means enabled. GetInt returns 0 for a missing key, so audio starts on
            // when nothing has been saved yet.
            FindObject("Image2/Toggle_music").GetComponent<Toggle>().isOn = PlayerPrefs.GetInt("music_on") == 0;
            FindObject("Image2/Toggle_sound").GetComponent<Toggle>().isOn = PlayerPrefs.GetInt("sound_on") == 0;
            // Listeners are added after isOn is set so the initial assignment does not write
            // PlayerPrefs back.
            FindObject("Image2/Toggle_music").GetComponent<Toggle>().onValueChanged.AddListener(OnSetMusic);
            FindObject("Image2/Toggle_sound").GetComponent<Toggle>().onValueChanged.AddListener(OnSetEffect);
        }

        void OnSetMusic(bool isSelect)
        {
            // Off is stored as -1, which keeps 0 as the only on value. SetAudiorState is called
            // after the write so it runs with the new value in place.
            PlayerPrefs.SetInt("music_on", isSelect == true ? 0 : -1);
            Singleton<SettingData>.Instance.SetAudiorState();
        }

        void OnSetEffect(bool isSelect)
        {
            PlayerPrefs.SetInt("sound_on", isSelect == true ? 0 : -1);
            Singleton<SettingData>.Instance.SetAudiorState();
        }
        #endregion

        #region Quality
        void FillQualityInfo()
        {
            // 如果没有设置过画质则根据设备画质设置进行设置
            if (!PlayerPrefs.HasKey("Quality_Lv"))
            {
                // Runs only when no quality has been saved. A device level of 1 maps to the low
                // setting 0, and any other level maps to 1.
                var lv = SettingData.GetGameQualityLv();

                if(lv==1)
                {
                    PlayerPrefs.SetInt("Quality_Lv", 0);

                }else
                {
                    PlayerPrefs.SetInt("Quality_Lv", 1);
                }
                
            }

            // Any nonzero Quality_Lv counts as high, so both the 1 written on first run and the 5
            // written by OnHighQuality select Toggle_img1.
            FindObject("Image2/Toggle_img1").GetComponent<Toggle>().isOn = PlayerPrefs.GetInt("Quality_Lv") == 0 ? false : true;
            FindObject("Image2/Toggle_img3").GetComponent<Toggle>().isOn = PlayerPrefs.GetInt("Quality_Lv") == 0 ? true : false;
            FindObject("Image2/Toggle_img1").GetComponent<Toggle>().onValueChanged.AddListener(OnHighQuality);
            FindObject("Image2/Toggle_img3").GetComponent<Toggle>().onValueChanged.AddListener(OnLowQuality);
        }

        void OnHighQuality(bool isSelect)
        {

            if (isSelect)
            {
                // Only a selection writes a level. A deselection leaves the stored value to the
                // other toggle's handler.
                PlayerPrefs.SetInt("Quality_Lv", 5);
                SettingData.SetGameQuality();
            }

            var comp= FindObject("Image2/Toggle_img3").GetComponent<Toggle>();

            // Keeps the pair opposite. Selecting img1 turns img3 off, and img3's handler then
            // finds img1 already differs and stops, so the two handlers do not loop. Deselecting
            // img1 turns img3 on, which stores 0.
            if(comp.isOn== isSelect)
            {
                FindObject("Image2/Toggle_img3").GetComponent<Toggle>().isOn = !isSelect;
            }

            
        }

        void OnLowQuality(bool isSelect)
        {
            if (isSelect)
            {
                PlayerPrefs.SetInt("Quality_Lv", 0);
                SettingData.SetGameQuality();
            }

            var comp = FindObject("Image2/Toggle_img1").GetComponent<Toggle>();

            if (comp.isOn == isSelect)
            {
                FindObject("Image2/Toggle_img1").GetComponent<Toggle>().isOn = !isSelect;
            }
        }
        #endregion

        #region Remind
        void FillRemindInfo()
        {
            // isOn is set before the listener is attached so opening the panel does not call
            // SetBossLoseWarning.
            FindObject("Image2/Toggle_remind").GetComponent<Toggle>().isOn = Singleton<SettingData>.Instance.GetBossLoseWarning();
            FindObject("Image2/Toggle_remind").GetComponent<Toggle>().onValueChanged.AddListener(OnSetRemind);
        }

        void OnSetRemind(bool isSelect)
        {
            if(isSelect == true)
            {
                Debuger.Log("[onSetRemind] isSelect");
                // Selection stores 1 and deselection stores 2, not a boolean.
                Singleton<SettingData>.Instance.SetBossLoseWarning(1);

            }
            else
            {
                Debuger.Log("[onSetRemind] noSelect");
                Singleton<SettingData>.Instance.SetBossLoseWarning(2);
            }
        }
        #endregion
    }
}

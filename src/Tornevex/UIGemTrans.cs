/*
 * Runs a batch conversion of all the player's weapon gems and then reveals the weapons returned,
 * one star animation at a time. OnInit stores a callback and makes the end of the star animation
 * call ShowChanges. Pressing btnGo sends the request. The reply starts a repeating timer whose
 * ticks (ShowIcons) switch the star effect on while ids remain. Each animation end shows the next
 * weapon icon and advances the shared index. Once the list is used up, the timer stops and the
 * button is re-enabled, and with no gems left it is rebound to close the panel and invoke the
 * stored callback.
 */
using cs;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using XLua;

namespace Tornevex
{
    public class UIGemTrans : UIPanel
    {

        /// <summary>
        /// The xLua CSharpCallLua attribute lets a Lua function be passed where this delegate is
        /// expected.
        /// </summary>
        [CSharpCallLua]
        public delegate void ShowCallBack(UnityEngine.EventSystems.BaseEventData eventData);
        private ShowCallBack _cbShow;
        private Timer _timer;    //光效时间部分
        /// <summary>
        /// Interval passed to SetTimer between reveal steps.
        /// </summary>
        private double dTimes = 1.5;
        /// <summary>
        /// Position in iconList of the next id to reveal; ShowIcons reads it to decide whether to
        /// continue, and only ShowChanges advances it.
        /// </summary>
        private int iIndex;
        private List<int> iconList;
        protected override void InitPrefabPath()
        {
            this.prefab_path = "UI/Weapon/";
            this.prefab_name = "UIWaeponStar";
        }
        protected override void BindListeners()
        {
            this.BindListener("btnClose", this.OnBtnClose, UnityEngine.EventSystems.EventTriggerType.PointerClick);
        }
        protected override void OnStart()
        {
            Debuger.Log("[UIGemTrans] OnStart");
            // The star starts hidden so that its animation, and therefore ShowChanges, runs only
            // when ShowIcons activates it.
            FindObject("e_star").GetComponent<Animator>().gameObject.SetActive(false);
        }
        public virtual void OnInit(ShowCallBack sCB)
        {
            Debuger.Log("[UIGemTrans OnInit]");
            SoundManager.Instance.PlayOneShot("ui_view_open");
            AnimationComp star = FindObject("e_star").GetComponent<AnimationComp>();
            // Each time the star animation finishes, one more weapon icon is revealed.
            star.EndCallBack = ShowChanges;
            _cbShow = sCB;
            InitUI();
        }
        private void OnBtnClose(UnityEngine.EventSystems.BaseEventData eventData)
        {
            SoundManager.Instance.PlayOneShot("ui_view_close");
            CloseSelf();
        }
        private void InitUI()
        {
            FindObject("WeaponIcon/imgIcon").SetActive(false);
            FindObject("WeaponIcon/plan_star").SetActive(false);
            Text number = FindObject("txt_Number").GetComponent<Text>();
            int iNum = Singleton<MoneyData>.Instance.GetWeaponGem();
            number.text = iNum.ToString();
            // This binding lasts until the gem count reaches zero after a reveal, when ShowIcons
            // rebinds btnGo to ShowManage.
            BindListener(FindObject("btnGo"), OnTrans);
        }
        private void OnTrans()
        {
            SoundManager.Instance.PlayOneShot("ui_common_click");
            // The request converts the whole current gem balance at once rather than a chosen
            // amount.
            C2S_WeaponBatchRefine data = new C2S_WeaponBatchRefine()
            {
                oseq = Singleton<NetManager>.Instance.oseq,
                tm = Singleton<NetManager>.Instance.time,
                num = Singleton<MoneyData>.Instance.GetWeaponGem()
            };

            Singleton<NetManager>.Instance.Send(data);
            // The waiting indicator is closed by on_S2C_WeaponBatchRefine whatever the result.
            Singleton<PopManager>.Instance.ShowWaiting();
        }
        public void on_S2C_WeaponBatchRefine(S2C_WeaponBatchRefine data) 
        {
            Singleton<PopManager>.Instance.CloseWaiting();
            // A nonzero ret leaves the panel as it was, apart from the closed waiting indicator.
            if (data.ret == 0)
            {
                // btnGo stays disabled until ShowIcons finds every id revealed.
                FindObject("btnGo").GetComponent<Button>().interactable = false;
                iIndex = 0;
                iconList = data.ids;
                // The timer is created on the first successful reply and reused afterwards, being
                // re-added only if it is no longer registered.
                if (_timer == null)
                {
                    _timer = Singleton<TimeUtils>.Instance.SetTimer(gameObject, dTimes, ShowIcons, true).Triggle();
                }
                else if (!Singleton<TimeUtils>.Instance.HaveTimer(_timer)) Singleton<TimeUtils>.Instance.AddTimer(_timer);
            }
        }
        private void ShowIcons(int times)
        {
            SoundManager.Instance.PlayOneShot("ui_star_transfrom");
            int icount = iconList.Count;
            if (iIndex < icount)
            {
                FindObject("e_star").GetComponent<Animator>().gameObject.SetActive(true);
                FindObject("WeaponIcon/imgIcon").SetActive(false);
            }
            else 
            {
                // For example, with three ids, ShowChanges has raised iIndex to 3 by now, so this
                // tick ends the sequence.
                if (_timer != null) _timer.Stop();
                FindObject("btnGo").GetComponent<Button>().interactable = true;
                int iNum=Singleton<MoneyData>.Instance.GetWeaponGem();
                FindObject("txt_Number").GetComponent<Text>().text = iNum.ToString();
                // With no gems left, the button is relabelled and now leads to ShowManage instead
                // of another conversion.
                if (iNum == 0)
                {
                    FindObject("btnGo/Text").GetComponent<Text>().text = Singleton<LangData>.Instance.Get("client_lang_info_name_Magic_Star_2");
                    BindListener(FindObject("btnGo"), ShowManage);
                }
            }
        }
        private void ShowChanges() 
        {
            FindObject("WeaponIcon/imgIcon").SetActive(true);
            int iID = iconList[iIndex];
            FindObject("WeaponIcon/imgIcon").GetComponent<Image>().sprite = GameUtils.LoadSprite(Weapon_info.Get(iID).icon);
            iIndex += 1;
            int icount = iconList.Count;
            // The displayed count adds back the ids not yet revealed, so with a balance of 0 and 3
            // ids it shows 2, 1 and then 0 as each icon appears.
            int iNum = Singleton<MoneyData>.Instance.GetWeaponGem()+icount-iIndex;
            FindObject("txt_Number").GetComponent<Text>().text = iNum.ToString();
            FindObject("e_star").GetComponent<Animator>().gameObject.SetActive(false);
        }
        private void ShowManage()
        {
            CloseSelf();
            // Relies on OnInit having stored _cbShow, and passes null as the event data.
            _cbShow(null);
        }

    }
}

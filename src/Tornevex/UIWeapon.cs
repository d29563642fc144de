/*
 * Weapon window with two tabs, gem transfer and advance, each showing its own child panel and red
 * dot. OnStart creates the gem-transfer panel at once and shows it, while the advance panel is
 * created only on its first selection. OnInit subscribes to two weapon events that refresh the tab
 * red dots from WeaponData, then sets both dots once.
 */
using cs;
using UnityEngine;
using UnityEngine.UI;

namespace Tornevex
{
	public class UIWeapon : UIPanel
	{
        private Button btnClose;
        private Toggle btnGem;
        private Toggle btnAdvance;

		protected override void InitPrefabPath()
		{
            this.prefab_path ="UI/Weapon/";
			this.prefab_name = "UIWeapon";
		}
        protected override void BindListeners()
        {
            this.BindListener("btnClose", OnBtnClose);
            this.BindListener("TabPanel/btnActivity", OnBtnGem);
            this.BindListener("TabPanel/btnSocial", OnBtnAdvance);
        }
        protected override void OnStart()
        {
            Debuger.Log("[UIWeapon] OnStart");
            this.btnClose = this.FindComponent<Button>("btnClose");
            this.btnGem = this.FindComponent<Toggle>("TabPanel/btnActivity");
            this.btnAdvance = this.FindComponent<Toggle>("TabPanel/btnSocial");
            // The gem-transfer panel exists from the start, so OnBtnGem can look it up without a
            // null check.
            this.PushPanel<UIWeaponGemTrans>(this.btnClose, this.btnAdvance);
            OnBtnGem();
        }
        public void OnInit()
        {
            Singleton<EventManager>.Instance.AddListener(this.gameObject, EM_Event.EVT_WEAPON_REFINEMENT, value => SetTransRedDot());  //embeded function
            // Both listeners are registered against this panel's gameObject.
            Singleton<EventManager>.Instance.AddListener(this.gameObject, EM_Event.EVT_WEAPON_ADVSTONE, value => SetAdvanceRedDot());
            SetTransRedDot();
            SetAdvanceRedDot();
        }
        private void OnBtnGem()
        {
            FindObject("UIWeaponGemTrans").SetActive(true);
            // The advance panel may not exist yet, because it is only pushed on the first
            // OnBtnAdvance.
            if (FindObject("UIWeaponAdvance") != null) FindObject("UIWeaponAdvance").SetActive(false);
        }
        private void OnBtnAdvance()
        {
            // Later clicks find the existing panel and only toggle visibility.
            if (FindObject("UIWeaponAdvance") == null) this.PushPanel<UIWeaponAdvance>(this.btnClose, this.btnGem);
            FindObject("UIWeaponGemTrans").SetActive(false);
            FindObject("UIWeaponAdvance").SetActive(true);
        }
        private void SetTransRedDot()
        {
            var dot = FindObject("TabPanel/btnActivity/redDot");
            bool isShow = Singleton<WeaponData>.Instance.IsShowTransRedDot();
            dot.SetActive( isShow);
        }
        private void SetAdvanceRedDot()
        {

            var dot = FindObject("TabPanel/btnSocial/redDot");
            bool isShow = Singleton<WeaponData>.Instance.IsShowAdvanceRedDot();
            dot.SetActive(isShow);
        }

        private void OnBtnClose()
        {
            this.CloseSelfOnly();
        }


        
    }
}

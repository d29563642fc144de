/*
 * Runs a Unity panel where the player advances their weapon by spending advancement stones, with a
 * preview of the current and next weapon, a bless progress bar, and buttons for single or
 * automatic advancing with optional auto-buy of missing stones. OnInit uses the buttons cached in
 * OnStart, so it must run after it. An advance spends stones locally, starts a process animation
 * and sends a request; the reply arrives in on_S2C_WeaponAdvanceOne. The result animation needs
 * both the finished process animation and a known result, so whichever comes second triggers it.
 * Auto mode repeats through OnResultAnimationEnd, and a completed auto-buy re-enters DoAdvance
 * through on_S2C_WeaponBuyAdvanceStone.
 */
using cs;
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Tornevex
{
	public class UIWeaponAdvance : UIPanel
	{
		private WeaponData _modelWeapon;
		/// <summary>
		/// True while the manual purchase panel is open; its callback clears it, and
		/// on_S2C_WeaponBuyAdvanceStone then starts no advance for a purchase made there.
		/// </summary>
		private bool _isInBuy;
		/// <summary>
		/// Set once stones are spent and the request is sent; cleared when the result animation
		/// ends or the server returns an error. DoAdvance does nothing while it is set.
		/// </summary>
		private bool _isAdvancing;
		private bool _isManualAdvancing;
		/// <summary>
		/// Keeps the auto loop running; OnResultAnimationEnd reads it to decide whether to advance
		/// again, and ShowButtons uses it to pick the auto button label.
		/// </summary>
		private bool _isAutoDoAdvance;
		/// <summary>
		/// -1 means no reply yet, 0 a failed attempt, 1 a success.
		/// </summary>
		private int _advanceResult;
		/// <summary>
		/// True while the process animation plays; PlayResultAnimation waits until it is false.
		/// </summary>
		private bool _isAdvanceProcess;
		private Button _btnClose;
		private Toggle _toggleSwitch;
		private Button _btnAdd;
		private Button _btnAutoAdvance;
		private Button _btnAdvanced;
		private Toggle _btnAutoBuy;
		/// <summary>
		/// Price of one stone from the game constants, used only to check whether auto-buy can
		/// cover an attempt.
		/// </summary>
		private int WEAPON_ADV_STONE_PRICE;
		/// <summary>
		/// Has no backing field; the on-screen toggle is the only store of this setting.
		/// </summary>
		private bool _isAutoBuy
		{
			get
			{
				return base.FindComponent<Toggle>("panelJinjie/panelIco/isUse").isOn;
			}
			set
			{
				base.FindComponent<Toggle>("panelJinjie/panelIco/isUse").isOn = value;
			}
		}
		public UIWeaponAdvance()
		{
			this._advanceResult = -1;
			this.WEAPON_ADV_STONE_PRICE = GameConst_info.GetIntValue("WEAPON_ADV_STONE_PRICE", null);
		}
		protected override void InitPrefabPath()
		{
			this.prefab_path = "UI/Weapon/";
			this.prefab_name = "UIWeaponAdvance";
		}
		protected override void BindListeners()
		{
			base.BindListener("panelJinjie/panelIco/btnAdd", new Action(this.OnBtnBuy));
			base.BindListener("panelJinjie/btnAdvanced", new Action(this.OnBtnAdvance));
			base.BindListener("panelJinjie/btnAuto", new Action(this.OnBtnAutoAdvance));
			base.FindComponent<Toggle>("panelJinjie/panelIco/isUse").onValueChanged.AddListener(new UnityAction<bool>(this.OnAutoBuyChange));
		}
		protected override void OnStart()
		{
			Debuger.Log("[UIWeaponAdvance] OnStart");
			this._isAutoDoAdvance = false;
			this._btnAdd = base.FindComponent<Button>("panelJinjie/panelIco/btnAdd");
			this._btnAutoAdvance = base.FindComponent<Button>("panelJinjie/btnAuto");
			this._btnAdvanced = base.FindComponent<Button>("panelJinjie/btnAdvanced");
			this._btnAutoBuy = base.FindComponent<Toggle>("panelJinjie/panelIco/isUse");
		}
		public void OnInit(Button btnClose, Toggle switchTab)
		{
			this._btnClose = btnClose;
			this._toggleSwitch = switchTab;
			this.InitModel();
			this.ShowWeaponInfo();
			this.ShowAdvance();
			this.ShowButtons();
		}
		private void InitModel()
		{
			ModelRole component = base.FindObject("RawImage_Weapon").GetComponent<ModelRole>();
			string fashionM3d = Singleton<FashionData>.Instance.GetFashionM3d();
			string weaponM3d = Singleton<WeaponData>.Instance.GetWeaponM3d();
			string fashionWeaponM3d = Singleton<FashionData>.Instance.GetFashionWeaponM3d();
			string weapon = string.Empty;
			component.SetUp(10, 1, fashionM3d, weaponM3d, fashionWeaponM3d, weapon, string.Empty, true, null, false);
		}
		private void ShowWeaponInfo()
		{
			int weaponAdvanceLevel = Singleton<WeaponData>.Instance.GetWeaponAdvanceLevel();
			// Previews the next level, clamped at the maximum: at level 3 of 5 it shows 4; at
			// level 5 it shows 5 and flag marks the maximum.
			int num = weaponAdvanceLevel + 1;
			bool flag = weaponAdvanceLevel >= Singleton<WeaponData>.Instance.maxweaponAdvanceLevel;
			if (flag)
			{
				num = weaponAdvanceLevel;
			}
			Weapon_info weapon = Singleton<WeaponData>.Instance.GetWeapon();
			Weapon_info weapon_info = Weapon_info.Get(num);
			// Name and description come from the preview level's id, not the current weapon.
			base.SetTextValue("txt_name", Singleton<LangData>.Instance.Get("weapon_info_name_" + weapon_info.id));
			base.SetTextValue("Text", Singleton<LangData>.Instance.Get("weapon_info_desc_" + weapon_info.id));
			string dpsAddString = Singleton<WeaponData>.Instance.GetDpsAddString(weapon);
			base.SetTextValue("SkillUnit/panelDesc/txtDesc", dpsAddString);
			string dpsAddString2 = Singleton<WeaponData>.Instance.GetDpsAddString(weapon_info);
			base.SetTextValue("SkillUnit/panelDesc/txtDesc2", dpsAddString2);
			// At the maximum only txtDescMax is visible, showing the current weapon's bonus.
			base.SetTextValue("SkillUnit/txtDescMax", dpsAddString);
			base.FindObject("SkillUnit/panelDesc").SetActive(!flag);
			base.FindObject("SkillUnit/txtDescMax").SetActive(flag);
			ModelRole component = base.FindObject("RawImage_Weapon").GetComponent<ModelRole>();
			// The model shows the preview weapon; ShowModel would switch it back to the current
			// one.
			component.SetWeapon(weapon_info.m3d);
		}
		private void ShowAdvance()
		{
			Weapon_info weapon = Singleton<WeaponData>.Instance.GetWeapon();
			int blessValue = Singleton<WeaponData>.Instance.GetBlessValue();
			// Shows bless as owned over needed; with 30 of 100 the slider below is set to 0.3.
			base.SetTextValue("panelJinjie/Slider/txtFragments", blessValue + "/" + weapon.bless);
			SliderComp sliderComp = base.FindObject("panelJinjie/Slider").GetComponent<SliderComp>();
			// Adds SliderComp on first use so later refreshes reuse it.
			bool flag = sliderComp == null;
			if (flag)
			{
				sliderComp = base.FindObject("panelJinjie/Slider").AddComponent<SliderComp>();
			}
			sliderComp.value((float)blessValue / (float)weapon.bless);
			// If the player's level is too low, the bar is overwritten with 0/0 and the Slider is
			// zeroed, with no warning tip.
			bool flag2 = !this.IsLevelCanAdvance(false);
			if (flag2)
			{
				base.SetTextValue("panelJinjie/Slider/txtFragments", "0/0");
				base.FindComponent<Slider>("panelJinjie/Slider").value = 0f;
			}
			int weaponAdvanceStone = Singleton<MoneyData>.Instance.GetWeaponAdvanceStone();
			int adv_count = weapon.adv_count;
			base.SetTextValue("panelJinjie/panelIco/textNumber", weaponAdvanceStone + "/" + adv_count);
		}
		private void ShowModel()
		{
			Weapon_info weapon = Singleton<WeaponData>.Instance.GetWeapon();
			ModelRole component = base.FindObject("RawImage_Weapon").GetComponent<ModelRole>();
			component.SetWeapon(weapon.m3d);
		}
		private void ShowButtons()
		{
			Weapon_info weapon = Singleton<WeaponData>.Instance.GetWeapon();
			int maxLevel = Singleton<StatisticsData>.Instance.GetMaxLevel();
			int weaponAdvanceStone = Singleton<MoneyData>.Instance.GetWeaponAdvanceStone();
			int adv_count = weapon.adv_count;
			// The level requirement only gates the auto-buy toggle here; the advance buttons check
			// it on click.
			bool flag = maxLevel >= weapon.level;
			this._btnClose.interactable = !this._isAdvancing;
			this._toggleSwitch.interactable = !this._isAdvancing;
			this._btnAdd.interactable = !this._isAdvancing;
			// Not tied to _isAdvancing, so the auto button stays usable during a run and can be
			// pressed to stop it.
			this._btnAutoAdvance.interactable = (weaponAdvanceStone >= adv_count || this._isAutoBuy);
			// Single advance is locked while the auto loop runs or a reply is pending.
			this._btnAdvanced.interactable = ((weaponAdvanceStone >= adv_count || this._isAutoBuy) && !this._isAutoDoAdvance && !this._isAdvancing);
			this._btnAutoBuy.interactable = (flag && !this._isAdvancing);
			bool isAutoDoAdvance = this._isAutoDoAdvance;
			if (isAutoDoAdvance)
			{
				base.SetTextValue("panelJinjie/btnAuto/Text", Singleton<LangData>.Instance.Get("client_lang_info_name_Horse_StopAuto"));
			}
			else
			{
				base.SetTextValue("panelJinjie/btnAuto/Text", Singleton<LangData>.Instance.Get("client_lang_info_name_Horse_AutoAdvance"));
			}
			int weaponAdvanceLevel = Singleton<WeaponData>.Instance.GetWeaponAdvanceLevel();
			bool flag2 = weaponAdvanceLevel >= Singleton<WeaponData>.Instance.maxweaponAdvanceLevel;
			// At the maximum level the whole advance panel is hidden and textMax is shown instead.
			base.FindObject("panelJinjie/btnAuto").SetActive(!flag2);
			base.FindObject("panelJinjie/btnAdvanced").SetActive(!flag2);
			base.FindObject("textMax").SetActive(flag2);
			base.FindObject("panelJinjie").SetActive(!flag2);
		}
		private void OnBtnClose()
		{
			SoundManager.Instance.PlayOneShot("ui_view_close");
			this.CloseSelf();
		}
		private void OnAutoBuyChange(bool isOn)
		{
			// Turning auto-buy on lets the advance buttons work even without enough stones.
			this.ShowButtons();
		}
		private void OnBtnBuy()
		{
			SoundManager.Instance.PlayOneShot("ui_common_click");
			this._isInBuy = true;
			base.PushPanel<UIWeaponTip>(new object[]
			{
				new UIWeaponTip.CallBack(delegate()
				{
					this._isInBuy = false;
				})
			});
		}
		private void OnBtnAdvance()
		{
			SoundManager.Instance.PlayOneShot("ui_common_click");
			// Shows a level warning tip and stops here if the requirement is not met.
			bool flag = !this.IsLevelCanAdvance(true);
			if (!flag)
			{
				this._isManualAdvancing = true;
				this.DoAdvance();
				this.ShowButtons();
			}
		}
		private void OnBtnAutoAdvance()
		{
			SoundManager.Instance.PlayOneShot("ui_common_click");
			bool flag = !this.IsLevelCanAdvance(true);
			if (!flag)
			{
				// The same button starts and stops the loop; stopping does not cancel a pending
				// advance, it only stops OnResultAnimationEnd from starting another.
				bool flag2 = !this._isAutoDoAdvance;
				if (flag2)
				{
					this.DoAutoAdvance();
				}
				else
				{
					this.StopAutoAdvance();
				}
				this.ShowButtons();
			}
		}
		private void OnSuccess()
		{
			// Unlocks the buttons that ShowButtons disabled during the advance;
			// OnResultAnimationEnd refreshes the rest afterwards.
			this._btnClose.interactable = true;
			this._toggleSwitch.interactable = true;
			this._btnAdd.interactable = true;
			base.SetTextValue("panelJinjie/Slider/txtFragments", "0/0");
			base.FindComponent<Slider>("panelJinjie/Slider").value = 0f;
			this.ShowWeaponInfo();
		}
		private void DoAutoBuy()
		{
			// If money cannot cover the shortfall, IsCanAutoBuy shows a tip and the loop ends.
			// Otherwise the purchase reply arrives in on_S2C_WeaponBuyAdvanceStone, which calls
			// DoAdvance again.
			bool flag = !this.IsCanAutoBuy();
			if (flag)
			{
				this.StopAutoAdvance();
				this.ShowButtons();
			}
			else
			{
				Singleton<WeaponData>.Instance.AUTO_WeaponBuyAdvanceStone();
			}
		}
		private void DoAdvance()
		{
			// Refreshes buttons first, then returns early while an advance is pending, so a second
			// click or a purchase reply cannot spend stones twice.
			this.ShowButtons();
			bool isAdvancing = this._isAdvancing;
			if (!isAdvancing)
			{
				Weapon_info weapon = Singleton<WeaponData>.Instance.GetWeapon();
				// Cleared before the request so a result from an earlier attempt cannot end this
				// one's animation early.
				this._advanceResult = -1;
				int adv_count = weapon.adv_count;
				// If the stones cannot be spent, auto-buy is tried when enabled; with auto-buy off
				// nothing happens.
				bool flag = Singleton<MoneyData>.Instance.CostWeaponAdvanceStone(adv_count);
				if (flag)
				{
					this._isAdvancing = true;
					// The animation starts before the request, so the reply may land either before
					// or after it ends.
					this.PlayAdvanceAnimation();
					Singleton<WeaponData>.Instance.C2S_WeaponAdvanceOne();
				}
				else
				{
					bool isAutoBuy = this._isAutoBuy;
					if (isAutoBuy)
					{
						this.DoAutoBuy();
					}
				}
			}
		}
		private void DoAutoAdvance()
		{
			this._isAutoDoAdvance = true;
			this.DoAdvance();
		}
		private void StopAutoAdvance()
		{
			this._isAutoDoAdvance = false;
		}
		public void on_S2C_WeaponAdvanceOne(S2C_WeaponAdvanceOne data)
		{
			// Dismisses the waiting popup that OnAdvanceAnimationEnd may have shown.
			Singleton<PopManager>.Instance.CloseWaiting();
			// A nonzero ret ends the attempt with no animation, clears the pending flags and stops
			// the auto loop.
			bool flag = data.ret == 0;
			if (flag)
			{
				bool flag2 = data.is_success == 1;
				if (flag2)
				{
					this._advanceResult = 1;
					SoundManager.Instance.PlayOneShot("ui_advance_success");
					// PlayResultAnimation does nothing while the process animation still plays;
					// OnAdvanceAnimationEnd calls it again then.
					this.PlayResultAnimation();
				}
				else
				{
					SoundManager.Instance.PlayOneShot("ui_advance_fail");
					this._advanceResult = 0;
					this.PlayResultAnimation();
				}
			}
			else
			{
				this._isManualAdvancing = false;
				this._isAdvancing = false;
				this.StopAutoAdvance();
				this.ShowButtons();
			}
		}
		public void on_S2C_WeaponBuyAdvanceStone(S2C_WeaponBuyAdvanceStone data)
		{
			Singleton<PopManager>.Instance.CloseWaiting();
			this.ShowAdvance();
			// Counts are refreshed on every reply, but advancing continues only after a successful
			// purchase that did not come from the manual buy panel.
			bool flag = data.ret == 0 && !this._isInBuy;
			if (flag)
			{
				this.DoAdvance();
			}
			this.ShowButtons();
		}
		private void PlayAdvanceAnimation()
		{
			this._isAdvanceProcess = true;
			GameObject gameObject = base.FindObject("e_AdvanceProcess");
			UnityEngine.Object obj = GameUtils.LoadObject("UI/Horse/", "AdvanceProcess");
			bool flag = obj != null;
			if (flag)
			{
				GameObject gameObject2 = GameUtils.Instantiate(obj);
				// The effect is placed under e_AdvanceProcess at its origin and destroyed by its
				// own end callback.
				gameObject2.transform.SetParent(gameObject.transform, false);
				gameObject2.transform.localPosition = new Vector3(0f, 0f, 0f);
				gameObject2.GetComponent<AnimationComp>().EndCallBack = delegate()
				{
					GameUtils.Destroy(gameObject2);
					this.OnAdvanceAnimationEnd();
				};
			}
		}
		private void OnAdvanceAnimationEnd()
		{
			this._isAdvanceProcess = false;
			// If the reply already came, the result plays now; if it is still pending, a waiting
			// popup covers the gap until on_S2C_WeaponAdvanceOne closes it.
			bool flag = this._advanceResult >= 0;
			if (flag)
			{
				this.PlayResultAnimation();
			}
			else if (this._isAdvancing)
			{
				Singleton<PopManager>.Instance.ShowWaiting();
			}
		}
		private void PlayResultAnimation()
		{
			// Runs only when both the process animation has ended and a result is known, whichever
			// happens last.
			bool flag = !this._isAdvanceProcess && this._advanceResult >= 0;
			if (flag)
			{
				this.ShowAdvance();
				bool flag2 = this._advanceResult == 1;
				if (flag2)
				{
					// Success opens the result panel, which calls OnResultAnimationEnd; failure
					// shows a floating tip and calls it after a 0.8 second timer.
					base.PushPanel<AdvancResult>(new object[]
					{
						this._advanceResult,
						new AdvancResult.CallBack(this.OnResultAnimationEnd)
					});
				}
				else
				{
					base.PushPanel<UIFloatItemTip>(new object[]
					{
						Singleton<LangData>.Instance.Get("client_lang_info_name_Horse_Advance_Failed"),
						0
					});
					Singleton<TimeUtils>.Instance.SetTimer(this.gameObject, 0.8f, delegate(int times)
					{
						this.OnResultAnimationEnd(this._advanceResult);
					}, false);
				}
			}
		}
		private void OnResultAnimationEnd(int result)
		{
			this._isManualAdvancing = false;
			this._isAdvancing = false;
			// A success always ends the auto loop. After a failure in auto mode another attempt
			// starts if stones or auto-buy suffice; otherwise a tip shows and the loop stops.
			bool flag = result == 1;
			if (flag)
			{
				this.StopAutoAdvance();
				this.OnSuccess();
			}
			else
			{
				bool flag2 = this._isAutoDoAdvance;
				if (flag2)
				{
					bool flag3 = this.IsCanAutoAdvance();
					if (flag3)
					{
						this.DoAdvance();
					}
					else
					{
						this.StopAutoAdvance();
					}
				}
			}
			this.ShowButtons();
		}
		private bool IsCanAutoBuy()
		{
			Weapon_info weapon = Singleton<WeaponData>.Instance.GetWeapon();
			int weaponAdvanceStone = Singleton<MoneyData>.Instance.GetWeaponAdvanceStone();
			int adv_count = weapon.adv_count;
			int money = Singleton<MoneyData>.Instance.GetMoney();
			// Compares the value of owned stones plus money with the full cost of one attempt,
			// that is money at least (needed minus owned) times price. With price 10, owned 2 and
			// needed 5, money 25 gives 45 against 50 and fails; money 30 gives 50 and passes.
			bool flag = weaponAdvanceStone * this.WEAPON_ADV_STONE_PRICE + money >= adv_count * this.WEAPON_ADV_STONE_PRICE;
			bool flag2 = !flag;
			if (flag2)
			{
				Singleton<PopManager>.Instance.ShowTip(string.Empty, string.Format(Singleton<LangData>.Instance.Get("client_lang_info_name_Money_NoEnough"), money), null);
			}
			return flag;
		}
		private bool IsCanAutoAdvance()
		{
			Weapon_info weapon = Singleton<WeaponData>.Instance.GetWeapon();
			int weaponAdvanceStone = Singleton<MoneyData>.Instance.GetWeaponAdvanceStone();
			int adv_count = weapon.adv_count;
			bool isAutoBuy = this._isAutoBuy;
			bool result;
			if (isAutoBuy)
			{
				// With auto-buy on, affordability decides; without it, owned stones must cover one
				// attempt.
				result = this.IsCanAutoBuy();
			}
			else
			{
				bool flag = weaponAdvanceStone >= adv_count;
				bool flag2 = !flag;
				if (flag2)
				{
					Singleton<PopManager>.Instance.ShowTip(string.Empty, string.Format(Singleton<LangData>.Instance.Get("client_lang_info_name_Weapon_Advance_Stone_NotEnough"), new object[0]), null);
				}
				result = flag;
			}
			return result;
		}
		private bool IsLevelCanAdvance(bool isShowWarnig = false)
		{
			Weapon_info weapon = Singleton<WeaponData>.Instance.GetWeapon();
			int blessValue = Singleton<WeaponData>.Instance.GetBlessValue();
			int maxLevel = Singleton<StatisticsData>.Instance.GetMaxLevel();
			// The player's highest level must reach the weapon's required level; the tip appears
			// only when the caller asks for it.
			bool flag = maxLevel >= weapon.level;
			bool flag2 = isShowWarnig && maxLevel < weapon.level;
			if (flag2)
			{
				Singleton<PopManager>.Instance.ShowTip(string.Empty, string.Format(Singleton<LangData>.Instance.Get("client_lang_info_name_Weapon_Advance_Level_Limit"), weapon.level), null);
			}
			return flag;
		}
	}
}

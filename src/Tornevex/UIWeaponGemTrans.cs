/*
 * Shows the weapon gem-transfer panel and sends transfer requests to the server. OnStart creates
 * the icon dictionary and the position array, and OnInit fills them. OnEquipClick then chooses the
 * free or the paid button for the selected weapon. ChangeByFree or ChangeByMoney calls Change,
 * which sends a C2S_WeaponBatchTransRefine request and locks the controls. The server reply either
 * unlocks them on failure or plays a flying-star effect for each returned target. The effect
 * unlocks the controls and redraws every icon when it ends.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using cs;
namespace Tornevex
{
	public class UIWeaponGemTrans : UIPanel
	{
		private Button _btnClose;
		private Toggle _toggleSwitch;
		/// <summary>
		/// Local positions of the weapon icons, indexed by id minus one. FillStarList fills them
		/// and PlayEffects reads them as flight waypoints.
		/// </summary>
		private Vector3[] pUnits;

		/// <summary>
		/// Maps each 1-based weapon id to its icon object. Ids run from 1 to maxweaponAdvanceLevel.
		/// </summary>
		private Dictionary<int, GameObject> _unitWeapons;
		/// <summary>
		/// The selected weapon id. Zero means nothing is selected yet, so OnEquipClick skips
		/// clearing a previous highlight.
		/// </summary>
		private int sIndex;
		/// <summary>
		/// Set just before Change to 1 for a free transfer or 0 for a paid one, and sent as the
		/// request type.
		/// </summary>
		private int sType;
		private int maxweaponAdvanceLevel;
		

		protected override void InitPrefabPath()
		{
			prefab_path = "UI/Weapon/";
			prefab_name = "UIWeaponGemTrans";
		}

		protected override void BindListeners()
		{
		}

		protected override void OnStart()
		{
			Debuger.Log("[UIWeaponGemTrans] OnStart");
			maxweaponAdvanceLevel = Singleton<WeaponData>.Instance.maxweaponAdvanceLevel;
			_unitWeapons = new Dictionary<int, GameObject>();
			pUnits = new Vector3[maxweaponAdvanceLevel];
			// The event payload is converted to a weapon id, and only that icon is redrawn.
			Singleton<EventManager>.Instance.AddListener(gameObject, EM_Event.EVT_WEAPON, (object para) =>
			{
				RefreshUnit(Convert.ToInt32(para));
			});
		}

		/// <summary>
		/// FillStarList must run before InitUI because OnEquipClick(1) looks up icon 1 in
		/// _unitWeapons, and _unitWeapons and pUnits only exist once OnStart has run.
		/// </summary>
		public void OnInit(Button btnClose, Toggle switchTab)
		{
			_btnClose = btnClose;
			_toggleSwitch = switchTab;
			InitToggleBtn();
			FillCount();
			FillStarList();

			InitUI();
		}

		private void InitToggleBtn()
		{
			// The saved states are applied before the listeners are added, so setting isOn here
			// does not call SetTen or SetAll.
			FindObject("Panel/Toggle_part").GetComponent<Toggle>().isOn = Singleton<WeaponData>.Instance.isTen;
			FindObject("Panel/Toggle_all").GetComponent<Toggle>().isOn = Singleton<WeaponData>.Instance.isAll;
			FindObject("Panel/Toggle_part").GetComponent<Toggle>().onValueChanged.AddListener(SetTen);
			FindObject("Panel/Toggle_all").GetComponent<Toggle>().onValueChanged.AddListener(SetAll); 
		}

		private void InitUI()
		{
			OnEquipClick(1);
		}

		private void FillCount()
		{
			Text txtFuncValue = FindObject("moneyPanel/txtCost").GetComponent<Text>();
			int count = Singleton<WeaponData>.Instance.GetStarAllCount();
			txtFuncValue.text = count.ToString();
		}

		/// <summary>
		/// The two toggles exclude each other: turning this one on sets the other off, which runs
		/// SetAll with false. The paid cost label and button are recomputed only while no free
		/// refinements remain.
		/// </summary>
		private void SetTen(bool isSelect)
		{
			SoundManager.Instance.PlayOneShot("ui_common_click");
			Singleton<WeaponData>.Instance.isTen = isSelect;
			if (isSelect)
			{
				FindObject("Panel/Toggle_all").GetComponent<Toggle>().isOn = false;

			}
			bool allC = FindObject("Panel/Toggle_part").GetComponent<Toggle>().isOn;
			if (isSelect || !allC)
			{
				int weaponRefinement = Singleton<MoneyData>.Instance.GetWeaponRefinement();
				if (weaponRefinement <= 0)
				{
					// The cost is taken for the currently selected weapon, sIndex.
					int cost =  Singleton<WeaponData>.Instance.TransCost(sIndex);
					FindObject("Panel/btnPanel/btn/txtCost").GetComponent<Text>().text = ("-" + cost);
					FindObject("Panel/btnPanel/btn").GetComponent<Button>().interactable =
						Singleton<MoneyData>.Instance.GetMoney() >= cost;
				}		
			}
		}

		private void SetAll(bool isSelect)
		{
			SoundManager.Instance.PlayOneShot("ui_common_click");;
			Singleton<WeaponData>.Instance.isAll = isSelect;
			if (isSelect)
			{
				FindObject("Panel/Toggle_part").GetComponent<Toggle>().isOn = false;
			}
			bool partC = FindObject("Panel/Toggle_all").GetComponent<Toggle>().isOn;
			if (isSelect || !partC)
			{
				int weaponRefinement = Singleton<MoneyData>.Instance.GetWeaponRefinement();
				if (weaponRefinement <= 0)
				{
					int cost =  Singleton<WeaponData>.Instance.TransCost(sIndex);
					FindObject("Panel/btnPanel/btn/txtCost").GetComponent<Text>().text = ("-" + cost);
					FindObject("Panel/btnPanel/btn").GetComponent<Button>().interactable =
						Singleton<MoneyData>.Instance.GetMoney() >= cost;
				}
			}
		}


		/// <summary>
		/// Expects child objects WeaponIcon1 to WeaponIconN. Dictionary.Add throws on a repeated
		/// id, so this must run only once per panel instance.
		/// </summary>
		private void FillStarList()
		{
			for(int i=1; i <= maxweaponAdvanceLevel; i++)
			{
				GameObject tmp = FindObject("panelWeapons/WeaponIcon" + i);
				_unitWeapons.Add(i,tmp);
				pUnits[i-1] = tmp.GetComponent<RectTransform>().localPosition;
				FillUnit(tmp, i);
			}
		}

		private GameObject GetUnit(int id)
		{
			return _unitWeapons[id];
		}

		private void RefreshUnit(int id)
		{
			GameObject unit = GetUnit(id);
			FillUnit(unit, id);
		}

		/// <summary>
		/// The id arrives as a boxed int and is unboxed here. The lock shows when the weapon is not
		/// owned, the star count shows when the gem level is 0 or more, and the highlight marks
		/// sIndex. The click listener is rebound and the total text recomputed on every call, so
		/// FillStarList updates the total N times.
		/// </summary>
		private void FillUnit(GameObject unit, object id)
		{ 
			int tmpId = (int) id;
			bool isHave = Singleton<WeaponData>.Instance.IsHave(tmpId);
			int gemLv = Singleton<WeaponData>.Instance.GetGemLv(tmpId);
			unit.transform.Find("img_lock").gameObject.SetActive(!isHave);
			unit.transform.Find("plan_star").gameObject.SetActive(gemLv>=0);
			unit.transform.Find("E_Xuanzhuan2").gameObject.SetActive(tmpId == sIndex);
			unit.transform.Find("plan_star/txtNum").GetComponent<Text>().text = gemLv.ToString();

			UIPanel.BindListener(unit, () => {
				OnEquipClick(tmpId);
			});
			ShowTotalDps();
		}

		private void ShowTotalDps()
		{
			FindObject("txt1").SetActive(true);
			string txtLevel = Singleton<LangData>.Instance.Get("client_lang_info_name_Share_TotalAttackAdd",
				GameUtils.Number2Percent(Singleton<WeaponData>.Instance.GetTotalWeaponAddRatio()));
			SetTextValue("txt1", txtLevel);
		}

		/// <summary>
		/// Moves the highlight from the old selection to id and fills in the weapon details. It
		/// then shows either the free button, the paid button, or nothing.
		/// </summary>
		private void OnEquipClick(int id, bool isChange = true)
		{
			// last weaponn icon
			if (sIndex != id)
			{
				SoundManager.Instance.PlayOneShot("ui_card_click");;
			}

			if (sIndex != 0)
			{
				GetUnit(sIndex).transform.Find("E_Xuanzhuan2").gameObject.SetActive(false);
			}
			sIndex = id;

			// new weaponn icon
			GameObject unit = GetUnit(sIndex);
			unit.transform.Find("E_Xuanzhuan2").gameObject.SetActive(true);

			FindObject("ImgEquip").SetActive(true);
			// weapon
			Weapon_info wp = Weapon_info.Get(id);
			int gemLv = Singleton<WeaponData>.Instance.GetGemLv(id);
			FindObject("ImgEquip/txtEquipName").GetComponent<Text>().text =
				Singleton<LangData>.Instance.Get("weapon_info_name_" + id);
			FindObject("ImgEquip/txtNuber").GetComponent<Text>().text = "x" + gemLv;
			FindObject("ImgEquip/txtDpss").GetComponent<Text>().text = "+ " + GameUtils.Number2Percent(Singleton<WeaponData>.Instance.GetWeaponAddRatio(id));
			string dps = Singleton<WeaponData>.Instance.GetDpsAddString(wp);
			FindObject("ImgEquip/txtdpss2").GetComponent<Text>().text = dps;

			// With no gems there is nothing to transfer, so the action panel is hidden and no
			// button is bound.
			if (gemLv == 0)
			{
				FindObject("Panel").SetActive(false);
				return;
			}
			else
			{
				FindObject("Panel").SetActive(true);
			}

			// Free refinements take priority. The paid button appears only once the count is 0 or
			// below.
			int  weaponRefinement = Singleton<MoneyData>.Instance.GetWeaponRefinement();
			if (weaponRefinement > 0)
			{
				FindObject("Panel/btnPanel/btn").SetActive(false);
				FindObject("Panel/btnPanel/btnFree").SetActive(true);
				FindObject("Panel/btnPanel/btnFree/TextNumber").GetComponent<Text>().text =
					string.Format(Singleton<LangData>.Instance.Get("client_lang_info_name_Money_90022") + "({0})",
						weaponRefinement);
				BindListener(FindObject("Panel/btnPanel/btnFree"), () =>
				{
					ChangeByFree(id);
				});
			}
			else
			{
				FindObject("Panel/btnPanel/btn").SetActive(true);
				FindObject("Panel/btnPanel/btnFree").SetActive(false);
				int cost = Singleton<WeaponData>.Instance.TransCost(id);
				FindObject("Panel/btnPanel/btn/txtCost").GetComponent<Text>().text = ("-" + cost);
				BindListener(FindObject("Panel/btnPanel/btn"), () =>
				{
					ChangeByMoney(id);
				});
				// For example, with 500 money and a cost of 600 the button stays visible but
				// disabled.
				FindObject("Panel/btnPanel/btn").GetComponent<Button>().interactable =
					Singleton<MoneyData>.Instance.GetMoney() >= cost;
			}
		}

		/// <summary>
		/// Transfers using a free refinement (type 1). Choosing the last weapon id first shows a
		/// warning tip, and the request is sent from the tip's callback.
		/// </summary>
		private void ChangeByFree(int id)
		{
			SoundManager.Instance.PlayOneShot("ui_common_click");;
			int count = Singleton<WeaponData>.Instance.ChangeFreeCount(id);
			sType = 1;
			if (maxweaponAdvanceLevel == id)
			{
				Singleton<PopManager>.Instance.ShowTip(string.Empty, 
					Singleton<LangData>.Instance.Get("client_lang_info_name_Weapon_LastOne_XL_Warning"),
					(result) =>
					{
						Change(id, count);
					}, null);
			}
			else
			{
				Change(id, count);
			}
		}
		/// <summary>
		/// Same flow as ChangeByFree, but the count comes from ChangeMoneyCount and the type is 0.
		/// </summary>
		private void ChangeByMoney(int id)
		{
			SoundManager.Instance.PlayOneShot("ui_common_click");;
			int count = Singleton<WeaponData>.Instance.ChangeMoneyCount(id);
			sType = 0;
			if (maxweaponAdvanceLevel == id)
			{
				Singleton<PopManager>.Instance.ShowTip(string.Empty,
					Singleton<LangData>.Instance.Get("client_lang_info_name_Weapon_LastOne_XL_Warning"),
					(result) =>
					{
						Change(id, count);
					}, null);
			}
			else
			{
				Change(id, count);
			}
		}

		/// <summary>
		/// All four controls stay disabled until the reply handler unlocks them on failure, or
		/// until PlayEffects finishes on success.
		/// </summary>
		private void Change(int id, int count)
		{
			SoundManager.Instance.PlayOneShot("ui_common_click");;
			var data = new C2S_WeaponBatchTransRefine
			{
				oseq = Singleton<NetManager>.Instance.oseq,
				tm = Singleton<NetManager>.Instance.time,
				srcId = id,
				num = count,
				type = sType
			};
			Singleton<NetManager>.Instance.Send(data);
			Singleton<PopManager>.Instance.ShowWaiting();

			_btnClose.interactable = false;
			_toggleSwitch.interactable = false;
			FindObject("Panel/btnPanel/btn").GetComponent<Button>().interactable = false;
			FindObject("Panel/btnPanel/btnFree").GetComponent<Button>().interactable = false;
		}

		/// <summary>
		/// WeaponTrans
		/// </summary>
		/// <param name="data"></param>
		public void on_S2C_WeaponBatchTransRefine(S2C_WeaponBatchTransRefine data)
		{
			// On success (ret 0), one effect plays from the selected weapon to each returned id.
			// On failure, the controls are unlocked at once. Either way the details are redrawn
			// for sIndex, and because sIndex equals the id no click sound plays.
			Singleton<PopManager>.Instance.CloseWaiting();
			if(data.ret == 0)
			{
				ShowEffects(sIndex, data.ids);
			}
			else
			{
				FindObject("Panel/btnPanel/btn").GetComponent<Button>().interactable = true;
				FindObject("Panel/btnPanel/btnFree").GetComponent<Button>().interactable = true;
				_btnClose.interactable = true;
				_toggleSwitch.interactable = true;
			}
			OnEquipClick(sIndex, false);
		}
		/// <summary>
		/// Plays at most maxweaponAdvanceLevel effects, one per target, and each starts at the same
		/// source icon.
		/// </summary>
		private void ShowEffects(int start, List<int> targets)
		{
			int index = Math.Min(maxweaponAdvanceLevel, targets.Count);
			List<int> singles = targets.GetRange(0, index);
			foreach (int end in singles)
			{
				List<int> pList = GetWaysPoints(start, end);
				PlayEffects(pList);
			}
		}
		/// <summary>
		/// Always returns five ids: start, three random intermediates, then end. For example, with
		/// start 2, end 5 and a maximum of 6 it could return [2, 3, 1, 6, 5]. The intermediates may
		/// repeat but are never start or end.
		/// </summary>
		private List<int>  GetWaysPoints(int start, int end)
		{
			List<int> pList = new List<int>();
			pList.Add(start);

			int maxCount = maxweaponAdvanceLevel;
			for (int i=0;i<3;i++)
			{
				int value = UnityEngine.Random.Range(1, maxCount+1);
				// Random.Range with int arguments excludes its upper bound, so values run from 1
				// to maxCount. Values equal to start or end are redrawn.
				while (value == start || value == end)
				{
					value = UnityEngine.Random.Range(1, maxCount+1);
				}
				pList.Add(value);
			}
			pList.Add(end);
			return pList;
		}
		/// <summary>
		/// Uses pArray[0] to pArray[4], so pList needs five entries, which GetWaysPoints supplies.
		/// The timing is four hops of 0.15 s move plus 0.2 s delay (1.4 s), then a 0.2 s delay,
		/// then 0.8 s of EffectStar2, about 2.4 s in all.
		/// </summary>
		private void PlayEffects(List<int> pList)
		{
			int count = pList.Count;
			Vector3[] pArray = new Vector3[count];
			for (int i=0;i<count;i++)
			{
				int id = pList[i];
				// Only the x and y of the stored local position are used. The third component is
				// set to 0.
				float x = pUnits[id-1].x;
				float z = pUnits[id-1].y;
				pArray[i] = new Vector3(x, z, 0);
			}
			GameObject effect = GameUtils.Instantiate("UI/Equip/", "EffectStar1");
			effect.transform.SetParent(FindObject("panelWeapons").transform, false);
			effect.transform.localPosition = pArray[0];
			float mTime = 0.15f;
			float dTime = 0.2f;
			bool isRefreshed = false;
			LeanTween.moveLocal(effect, pArray[1], mTime).setOnCompleteDelay(dTime,() => {
				LeanTween.moveLocal(effect, pArray[2], mTime).setOnCompleteDelay(dTime, () => {
					LeanTween.moveLocal(effect, pArray[3], mTime).setOnCompleteDelay(dTime, () => {
						LeanTween.moveLocal(effect, pArray[4], mTime).setOnCompleteDelay(dTime, () => {
							LeanTween.delayedCall(effect, dTime, () => {
								GameUtils.Destroy(effect);
								GameObject effect1 = GameUtils.Instantiate("UI/Equip/", "EffectStar2");
								// The landing effect is parented to the mask of the final id's
								// icon, which is the transfer target.
								int lastId = pList[count-1];
								GameObject obj = GetUnit(lastId);
								effect1.transform.SetParent(obj.transform.Find("Image_mask"), false);
								effect1.transform.localPosition = new Vector3(0, 0, 0);
								LeanTween.delayedCall(effect1, 0.8f, () => {
									GameUtils.Destroy(effect1);
									// The controls are unlocked here, after the landing effect,
									// not when the reply arrives.
									FindObject("Panel/btnPanel/btn").GetComponent<Button>().interactable = true;
									FindObject("Panel/btnPanel/btnFree").GetComponent<Button>().interactable = true;
									_btnClose.interactable = true;
									_toggleSwitch.interactable = true;

									// isRefreshed is local to this PlayEffects call, so it guards
									// only this effect's closing callback.
									if (!isRefreshed)
									{
										isRefreshed = true;
										int maxLevel = Singleton<WeaponData>.Instance.maxweaponAdvanceLevel;
										for (int i = 1; i <= maxLevel; i++)
										{
											GameObject unit1 = GetUnit(i);
											FillUnit(unit1, i);
										}
									}
								});

							});
						});
					});
				});
			});

		}

	}
}

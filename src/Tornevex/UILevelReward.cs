/*
 * A panel listing pending level rewards for partners, familiars and cards in one single-column
 * asynchronous scroll view. OnStart takes a snapshot of the three reward lists from their data
 * singletons and sets up the scroll view. OnInit adds one string key per reward, of the form
 * "partener_i", "familiar_i" or "card_i". UnitHandler parses each key and sends it to a per-type
 * handler, which shows the matching parts of the unit prefab and binds its button. Each button
 * removes units from the scroll view. When none are left, the panel closes through OnBtnClose.
 */
using System;
using System.Collections.Generic;
using cs;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Tornevex
{
	public class UILevelReward : UIPanel
	{
		protected override void InitPrefabPath()
		{
			this.prefab_path = "UI/Common/";
			this.prefab_name = "UICustoms";
		}

		protected override void BindListeners()
		{
			this.BindListener("btnClose", new Action(this.OnBtnClose));
		}

		private void OnBtnClose()
		{
			SoundManager.Instance.PlayOneShot("ui_view_close");
			base.CloseSelfOnly();
		}

		protected override void OnStart()
		{
			Debuger.Log("[UILevelReward] OnStart");
			SoundManager.Instance.PlayOneShot("ui_view_open");
			// These lists are read once here. Keys carry indices into these snapshots, and
			// removing units never shrinks the lists, so the stored indices stay valid.
			this._partnerRewards = Singleton<PetData>.Instance.GetLevelRewards();
			this._familiarRewards = Singleton<AttendantData>.Instance.GetLevelRewards();
			this._cardRewards = Singleton<CardData>.Instance.GetLevelRewards();
			GameObject profab = (GameObject)GameUtils.LoadObject("UI/Common/", "UnitCustoms");
			GameObject gameObject = base.FindObject("list");
			this._scrollView = gameObject.AddComponent<ScrollViewAsync>();
			this._scrollView.SetCols(1);
			this._scrollView.SetProfab(profab);
			this._scrollView.SetDatas();
			this._scrollView.SetHandler(new ScrollViewAsync.Handler(this.UnitHandler));
		}

		public virtual void OnInit()
		{
			Debuger.Log("[UILevelReward OnInit]");
			this.ShowPartnerRewards();
			this.ShowFamiliarRewards();
			this.ShowCardRewards();
		}

		private void ShowPartnerRewards()
		{
			for (int i = 0; i < this._partnerRewards.Count; i++)
			{
				// The prefix must be spelled "partener" exactly, because UnitHandler checks for it
				// and the partner button removes the unit by this same key.
				this._scrollView.Add("partener_" + i);
			}
		}

		private void ShowFamiliarRewards()
		{
			for (int i = 0; i < this._familiarRewards.Count; i++)
			{
				this._scrollView.Add("familiar_" + i);
			}
		}

		private void ShowCardRewards()
		{
			for (int i = 0; i < this._cardRewards.Count; i++)
			{
				this._scrollView.Add("card_" + i);
			}
		}

		public void UnitHandler(GameObject unit, object key)
		{
			// The index is the part after the underscore, so "card_2" gives 2. A key with no
			// underscore would make the [1] lookup throw.
			int index = Convert.ToInt32(key.ToString().Split(new char[]
			{
				'_'
			})[1]);
			// The type is chosen with Contains on the key string, checked in the order partner,
			// familiar, card.
			if (key.ToString().Contains("partener"))
			{
				this.PartnerUnitHandler(unit, index);
			}
			else if (key.ToString().Contains("familiar"))
			{
				this.FamiliarUnitHandler(unit, index);
			}
			else if (key.ToString().Contains("card"))
			{
				this.CardUnitHandler(unit, index);
			}
			else
			{
				Debuger.Log("error key");
			}
		}

		private void PartnerUnitHandler(GameObject unit, int index)
		{
			PartnerStatusInfo reward = this._partnerRewards[index];
			Pet_info pet_info = Pet_info.Get(reward.id);
			// The item granted for a partner reward is built from the pet's e_add_type and the
			// reward's value. The same item fills Button_1's icon and cost text and is granted on
			// click.
			ItemDetailInfo addItemType = Singleton<PetData>.Instance.GetAddItemType((int)pet_info.e_add_type, reward.value);
			// Partner units use the pet icon frame and Button_1. The card chip frame and Button_2
			// are hidden.
			UIPanel.FindObject(unit, "Icon_CardChip").SetActive(false);
			UIPanel.FindObject(unit, "Iconl_BB").SetActive(true);
			UIPanel.FindObject(unit, "Button_1").SetActive(true);
			UIPanel.FindObject(unit, "Button_2").SetActive(false);
			UIPanel.SetImage(unit, "Iconl_BB/imgIcon", Pet_info.Get(reward.id).icon);
			UIPanel.SetTextValue(unit, "txtDesc", Singleton<LangData>.Instance.Get("pet_info_desc_" + pet_info.id));
			UIPanel.SetTextValue(unit, "Image_name_bg/txtName", Singleton<LangData>.Instance.Get("pet_info_name_" + pet_info.id));
			UIPanel.SetImage(unit, "Button_1/imgIcon", addItemType.ico);
			UIPanel.SetTextValue(unit, "Button_1/txtCost", addItemType.countDesc);
			// On click the item is added locally, the pet's level reward is set to "0", this unit
			// is removed, and the server is sent the partner id with the network sequence and
			// time.
			UIPanel.BindListener(UIPanel.FindObject(unit, "Button_1"), delegate()
			{
				SoundManager.Instance.PlayOneShot("ui_reward_get");
				ItemUtils.AddItem(addItemType);
				Singleton<PetData>.Instance.SetLevelReward(reward.id, "0");
				this._scrollView.Remove("partener_" + index);
				C2S_PartnerGetExtraReward msg = new C2S_PartnerGetExtraReward
				{
					oseq = Singleton<NetManager>.Instance.oseq,
					tm = Singleton<NetManager>.Instance.time,
					partner_id = pet_info.id
				};
				Singleton<NetManager>.Instance.Send<C2S_PartnerGetExtraReward>(msg);
				// Closing happens only after the last remaining unit of any type is removed.
				if (this._scrollView.GetUnitCount() == 0)
				{
					this.OnBtnClose();
				}
			});
		}

		private void FamiliarUnitHandler(GameObject unit, int index)
		{
			// Familiar rewards are plain attendant ids, not id/value pairs like the other two
			// lists.
			int num = this._familiarRewards[index];
			Attendant_info attendant_info = Attendant_info.Get(num);
			UIPanel.FindObject(unit, "Icon_CardChip").SetActive(false);
			UIPanel.FindObject(unit, "Iconl_BB").SetActive(true);
			// Familiar units share the pet icon frame but use Button_2, labelled with a localized
			// "check" string.
			UIPanel.FindObject(unit, "Button_1").SetActive(false);
			UIPanel.FindObject(unit, "Button_2").SetActive(true);
			UIPanel.SetImage(unit, "Iconl_BB/imgIcon", attendant_info.icon);
			UIPanel.SetTextValue(unit, "Image_name_bg/txtName", Singleton<LangData>.Instance.Get("attendant_info_name_" + attendant_info.id));
			UIPanel.SetTextValue(unit, "txtDesc", Singleton<LangData>.Instance.Get("attendant_info_desc_" + attendant_info.id));
			UIPanel.SetTextValue(unit, "Button_2/txtBuy", Singleton<LangData>.Instance.Get("client_lang_info_name_Common_Check"));
			UIPanel.BindListener(UIPanel.FindObject(unit, "Button_2"), delegate()
			{
				SoundManager.Instance.PlayOneShot("ui_common_click");
				for (int i = 0; i < this._familiarRewards.Count; i++)
				{
					GlobalVar.LayerUI.PushPanel<UIFamiliarShow>(new object[]
					{
						attendant_info.id
					});
					Singleton<AttendantData>.Instance.SetLevelRewards();
					this._scrollView.Remove("familiar_" + index);
					Singleton<AttendantData>.Instance.SetLevelRewards();
				}
				if (this._scrollView.GetUnitCount() == 0)
				{
					this.OnBtnClose();
				}
			});
		}

		private void OnChangeFaliliar(int id)
		{
			Debuger.Log("[UIBB OnChangeFaliliar]" + id);
		}

		private void CardUnitHandler(GameObject unit, int index)
		{
			PartnerStatusInfo cardReward = this._cardRewards[index];
			Card_info card_info = Card_info.Get(cardReward.id);
			// Card units show the card chip frame, with the reward's value as text on it, and use
			// Button_2.
			UIPanel.FindObject(unit, "Icon_CardChip").SetActive(true);
			UIPanel.FindObject(unit, "Iconl_BB").SetActive(false);
			UIPanel.FindObject(unit, "Button_1").SetActive(false);
			UIPanel.FindObject(unit, "Button_2").SetActive(true);
			UIPanel.SetImage(unit, "Icon_CardChip/imgIcon", card_info.icon);
			UIPanel.SetTextValue(unit, "Icon_CardChip/Txt_ico", cardReward.value);
			UIPanel.SetTextValue(unit, "Image_name_bg/txtName", Singleton<LangData>.Instance.Get("card_info_name_" + card_info.id));
			UIPanel.SetTextValue(unit, "txtDesc", Singleton<LangData>.Instance.Get("client_lang_info_name_Reward_CardChip_Desc"));
			UIPanel.BindListener(UIPanel.FindObject(unit, "Button_2"), delegate()
			{
				SoundManager.Instance.PlayOneShot("ui_reward_get");
				// Clicking any one card unit removes the units for every card reward, so all card
				// rewards are claimed together. CardData.SetLevelRewards is then called once.
				for (int i = 0; i < this._cardRewards.Count; i++)
				{
					this._scrollView.Remove("card_" + i);
				}
				Singleton<CardData>.Instance.SetLevelRewards();
				if (this._scrollView.GetUnitCount() == 0)
				{
					this.OnBtnClose();
				}
			});
		}

		private ScrollViewAsync _scrollView;

		private List<PartnerStatusInfo> _partnerRewards;

		private List<int> _familiarRewards;

		private List<PartnerStatusInfo> _cardRewards;
	}
}

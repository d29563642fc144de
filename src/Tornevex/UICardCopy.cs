/*
 * Runs the card dungeon screen: a horizontal list of cards whose centred card becomes
 * CardCopyData.curCardId, the shared id that every button handler reads. OnInit shows life, then
 * the selected dungeon's info panel, then builds the list, and a one-second timer keeps the life
 * text current. The fight, raid, buy-life and reset actions charge money or fight counts locally,
 * refresh the list unit and then send a request. The matching on_S2C_ handlers close the waiting
 * popup, show fragment rewards and redraw the info panel, and a challenge response is stored in
 * _data so onFightEnd can show its reward.
 */
using cs;
using UnityEngine;
using UnityEngine.UI;
using System;

namespace Tornevex
{
	// 卡册副本界面
	public class UICardCopy : UIPanel 
	{
		private ScrollViewAsync scrollViewAsync;            // 滑动列表
		private ScrollUnitVisible scrollViewVisible;        // 单元可见性管理
		/// <summary>
		/// Last challenge response; set by on_S2C_CardFBFight and read by onFightEnd to show the
		/// fragments won.
		/// </summary>
		private S2C_CardFBFight _data;
		/// <summary>
		/// Cap on the difficulty looked up in ShowCurCopyInfo; reaching it hides the fight reward
		/// and disables the fight button.
		/// </summary>
		private int _maxDifficulty = 37;					// 最高难度

		protected override void InitPrefabPath()
		{
			prefab_path = "UI/CardCopy/";
			prefab_name = "UICardCopy";
		}

		protected override void BindListeners()
		{
			BindListener("btnLife", OnBtnLife);
			BindListener("panelInfo/btnFight", OnBtnChallenge);
			BindListener("panelInfo/btnRaid", OnBtnRaid);
			BindListener("panelInfo/btnReset", OnBtnReset);

			BindListener("btnClose", OnBtnClose);
			BindListener("btnHelp", OnBtnHelp);
		}

		// 初始化
		protected override void OnStart()
		{
			Debuger.Log("[UICardCopy] OnStart");

			// 每隔1秒刷新体力值情况
			Singleton<TimeUtils>.Instance.SetTimer(gameObject, 1, (int callTimes) =>
			{
				// Runs on each tick of the repeating one-second timer bound to this panel's
				// gameObject.
				ShowLife();
			}, true);
		}

		// 数据加载完毕并展示
		public virtual void OnInit()
		{
			Debuger.Log("[UICardCopy OnInit]");
			ShowLife();
			ShowCurCopyInfo();
			InitCopyList();
		}

		// 显示体力值情况
		public void ShowLife()
		{
			int playerLife = Singleton<CardCopyData>.Instance.GetLife();
			int maxLife = (int)GameConst_info.GetValue("PLAYER_MAX_LIFE");

			// Shows current over maximum life, e.g. life 8 with a cap of 20 gives "8/20".
			SetTextValue("textLife", playerLife + "/" + maxLife);
		}

		// 购买体力
		private void OnBtnLife()
		{
			SoundManager.Instance.PlayOneShot("ui_common_click");

			int cost = Singleton<CardCopyData>.Instance.CardCopyBuyLifeCost();
			// The amount offered equals the full life cap PLAYER_MAX_LIFE.
			int add = (int)GameConst_info.GetValue("PLAYER_MAX_LIFE");
			// Seconds until the next life recovery: the time from GetLifeRecoverTime plus the
			// CARD_FIGHT_LIFE_RECOVER_TIME interval, minus the current server time.
			int leftTime = Singleton<CardCopyData>.Instance.GetLifeRecoverTime() + (int)GameConst_info.GetValue("CARD_FIGHT_LIFE_RECOVER_TIME") - Singleton<TimeUtils>.Instance.serverTime;

			string format = Singleton<LangData>.Instance.Get("client_lang_info_name_CardCopy_BuyLifeComfirm");
			string desc = string.Format(format, cost, add);
			UITip uiTip = Singleton<PopManager>.Instance.ShowTip(string.Empty, desc, result =>
			{
				BuyLife(cost, add);
			});
			// Each second the tip rebuilds its text from the same confirm format and, only while
			// life is below the cap, appends the recovery countdown.
			uiTip.SetTimer(1, (int callTimes) => 
			{
				// The countdown wraps: at 0 it restarts from the full interval before
				// decrementing, so with an interval of 600 the next tick shows 599.
				if (leftTime == 0)
				{
					leftTime = (int)GameConst_info.GetValue("CARD_FIGHT_LIFE_RECOVER_TIME");
				}
				leftTime--;
				
				string text = string.Format(Singleton<LangData>.Instance.Get("client_lang_info_name_CardCopy_BuyLifeComfirm"), cost, add);
				if (Singleton<CardCopyData>.Instance.GetLife() < (int)GameConst_info.GetValue("PLAYER_MAX_LIFE"))
				{
					text += "\n\n"+ string.Format(Singleton<LangData>.Instance.Get("client_lang_info_name_CardCopy_LifeCD"), GameUtils.Sec2HMS(leftTime), 1);
				}
				uiTip.SetText(text);
			}, true);
		}

		/// <summary>
		/// 购买体力
		/// </summary>
		/// <param name="cost">购买所需金币数</param>
		/// <param name="add">加的数值</param>
		void BuyLife(int cost, int add)
		{
			// Money is deducted locally first; the request is sent only when CostMoney succeeds,
			// and on_S2C_CardFBBuyLife redraws the panel.
			if (Singleton<MoneyData>.Instance.CostMoney(cost))
			{
				var req = new cs.C2S_CardFBBuyLife
				{
					oseq = Singleton<NetManager>.Instance.oseq,
					tm = Singleton<NetManager>.Instance.time
				};
				Singleton<NetManager>.Instance.Send(req);
			}
		}
	
		// 挑战
		private void OnBtnChallenge()
		{
			SoundManager.Instance.PlayOneShot("ui_common_click");

			int cardId = (int)Singleton<CardCopyData>.Instance.curCardId;
			int difficulty = Singleton<CardCopyData>.Instance.GetCopyDifficulty(cardId);
			// The enemy team comes from the dungeon entry for the card's current difficulty.
			CardFb_info copyInfo = Singleton<CardCopyData>.Instance.GetCopyInfo(cardId, difficulty);		// 该副本信息
			PlayerDetailInfo info = new PlayerDetailInfo();
			info.name = Singleton<LangData>.Instance.Get("card_fb_info_name_" + copyInfo.card_id);
			info.max_level = copyInfo.max_level;
			info.fight_value = 0;
			info.rank = 0;
			// Slots 1 to 5 are read by field name (card_id_1, card_level_1, and so on); slots
			// whose id is not positive are left out of the team and its fight value.
			for (int i = 1; i <= 5; i ++)
			{
				int card_id = Convert.ToInt32(GameUtils.GetValue(copyInfo, "card_id_" + i));
				int card_level = Convert.ToInt32(GameUtils.GetValue(copyInfo, "card_level_" + i));
				Card_info card_info = Card_info.Get(card_id);
				if (card_id > 0)
				{
					info.fight_value += GetCardFightValue(card_id, card_level, (int)card_info.e_talent, copyInfo.difficulty_rate); // 这里不能使用CardData的方法，因为属性加成算法不同；
					info.card_list.Add(new CardSimpleInfo
					{
						id = card_id,
						level = card_level,
						talent = (int)card_info.e_talent
					});
				}
			}
				
			// 显示对方队伍编辑情况并开始挑战
			PushPanel<UIOppDetail>(EM_FightType.CARD_FB, info, new UIPVPFight.CallBack(onFightEnd), (int)Singleton<CardCopyData>.Instance.curCardId);
		}

		// 计算卡牌战力
		int GetCardFightValue(int id, int level, int talent, int difficulty_rate)
		{
			// Slots with a level of zero or less add no fight value.
			if(level <= 0)
			{
				return 0;
			}
			
			double hp = Singleton<CardData>.Instance.GetHP(id, level, talent, false);
			// difficulty_rate is in ten-thousandths: 2500 scales HP by 1.25; only HP and attack
			// are scaled, crit and dodge are not.
			hp *= 1 + (float)difficulty_rate / 10000d;
			double atk = Singleton<CardData>.Instance.GetAP(id, level, talent, false);
			atk *= 1 + (float)difficulty_rate / 10000d;
			double crit = Singleton<CardData>.Instance.GetCrit(id, level, talent, false);
			double dodge = Singleton<CardData>.Instance.GetDodge(id, level, talent, false);

			return CardData.GetCE(hp, atk, crit, dodge);
		}

		// 副本战斗结束
		public void onFightEnd(int winType)
		{
			// Redraws the current card's list unit so its remaining-count text reflects the fight
			// just finished.
			scrollViewAsync.Refresh(Singleton<CardCopyData>.Instance.curCardId, false);
			// Shows the fragment reward from the last stored challenge response when it granted
			// any.
			if (_data.count > 0)
			{
				Card_info card_info = Card_info.Get(_data.card_id);
				ItemDetailInfo fragment = ItemUtils.GetItemDetailInfo((int)EM_Bag.Category_ItemFragment, card_info.mt_id, _data.count);
				ItemUtils.ShowItem(fragment);
				SoundManager.Instance.PlayOneShot("ui_reward_get");
			}
		}

		// 扫荡
		private void OnBtnRaid()
		{
			SoundManager.Instance.PlayOneShot("ui_common_click");

			// Raid first spends the card's remaining fight count locally; when CostLeftFightTimes
			// returns false nothing is sent.
			if (Singleton<CardCopyData>.Instance.CostLeftFightTimes((int)Singleton<CardCopyData>.Instance.curCardId))
			{
				// 刷新列表数据
				scrollViewAsync.Refresh(Singleton<CardCopyData>.Instance.curCardId, false);

				int cardId = (int)Singleton<CardCopyData>.Instance.curCardId;
				int mtCardId = Card_info.Get(cardId).mt_id;

				var req = new cs.C2S_CardFBRaids
				{
					oseq = Singleton<NetManager>.Instance.oseq,
					tm = Singleton<NetManager>.Instance.time,
					card_id = cardId
				};
				Singleton<NetManager>.Instance.Send(req);
				// The waiting popup stays up until on_S2C_CardFBRaids closes it.
				Singleton<PopManager>.Instance.ShowWaiting();
			}
		}

		// 重置挑战次数
		private void OnBtnReset()
		{ 
			SoundManager.Instance.PlayOneShot("ui_common_click");

			// The reset price depends on the current card, and the confirm text shows only that
			// cost.
			int cost = Singleton<CardCopyData>.Instance.CardCopyResetCost((int)Singleton<CardCopyData>.Instance.curCardId);
			int add = (int)GameConst_info.GetValue("CARD_MAX_FIGHT_COUNT");
			string format = Singleton<LangData>.Instance.Get("client_lang_info_name_CardCopy_ResetComfirm");
			string desc = string.Format(format, cost);
			Singleton<PopManager>.Instance.ShowTip(string.Empty, desc, result =>
			{
				Reset(cost, add);
			});	
		}

		/// <summary>
		/// 重置
		/// </summary>
		/// <param name="cost">购买所需钻石数</param>
		/// <param name="add">加的数值</param>
		void Reset(int cost, int add)
		{
			if (Singleton<MoneyData>.Instance.CostMoney(cost))
			{
				// Local state is updated before the request so the info panel and list unit show
				// the restored fights at once.
				Singleton<CardCopyData>.Instance.AddCopyResetCount((int)Singleton<CardCopyData>.Instance.curCardId);
				ShowCurCopyInfo();

				// 刷新列表数据
				scrollViewAsync.Refresh(Singleton<CardCopyData>.Instance.curCardId, false);

				var req = new cs.C2S_CardFBResetTimes
				{
					oseq = Singleton<NetManager>.Instance.oseq,
					tm = Singleton<NetManager>.Instance.time,
					card_id = (int)Singleton<CardCopyData>.Instance.curCardId
				};
				Singleton<NetManager>.Instance.Send(req);
			}
		}

		// 关闭当前界面
		private void OnBtnClose()
		{			
			SoundManager.Instance.PlayOneShot("ui_view_close");
			CloseSelf();
		}

		// 显示玩法帮助界面
		private void OnBtnHelp()
		{
			SoundManager.Instance.PlayOneShot("ui_common_click");
			PushPanel<UICardCopyHelp>();
		}

		// 初始化卡牌列表
		void InitCopyList()
		{
			// Builds the list asynchronously in a single row over GetSortedCardIds, sorted with
			// CardData.Compare, with SetCopyUnit filling each unit.
			GameObject scrollView = gameObject.transform.Find("panelCopy/copyList").gameObject;
			// 开启中心点检测
			ScrollRectCenter rectCenter = scrollView.AddComponent<ScrollRectCenter>();
			// Centring a unit selects its card through OnClickCardUnit, but detection only starts
			// once rectCenter.Init runs in ScrollCenterAction.
			rectCenter.SetOnCenter(OnClickCardUnit);

			scrollViewAsync = scrollView.AddComponent<ScrollViewAsync>();
			scrollViewAsync.SetRows(1);
			scrollViewAsync.SetDatas(Singleton<CardData>.Instance.GetSortedCardIds());
			scrollViewAsync.SetProfab((GameObject)GameUtils.LoadObject("UI/CardCopy/", "CopyUnit"));
			scrollViewAsync.SetHandler(SetCopyUnit);
			scrollViewAsync.SetCompare(CardData.Compare);
			scrollViewAsync.Sort(false);

			// A mask covers the list while it loads and scrolls; it is removed only in
			// ScrollCenterAction.
			FindObject("panelCopy/panelMask").SetActive(true);
			// When loading completes, visibility tracking is added and the list scrolls to the
			// card already stored as curCardId.
			scrollViewAsync.SetCompleteHandler(a =>
			{
				// 开启单元可见性
				scrollViewVisible = scrollView.AddComponent<ScrollUnitVisible>();
				scrollViewVisible.VisibleCallback = SetModelVisible;
				object cardid = Singleton<CardCopyData>.Instance.curCardId;
				scrollViewAsync.ScrollToCenter(cardid);
			});

			// 滑动完成后启用检测并显示模型
			scrollViewAsync.ScrollCenterAction = () =>
			{
				rectCenter.Init();
				FindObject("panelCopy/panelMask").SetActive(false);
			};
		}
		
		// 单卡牌单元可见性管理
		private void SetModelVisible(GameObject unit, bool isVisible) 
		{
			// Units without a card image are skipped; otherwise the image and the card's model are
			// shown or hidden together as the unit enters or leaves view.
			GameObject unitCard = FindObject(unit, "bg/UnitCard/RawImage");
			if (unitCard != null)
			{
				unitCard.SetActive(isVisible);
				BigIconCardUtil cardUtil = FindObject(unit, "bg/UnitCard").GetComponent<BigIconCardUtil>();
				cardUtil.SetModelVisible(isVisible);
			}
		}

		// 点击单元格
		void OnClickCardUnit(object id)
		{
			// Stores the selection in the shared CardCopyData, which every button handler and
			// ShowCurCopyInfo read.
			Singleton<CardCopyData>.Instance.curCardId = id;
			ShowCurCopyInfo();
		}

		// 显示副本情况
		void ShowCurCopyInfo()
		{
			int cardId = (int)Singleton<CardCopyData>.Instance.curCardId;
			int difficulty = Singleton<CardCopyData>.Instance.GetCopyDifficulty(cardId);
			// 原卡未激活
			if (difficulty == 0)
			{
				// Difficulty 0 shows the not-open panel and hides all dungeon info and buttons.
				gameObject.transform.Find("panelNotOpen").gameObject.SetActive(true);
				gameObject.transform.Find("panelInfo").gameObject.SetActive(false);
				return;
			}
			
			gameObject.transform.Find("panelNotOpen").gameObject.SetActive(false);
			gameObject.transform.Find("panelInfo").gameObject.SetActive(true);
			
			bool isMax = false;
			// Difficulties at or above the cap are looked up at the cap, e.g. 40 becomes 37 and
			// marks the dungeon as maxed.
			if (difficulty >= _maxDifficulty)
			{
				isMax = true;
				difficulty = _maxDifficulty;
			}
			
			CardFb_info cardInfo = Singleton<CardCopyData>.Instance.GetCopyInfo(cardId, difficulty);
			// isMin is judged from the looked-up entry's difficulty, not the card's, and hides the
			// raid reward and disables raiding.
			bool isMin = cardInfo.difficulty <= 1;

			int cishu = Singleton<CardCopyData>.Instance.GetLeftFightTimes(cardId);
			// 奖励卡牌碎片数显示
			string double_desc = Singleton<LangData>.Instance.Get("client_lang_info_name_CardCopy_Double");
			string doubleDesc = Singleton<LangData>.Instance.Get("client_lang_info_name_CardCopy_DoubleActive");

			// 碎片数量
			int cardCount = Singleton<CardCopyData>.Instance.GetCardCount(cardId, cardInfo.difficulty);
			int cardCountPre = Singleton<CardCopyData>.Instance.GetCardCount(cardId, cardInfo.difficulty - 1);
			bool isDoubleDrop = Singleton<CardCopyData>.Instance.IsDouble();
			// textNum1 shows the fragments for this difficulty and is tied to fighting; textNum2
			// shows those for the previous difficulty and is tied to raiding.
			SetTextValue("panelInfo/textNum1", "x" + cardCount);
			SetTextValue("panelInfo/textNum2", "x" + cardCountPre);

			SetTextValue("panelInfo/textDouble", isDoubleDrop ? doubleDesc : string.Empty);

			// 最低难度无扫荡
			FindObject("panelInfo/textDescRaid").SetActive(!isMin);
			FindObject("panelInfo/Ico1").SetActive(!isMin);
			FindObject("panelInfo/textNum2").SetActive(!isMin);
			
			FindObject("panelInfo/textDescFight").SetActive(!isMax);
			FindObject("panelInfo/Ico2").SetActive(!isMax);
			FindObject("panelInfo/textNum1").SetActive(!isMax);
			
			// 体力是否足够
			bool haveEnergy = Singleton<CardCopyData>.Instance.GetLife() >= GameConst_info.GetIntValue("CARD_COPY_COST_LIFE");
			
			// 按钮显示
			gameObject.transform.Find("panelInfo/btnFight").gameObject.SetActive(cishu > 0);
			// Fighting needs CARD_COPY_COST_LIFE life, fights left and a difficulty below the cap;
			// with no fights left both buttons hide and Reset shows instead.
			gameObject.transform.Find("panelInfo/btnFight").GetComponent<Button>().interactable = (haveEnergy && cishu > 0 && !isMax);
			gameObject.transform.Find("panelInfo/btnRaid").gameObject.SetActive(cishu > 0);
			// Raiding needs the same life and fights but is blocked at the lowest difficulty.
			gameObject.transform.Find("panelInfo/btnRaid").GetComponent<Button>().interactable = (haveEnergy && cishu > 0 && !isMin);
			gameObject.transform.Find("panelInfo/btnReset").gameObject.SetActive(cishu <= 0);
		}

		// 设置副本单元内容
		void SetCopyUnit(GameObject unit, object oid)
		{
			int cardId = (int)oid;
			int difficulty = Singleton<CardCopyData>.Instance.GetCopyDifficulty(cardId);
			CardFb_info cardInfo = Singleton<CardCopyData>.Instance.GetCopyInfo(cardId, difficulty);			// 该副本信息
			Card_info card_info = Card_info.Get(oid);
			
			// A unit that already has a BigIconCardUtil only has its level updated; the full card
			// setup runs only when the component is first added.
			BigIconCardUtil cardUtil = FindObject(unit, "bg/UnitCard").GetComponent<BigIconCardUtil>();
			// 如果没有Util组件
			if (cardUtil == null)
			{
				cardUtil = FindObject(unit, "bg/UnitCard").AddComponent<BigIconCardUtil>();
				cardUtil.cardId = cardId;
				cardUtil.SetLevel(0);
				cardUtil.isModelVisible = false;
				cardUtil.isUseMyCardData = false;
				cardUtil.isShowStar = false;
				cardUtil.SetLevel(difficulty);
				cardUtil.SetTalent((int)card_info.e_talent);
				cardUtil.SetName( Singleton<LangData>.Instance.Get("card_info_name_" + card_info.id));
			}
			else
			{
				cardUtil.SetLevel(difficulty);
			}

			// 难度
			string nandu = Singleton<CardCopyData>.Instance.GetDifficultyName(difficulty);
			SetTextValue(unit, "bg/textNandu", nandu);
			// 次数
			int cishu = Singleton<CardCopyData>.Instance.GetLeftFightTimes(cardId);
			// Remaining fights are shown over a fixed 3.
			SetTextValue(unit, "bg/textCishu", cishu + "/" + 3);
		}

		// 接收卡牌副本扫荡返回
		public void on_S2C_CardFBRaids(S2C_CardFBRaids data)
		{
			// Closes the waiting popup opened by OnBtnRaid and shows the returned fragments as an
			// item reward.
			Debuger.Log("收到卡牌副本扫荡返回,显示碎片数量");
			Singleton<PopManager>.Instance.CloseWaiting();
			SoundManager.Instance.PlayOneShot("ui_reward_get");
			Card_info card_info = Card_info.Get(data.card_id);
			ItemDetailInfo fragment = ItemUtils.GetItemDetailInfo((int)EM_Bag.Category_ItemFragment, card_info.mt_id, data.count);
			ItemUtils.ShowItem(fragment);
			ShowCurCopyInfo();
		}

		// 接收卡牌副本挑战返回
		public void on_S2C_CardFBFight(S2C_CardFBFight data)
		{
			Debuger.Log("收到卡牌副本挑战返回,显示碎片数量");
			Singleton<PopManager>.Instance.CloseWaiting();
			
			// Kept for onFightEnd, which runs as the fight-end callback passed in OnBtnChallenge.
			_data = data;

			ShowCurCopyInfo();
		}

		// 接收购买副本体力返回
		public void on_S2C_CardFBBuyLife(S2C_CardFBBuyLife data)
		{
			// Life is not redrawn here; the one-second timer from OnStart updates it.
			SoundManager.Instance.PlayOneShot("ui_buy_item");
			ShowCurCopyInfo();
		}
	}
}

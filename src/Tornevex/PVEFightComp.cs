/*
 * Connects the PVE fight object to its touch, boss, skill and mount UI. InitFight pushes player
 * and pet stats into FightManager, calls SetUpWave, hooks PVEFight's callbacks and binds
 * pointer-down on the touch panel to OnClick. A tap spends power, asks PVEFight for hit positions,
 * then records and rewards per position. Skill and mount buttons get components whose cast
 * callbacks send a network request and whose effect callbacks change PVEFight values for a set
 * time, with one-shot timers on _infoUI putting them back. Cooldown purchases show a tip and clear
 * cooldowns only after money is spent.
 */
using UnityEngine;
using cs;
using System.Collections.Generic;

namespace Tornevex
{
	public class PVEFightComp : MonoBehaviour
	{
		public PVEFight _pveFight;
		//UI控件
		public GameObject _touchPanel;			//点击屏幕	
		public GameObject _horseUI;				//坐骑点击框
		public GameObject _infoUI;				//boss血量+地块索引注释+boss时间
		public GameObject _skillUI;				//技能ui

		/// <summary>
		/// Kept so the stop, pause and resume methods can reach the boss countdown; StopBossTimer
		/// nulls it, after which pause and resume only flip isPause.
		/// </summary>
		public Timer _bossTimer;                //剩余时间

		public int _roleIndex;					//地块索引		
		/// <summary>
		/// Keyed by skill type from SkillData.skillList; must be non-null before ShowSkills runs,
		/// since that method only adds entries.
		/// </summary>
		public Dictionary<int, SkillUnitComp> _skillUnitComps;
		public HorseComp _horseComp;
		/// <summary>
		/// Frame number of the last handled tap; starting at -1 means the first tap is never
		/// filtered.
		/// </summary>
		private int _lastClickFrame = -1;
		/// <summary>
		/// Set by PauseBossTimer and ResumeBossTimer even when no timer exists.
		/// </summary>
		public bool isPause = false;

		//初始化战斗
		public virtual void InitFight()
		{
			SetPlayerAttr();
			SetPetAttr();
			SetUpWave();
			_pveFight.Action_MaxClick         = OnActionMaxClick;
			_pveFight.Action_WaveComplete     = OnWaveComplete;
			_pveFight.Action_MonsterDie       = OnMonsterDie;
			_pveFight.Action_BossHp           = ShowBossHp;
			// Uses pointer-down rather than click, so a tap registers as soon as the finger
			// touches.
			UIPanel.BindListener(_touchPanel, OnClick, UnityEngine.EventSystems.EventTriggerType.PointerDown);
		}

		public virtual void SetUpWave()
		{

		}

		public virtual void OnWaveComplete(int level)
		{

		}

		public virtual void OnMonsterDie(int waveTotalDieCount, int TotalCount, Vector3 position)
		{

		}
		//停止boss倒计时
		public void StopBossTimer()
		{
			if (_bossTimer != null)
			{
				Singleton<TimeUtils>.Instance.StopTimer(_bossTimer);     //停止计时器
				_bossTimer = null;
			}
		}
		//暂停boss倒计时
		public void PauseBossTimer()
		{
			if (_bossTimer != null)
			{
				_bossTimer.Pause();
			}
			isPause = true;
		}
		//恢复boss倒计时
		public void ResumeBossTimer()
		{
			if (_bossTimer != null)
			{
				_bossTimer.Resume();
			}
			isPause = false;
		}

		public virtual void OnClick(UnityEngine.EventSystems.BaseEventData eventData)
		{
			// A second pointer-down in the same frame, such as a second finger, is dropped so one
			// touch is handled per frame.
			if (_lastClickFrame == Time.frameCount)
				return;
			_lastClickFrame = Time.frameCount;

			// One power point is taken before touching; the rest (list.Count - 1) is taken after.
			// Example: 3 hit positions cost 1 + 2 = 3 points.
			if (Singleton<SkillData>.Instance.CostPower(1))
			{
				List<Vector3> list = _pveFight.OnTouch();

				//金币雨期间点击获得金币
				if (Singleton<SkillData>.Instance.GetCastTime(4) > 0)
				{
					BigInteger gold = Singleton<LevelData>.Instance.GetClickGold();
					gold *= (BigInteger)list.Count;
					Singleton<MoneyData>.Instance.AddGold(gold);
				}

				// Tasks and statistics count hit positions, not taps.
				Singleton<TaskData>.Instance.AddBBFightTimes(list.Count);
				Singleton<StatisticsData>.Instance.AddClickTimes(list.Count);
				Singleton<SkillData>.Instance.CostPower(list.Count - 1);	 //扣除多余体力值

				Vector3 clickPos = _pveFight.NearestMonsterUIPostion;
				// Zero means there is no nearest monster; power, gold and counts are already
				// recorded, only the effects are skipped.
				if (clickPos == Vector3.zero)
					return;
				// Shifts the tap effect 20 left and 80 down from the monster's UI position.
				clickPos -= new Vector3(20f, 80f, 0f);
				GameUtils.AddEffectOnce(GlobalVar.CurrentRoot.rootGameObject, "UI/Effect/", "e_dian", "dianji").GetComponent<RectTransform>().position = clickPos;

				if (list != null)
				{
					for (int i = 0; i < list.Count; i++)
					{
						// Only the first five positions get a lightning effect; the others still
						// count above.
						if (i < 5)
						{
							AddTouchEffect(list[i], clickPos);
						}
					}
				}
			}
			else
			{
				Singleton<PopManager>.Instance.ShowFloatTip(Singleton<LangData>.Instance.Get("client_lang_info_name_Partner_NoPower"));
			}
		}

		//添加点击动画
		private void AddTouchEffect(Vector3 posBegin, Vector3 posEnd)
		{
			// Stretches a lightning sprite from posBegin to posEnd. Y scale is distance / sprite
			// height / UI scale, e.g. 300 / 150 / 1 = 2.
			float distance = Vector3.Distance(posBegin, posEnd);
			GameObject effect = GameUtils.AddEffectOnce(GlobalVar.CurrentRoot.rootGameObject, "UI/Effect/", "e_shandian", "shandian");
			RectTransform effectRect = effect.GetComponent<RectTransform>();
			effectRect.position = posBegin;

			Rect lightningRect = effect.transform.Find("shandian").GetComponent<RectTransform>().rect;
			float scale = distance / lightningRect.height / UIUtils.GetUIScale();
			scale = Mathf.Abs(scale);
			effectRect.localScale = new Vector3(1f, scale, 1f);

			Vector3 dir = posEnd - posBegin;
			// angle is the absolute elevation of dir in degrees (0 to 90). Each branch picks the
			// quadrant and subtracts 90 so the sprite's local up axis turns onto dir. Example: dir
			// (1,1) gives 45, rotate -45; dir (1,-1) goes to the else branch, rotate -135,
			// pointing down-right.
			float angle = Mathf.Abs(Mathf.Asin(dir.y / distance) * 180f / Mathf.PI);
			if (dir.x > 0f && dir.y > 0f)
			{
				effectRect.Rotate(0f, 0f, angle - 90f);
			}
			else if (dir.x < 0f && dir.y > 0f)
			{
				effectRect.Rotate(0f, 0f, 180f - angle - 90f);
			}
			else if (dir.x < 0f && dir.y < 0f)
			{
				effectRect.Rotate(0f, 0f, 180f + angle - 90f);
			}
			else
			{
				effectRect.Rotate(0f, 0f, -angle - 90f);
			}
		}

		public virtual void SetPlayerAttr()
		{
			Singleton<FightManager>.Instance.PVESetRoleDps(Singleton<PlayerData>.Instance.GetTotalDps());
		}
		//设置伙伴属性
		public virtual void SetPetAttr()
		{
			// Rates are multiplied by 10000 and stored as BigInteger, so crit 0.25 becomes 2500;
			// crit hurt rate is stored unscaled.
			GameAttribute petAttrs = new GameAttribute();
			petAttrs.Set(AttributeType.ATTACK, (BigInteger)Singleton<PetData>.Instance.GetPartnerDps(0));             //设置伙伴的攻击力
			petAttrs.Set(AttributeType.CRIT, (BigInteger)(Singleton<PetData>.Instance.GetPartnerCrit() * 10000d));      //设置伙伴的暴击率
			petAttrs.Set(AttributeType.CRIT_HURT, (BigInteger)Singleton<PetData>.Instance.GetPartnerCritHurtRate());        //设置伙伴的暴击倍率  
			petAttrs.Set(AttributeType.METAL_RATE, (BigInteger)(Singleton<PetData>.Instance.GetBossAdd(AttributeType.METAL_RATE, 0) * 10000d));
			petAttrs.Set(AttributeType.WOOD_RATE, (BigInteger)(Singleton<PetData>.Instance.GetBossAdd(AttributeType.WOOD_RATE, 0) * 10000d));
			petAttrs.Set(AttributeType.WATER_RATE, (BigInteger)(Singleton<PetData>.Instance.GetBossAdd(AttributeType.WATER_RATE, 0) * 10000d));
			petAttrs.Set(AttributeType.FIRE_RATE, (BigInteger)(Singleton<PetData>.Instance.GetBossAdd(AttributeType.FIRE_RATE, 0) * 10000d));
			petAttrs.Set(AttributeType.EARTH_RATE, (BigInteger)(Singleton<PetData>.Instance.GetBossAdd(AttributeType.EARTH_RATE, 0) * 10000d));
			Singleton<FightManager>.Instance.PVESetPetAttr(petAttrs);
		}
		public virtual void OnActionMaxClick(int clickCount)
		{
			Debug.Log("最大点击数" + clickCount);
			///写任务
			Singleton<TaskData>.Instance.SetMaxClick(clickCount);
			Singleton<StatisticsData>.Instance.SetMaxClick(clickCount);
		}
		//初始化Boss血量
		public virtual void InitBossPanel()
		{
			// A 1/1 hp fills the bar; 30 of 30 seconds shows "30.0" with a full time bar.
			ShowBossHp((BigInteger)1, (BigInteger)1);       //初始化Boss血量
			ShowBossTime(30f, 30f);   //初始化Boss倒计时
		}

		public virtual void SetUpCameraConfig()
		{
			_pveFight.NextCamera();
		}

		/// <summary>
		/// The parameter hides the isPause field; this only forwards to PVEFight and leaves the
		/// field unchanged.
		/// </summary>
		public virtual void SetUpPause(bool isPause)
		{
			if (isPause)
			{
				_pveFight.Pause();
			}
			else
			{
				_pveFight.Resume();
			}
		}
		//退出战斗
		public virtual void SetUpGiveUp()
		{
			_pveFight.GiveUp();
		}
		// 显示Boss血量
		public virtual void ShowBossHp(BigInteger curHp, BigInteger maxHp)
		{
			// The fraction from FormatPercent becomes the x scale of the life bar.
			float bossLifePro = BigInteger.FormatPercent(curHp, maxHp);     //当前血量占比
			UIPanel.FindObject(_infoUI, "Panel_boss/Image_bosslife_bg/Panel_bosslife").transform.localScale = new Vector3(bossLifePro, 1.0f, 1.0f);
		}

		public virtual void ShowBossTime(float leftTime, float maxTime)
		{
			// Example: 15 of 30 seconds gives x scale 0.5 and text "15.0".
			float bossTimePro = leftTime / maxTime;           //剩余时间
			UIPanel.SetTextValue(_infoUI, "Panel_boss/Text_time", leftTime.ToString("00.0"));
			UIPanel.FindObject(_infoUI, "Panel_boss/Image_bosslife_bg/Panel_bosstime").transform.localScale = new Vector3(bossTimePro, 1, 1);
		}
		//施放技能发送消息
		public virtual void CastSkill(int skillid)
		{
			// 统计技能使用
			Singleton<TaskData>.Instance.AddUseSkillTimes(1);

			// Sends the skill id with NetManager's oseq and time; the effect itself arrives
			// through EffectSkill, wired as onEffectBegin in ShowSkills.
			C2S_FightUseSkill req = new C2S_FightUseSkill
			{
				oseq = Singleton<NetManager>.Instance.oseq,
				tm = Singleton<NetManager>.Instance.time,
				skid = skillid
			};
			Singleton<NetManager>.Instance.Send(req);
		}
		//技能生效
		public virtual void EffectSkill(int skillid)
		{
			// Skills take effect only in level PVE or box boss fights.
			if (!Singleton<FightManager>.Instance.isLevelPVE && !Singleton<FightManager>.Instance.isBoxBossFight)
			{
				return;
			}
			// Each case applies a change, then sets a one-shot timer for the skill's cast time
			// that reverts it. Case 1 adds 10 to pet speed. Case 3 adds 0.25 crit, e.g. 0.1 gives
			// 3500, later 1000. Case 5 doubles pet attack and ends by dispatching EVT_DPS. Case 2
			// dispatches EVT_DPS at both start and end. Case 6 runs the role at 1.5× time scale.
			switch (skillid)
			{
				case 1:     //召唤宠物技能					
					int goldeGather = Singleton<PetData>.Instance.GetCurPartnerId();//伙伴道具码表id 
					Pet_info pet = Pet_info.Get(goldeGather);
					_pveFight.PetAutoAttackPerSec = (int)pet.e_click_speed + 10;
					Singleton<TimeUtils>.Instance.SetTimer(_infoUI, Singleton<SkillData>.Instance.GetCastTime(skillid), (times) =>
					{
						_pveFight.PetAutoAttackPerSec = (int)pet.e_click_speed;
					}, false);
					break;
				case 2:     //怒吼
					Singleton<EventManager>.Instance.Dispatch(EM_Event.EVT_DPS);
					Singleton<TimeUtils>.Instance.SetTimer(_infoUI, Singleton<SkillData>.Instance.GetCastTime(skillid), (times) =>
					{
						Singleton<EventManager>.Instance.Dispatch(EM_Event.EVT_DPS);
					}, false);
					break;
				case 3:     //鹰眼
					_pveFight.M_Pet.Attribute.Set(AttributeType.CRIT, (BigInteger)((Singleton<PetData>.Instance.GetPartnerCrit() + 0.25) * 10000d));
					Singleton<TimeUtils>.Instance.SetTimer(_infoUI, Singleton<SkillData>.Instance.GetCastTime(skillid), (times) =>
					{
						_pveFight.M_Pet.Attribute.Set(AttributeType.CRIT, (BigInteger)(Singleton<PetData>.Instance.GetPartnerCrit() * 10000d));
					}, false);
					break;
				case 4:     //金币雨
					_pveFight.TouchGetEnabled = true;
					Singleton<TimeUtils>.Instance.SetTimer(_infoUI, Singleton<SkillData>.Instance.GetCastTime(skillid), (times) =>
					{
						_pveFight.TouchGetEnabled = false;
					}, false);
					break;
				case 5:     //对比
					_pveFight.M_Pet.Attribute.Set(AttributeType.ATTACK, Singleton<PetData>.Instance.GetPartnerDps(0) * (BigInteger)2);
					Singleton<TimeUtils>.Instance.SetTimer(_infoUI, Singleton<SkillData>.Instance.GetCastTime(skillid), (times) =>
					{
						Singleton<EventManager>.Instance.Dispatch(EM_Event.EVT_DPS);
					}, false);
					break;
				case 6:     //主将暴走
					_pveFight.RoleTimeScale = 1.5f;
					Singleton<TimeUtils>.Instance.SetTimer(_infoUI, Singleton<SkillData>.Instance.GetCastTime(skillid), (times) =>
					{
						_pveFight.RoleTimeScale = 1f;
					}, false);
					break;
			}
		}
		//取消技能效果
		public void DisAbleSkill(int skillid)
		{
			// Reverts the same values as EffectSkill's timers at once, without the fight-type
			// check. Case 5 resets attack directly.
			switch (skillid)
			{
				case 1:     //召唤宠物技能
					int goldeGather = Singleton<PetData>.Instance.GetCurPartnerId();
					Pet_info pet = Pet_info.Get(goldeGather);
					_pveFight.PetAutoAttackPerSec = (int)pet.e_click_speed;          //还原AA速度
					break;
				case 2:     //怒吼
					Singleton<EventManager>.Instance.Dispatch(EM_Event.EVT_DPS);
					break;
				case 3:     //鹰眼
					_pveFight.M_Pet.Attribute.Set(AttributeType.CRIT, (BigInteger)(Singleton<PetData>.Instance.GetPartnerCrit() * 10000d));
					break;
				case 4:     //金币雨
					_pveFight.TouchGetEnabled = false;
					break;
				case 5:     //对比
					_pveFight.M_Pet.Attribute.Set(AttributeType.ATTACK, Singleton<PetData>.Instance.GetPartnerDps(0));
					break;
				case 6:     //主将暴走
					_pveFight.RoleTimeScale = 1f;
					break;
			}
		}
		//显示技能
		public virtual void ShowSkills()
		{
			// The first six entries of skillList map to Panel_skill1 to Panel_skill6. A component
			// is added only once per type, so repeated calls don't stack, and SetID comes before
			// SetLock.
			for (int i = 0; i < 6; i++)
			{
				int type = SkillData.skillList[i];
				GameObject skillGameObj = UIPanel.FindObject(_skillUI, "Panel_skill" + (i + 1));
				if (!_skillUnitComps.ContainsKey(type))
				{
					_skillUnitComps[type] = skillGameObj.AddComponent<SkillUnitComp>();
					_skillUnitComps[type].onCastBegin = CastSkill;
					_skillUnitComps[type].onEffectBegin = EffectSkill;
					_skillUnitComps[type].onClickDuringCD = BuySkillCD;

					_skillUnitComps[type].SetID(type);
					_skillUnitComps[type].SetLock();

				}
			}
		}

		public virtual void BuySkillCD(int i)
		{
			// The clear count indexes the price table but is capped at its last entry. Example:
			// with 3 entries and 7 clears, index 2 is used.
			int times = Singleton<SkillData>.Instance.GetClearTimes();                 //清除CD次数		
			times = Mathf.Min(times, GameConst_info.GetCount("SKILL_CD_CLEAR_PRICE") - 1);    //递减值
			int cost = (int)GameConst_info.GetValue("SKILL_CD_CLEAR_PRICE", times);            //钻石还原CD耗钻 times递减值	
			string content = string.Format(Singleton<LangData>.Instance.Get("client_lang_info_name_SKill_ClearCD"), cost);
			UITip tip = Singleton<PopManager>.Instance.ShowTip("", content, (result) =>
				{
					// The tip's result isn't read; the request, the cooldown clear on every skill
					// unit and the sound happen only when CostMoney succeeds.
					if (Singleton<MoneyData>.Instance.CostMoney(cost))
					{
						C2S_FightClearSkill req = new C2S_FightClearSkill
						{
							oseq = Singleton<NetManager>.Instance.oseq,
							tm = Singleton<NetManager>.Instance.time
						};
						Singleton<NetManager>.Instance.Send(req);

						foreach (var unit in _skillUnitComps.Values)
						{
							unit.ClearCD();						//CD还原0
						}

						SoundManager.Instance.PlayOneShot("ui_clear_cdtime");
					}

				});
		}


		public virtual void ShowHorse()
		{
			// Reuses an existing HorseComp or adds one, so repeated calls don't stack components;
			// callbacks are rebound on each call.
			_horseComp = _horseUI.GetComponent<HorseComp>();
			if (_horseComp == null)
			{
				_horseComp = _horseUI.AddComponent<HorseComp>();
			}
			_horseComp.onCastBegin = CastHorse;
			_horseComp.onEffectBegin = EffectHorse;
			_horseComp.onClickDuringCD = BuyHorseCD;
			_horseComp.SetID(0);
			_horseComp.SetLock();
		}
		//坐骑施放
		public virtual void CastHorse(int id)
		{
			C2S_FightUseHorse req = new C2S_FightUseHorse
			{
				oseq = Singleton<NetManager>.Instance.oseq,
				tm = Singleton<NetManager>.Instance.time
			};
			Singleton<NetManager>.Instance.Send(req);
		}

		public virtual void EffectHorse(int id)
		{
			Debuger.Log("角色上马");
			// Mounts the role for the horse's cast time.
			int castTime = Singleton<HorseData>.Instance.GetCastTime();
			_pveFight.M_RolePlayer.UpHorseWithTime(castTime);
		}

		public virtual void DownHorse()
		{
			// Only clears the mounted flag on the role player.
			_pveFight.M_RolePlayer.Up_Horse = false;
		}

		public virtual void BuyHorseCD(int id)
		{
			// Uses the same capped-index pricing as BuySkillCD, but with the horse price table and
			// horse clear count.
			int times = Singleton<HorseData>.Instance.GetClearTimes();								  //递减项
			times = Mathf.Min(times, GameConst_info.GetCount("HORSE_SKILL_CD_CLEAR_PRICE") - 1);      //递减值
			int cost = (int)GameConst_info.GetValue("HORSE_SKILL_CD_CLEAR_PRICE", times);          //坐骑还原CD耗钻石数
			string content = string.Format(Singleton<LangData>.Instance.Get("client_lang_info_name_SKill_ClearCD"), cost);
			UITip tip = Singleton<PopManager>.Instance.ShowTip("", content, (result) =>
					{
						if (Singleton<MoneyData>.Instance.CostMoney(cost))
						{
							C2S_FightClearHorse req = new C2S_FightClearHorse
							{
								oseq = Singleton<NetManager>.Instance.oseq,
								tm = Singleton<NetManager>.Instance.time
							};
							Singleton<NetManager>.Instance.Send(req);
							_horseComp.ClearCD();								//坐骑还原
							SoundManager.Instance.PlayOneShot("ui_clear_cdtime");
						}
					});
		}
	}
}

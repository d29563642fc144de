/*
 * Runs a three-box reward pick. A ten-second countdown lets the player open one box, and if it
 * runs out a random box is opened for them. Opening a box reveals the level on all three boxes and
 * starts a five-second claim countdown. During it the player can claim the chosen box or pay a
 * configured cost to claim all three. Every path ends in OnClose, which tells the server which
 * index was taken (0 meaning all), sums the matching reward levels and passes that sum to the
 * callback given in OnInit.
 */
using System.Collections.Generic;
using System;


namespace Tornevex
{
    public class UIDefendReward : UIPanel
    {
        [XLua.CSharpCallLua]
        public delegate void CallBack(int result);
        /// <summary>
        /// Level sent back to the server with the claim in OnClose.
        /// </summary>
        private int _level;
        private UIDefendReward.CallBack _callback;

        /// <summary>
        /// Set once a box is chosen, so a later click, or a click arriving after the random pick,
        /// opens nothing more.
        /// </summary>
        private bool _isBoxOpened;
        /// <summary>
        /// _timer1 drives the choose countdown and _timer2 the claim countdown; each is stopped
        /// when its phase ends.
        /// </summary>
        private Timer _timer1;
        private Timer _timer2;

        /// <summary>
        /// Entries 0 to 2 belong to boxes 1 to 3; their level values are what gets revealed and
        /// summed, so at least three entries are needed once a box opens.
        /// </summary>
        private List<cs.FlipLevelRewardInfo> _rewards;
        /// <summary>
        /// 1 to 3 for a single chosen box, 0 after claiming all boxes.
        /// </summary>
        private int _rewardIndex;
        private int _rewardCount;//额外获得的总金币

        protected override void InitPrefabPath()
        {
            prefab_path = "UI/Defend/";
            prefab_name = "DefendReward";
        }

        protected override void BindListeners()
        {
            BindListener("panel/ButtonCase1", OnButtonCase1);
            BindListener("panel/ButtonCase2", OnButtonCase2);
            BindListener("panel/ButtonCase3", OnButtonCase3);
            BindListener("panel/btnPanel/btnGo", OnButtonGet);
            BindListener("panel/btnPanel/btnRefresh", OnButtonGetAll);
        }

        protected override void OnStart()
        {
            SoundManager.Instance.PlayOneShot("ui_view_open");
            Debuger.Log("[UIDefendReward] OnStart");
            ShowCountDownChoose();
            // With false the rewards list is not read, so the boxes show question marks even
            // before any reward data is used.
            ShowAllRewards(false);
        }

        public virtual void OnInit(UIDefendReward.CallBack callback, int level, List<cs.FlipLevelRewardInfo> rewards)
        {
            Debuger.Log("[UIDefendReward OnInit]");
            _level = level;
            _callback = callback;
            _rewards = rewards;
        }

        /// <summary>
        /// 显示选择红包倒计时
        /// </summary>
        private void ShowCountDownChoose()
        {
            string async = Singleton<LangData>.Instance.Get("client_lang_info_name_Defend_BoxChoose");
            SetTextValue("panel/txt2", async);
            _timer1 = Singleton<TimeUtils>.Instance.SetTimer(gameObject, 1.0, new Timer.CallBack(OnCountDownChoose), true);
        }

        private void OnCountDownChoose(int count)
        {
            // Counts down from 10; for example a count of 3 shows 7, and once count reaches 10 the
            // time is no longer positive and a box is picked for the player.
            int time = 10 - count;
            if (time > 0)
            {
                SetTextValue("panel/txtTime", time);
            }
            else
            {
                // The upper bound of the integer Range is exclusive, so this yields 1, 2 or 3.
                int index = UnityEngine.Random.Range(1, 4);
                OnButtonCase(index);
            }
        }

        /// <summary>
        /// 显示领取红包倒计时
        /// </summary>
        private void ShowCountDownGet()
        {
            // The choose countdown is stopped again here before the claim countdown starts writing
            // to the same time text.
            _timer1.Stop();

            FindObject("panel/txt").SetActive(false);
            FindObject("panel/btnPanel").SetActive(true);

            string msg = Singleton<LangData>.Instance.Get("client_lang_info_name_Defend_RewardGet");
            SetTextValue("panel/txt2", msg);
            _timer2 = Singleton<TimeUtils>.Instance.SetTimer(gameObject, 1.0, new Timer.CallBack(OnCountDownGet), true);
        }

        private void OnCountDownGet(int count)
        {
            // Five-second claim window; if it runs out, OnClose claims the already chosen box as
            // though Get had been pressed.
            int time = 5 - count;
            if (time > 0)
            {
                SetTextValue("panel/txtTime", time);
            }
            else
            {
                OnClose();
            }
        }

        private void OnButtonCase1()
        {
            OnButtonCase(1);
        }

        private void OnButtonCase2()
        {
            OnButtonCase(2);
        }

        private void OnButtonCase3()
        {
            OnButtonCase(3);
        }

        /// <summary>
        /// 领取红包
        /// </summary>
        private void OnButtonGet()
        {
            SoundManager.Instance.PlayOneShot("ui_common_click");
            // Stopping the claim countdown first keeps it from reaching OnClose on its own; the
            // close instead follows a one-second delay.
            _timer2.Stop();

            SetTextValue("panel/txtTime", string.Empty);
            SetTextValue("panel/txt2", string.Empty);

            FindComponent<UnityEngine.UI.Button>("panel/btnPanel/btnGo").interactable = false;
            FindComponent<UnityEngine.UI.Button>("panel/btnPanel/btnRefresh").interactable = false;

            Singleton<TimeUtils>.Instance.SetTimer(gameObject, 1.0, (int count) =>
            {
                OnClose();
            }, false);
        }

        /// <summary>
        /// 领取全部红包
        /// </summary>
        private void OnButtonGetAll()
        {
            SoundManager.Instance.PlayOneShot("ui_common_click");
            var cost = GameConst_info.GetIntValue("CASTLE_GET_ALL_COST");
            // If the cost cannot be paid, nothing else changes and the claim countdown keeps
            // running.
            if (!Singleton<MoneyData>.Instance.CostMoney(cost))
                return;
            _timer2.Stop();

            SetTextValue("panel/txtTime", string.Empty);
            SetTextValue("panel/txt2", string.Empty);

            FindComponent<UnityEngine.UI.Button>("panel/btnPanel/btnGo").interactable = false;
            FindComponent<UnityEngine.UI.Button>("panel/btnPanel/btnRefresh").interactable = false;

            // Opens all three boxes, including the one already chosen, so each plays its opening
            // effect.
            PlayerBoxOpen(1);
            PlayerBoxOpen(2);
            PlayerBoxOpen(3);

            //结算，领取全部红包选0
            _rewardIndex = 0;

            // Waits two seconds, longer than the single-box claim, before sending the claim and
            // closing.
            Singleton<TimeUtils>.Instance.SetTimer(gameObject, 2.0, (int count) =>
            {
                OnClose();
            }, false);
        }

        //选择红包
        private void OnButtonCase(int index)
        {
            SoundManager.Instance.PlayOneShot("ui_common_click");
            // Checked after the click sound, so a repeat click still plays it but opens nothing.
            if (_isBoxOpened) return;

            PlayerBoxOpen(index);

            _timer1.Stop();
            _isBoxOpened = true;

            //结算，保存此时选择回家的奖励index
            _rewardIndex = index;

            //显示领取倒计时
            ShowCountDownGet();

            //显示箱子奖励怪物
            ShowAllRewards(true);
        }

        private void ShowAllRewards(bool isShow)
        {
            // Only the chosen branch of each conditional is evaluated, so the rewards list is
            // indexed only when isShow is true.
            SetTextValue("panel/Image_Reward1/Text_monster", isShow ? _rewards[0].level.ToString() : "???");
            SetTextValue("panel/Image_Reward2/Text_monster", isShow ? _rewards[1].level.ToString() : "???");
            SetTextValue("panel/Image_Reward3/Text_monster", isShow ? _rewards[2].level.ToString() : "???");
        }

        private void PlayerBoxOpen(int index)
        {
            SoundManager.Instance.PlayOneShot("ui_fairy_click");

            //开箱子音效
            FindComponent<UnityEngine.UI.Button>("panel/ButtonCase" + index).interactable = false;
            Debuger.Log("播放特效" + index);
            FindObject("panel/effect_box" + index).SetActive(true);
            AnimationComp aniComp = FindObject("panel/effect_box" + index + "/e_suofang").GetComponent<AnimationComp>();
            if (aniComp!=null)
            {
                // Pausing when the animation ends holds the opened-box effect where it finishes.
                aniComp.EndCallBack = () =>
                {
                    aniComp.Pause();
                };
            }
        }

        private void GetReward(int index)
        {
            // index is 1-based; for example, with levels 3, 5 and 7, claiming all boxes gives 15
            // and choosing box 2 gives 5.
            _rewardCount += _rewards[index - 1].level;
        }

        private void OnClose()
        {
            //通知服务端，领取奖励
            var reward = new cs.C2S_DefendGetLevelReward
            {
                oseq = Singleton<NetManager>.Instance.oseq,
                tm = Singleton<NetManager>.Instance.time,
                level = _level,
                index = _rewardIndex,
            };
            Singleton<NetManager>.Instance.Send(reward);

            // Index 0 is only set by OnButtonGetAll; the server message above carries the same
            // index, so both sides count the same boxes.
            if (_rewardIndex == 0)
            {//一键领取全部
                GetReward(1);
                GetReward(2);
                GetReward(3);
            }
            else
            {//其他  领取对应index
                GetReward(_rewardIndex);
            }

            if(_callback != null)
            {
                // Receives the summed level total; without a callback the panel still closes.
                _callback(_rewardCount);
            }

            //关闭界面
            CloseSelfOnly();
            SoundManager.Instance.PlayOneShot("ui_view_close");
        }
    }
}

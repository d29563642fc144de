/*
 * Schedules and pays out the flying fairy and the treasure-box sprites shown over the main screen.
 * Init sets the first fairy time, IsFairyAppear gates each spawn on level, the daily count cap and
 * whether a fairy is already flying, and CreateSprite counts the spawn, reports it and marks it
 * flying. A click routes through OnSpriteClick either to a box boss fight or to GetFairy, which
 * clears the flying flag, schedules the next fairy and sends a weighted reward to the server. The
 * daily fairy count lives in GlobalVar.Me.otherData and is cleared by OnNextDay.
 */
using cs;
using System;
using UnityEngine;

namespace Tornevex
{
    /// <summary>
    /// 精灵生成数据
    /// </summary>
    public class FlySpriteData : Singleton<FlySpriteData>
    {

        /// <summary>
        /// Absolute game time in seconds, compared against Time.time; a fairy may appear once
        /// Time.time reaches it.
        /// </summary>
        private float _nextFairyTime; //下一个精灵出现的时间
        /// <summary>
        /// Set by CreateSprite and cleared by GetFairy, so at most one fairy is requested at a time
        /// through IsFairyAppear.
        /// </summary>
        private bool _isFairyFlying; //是否精灵正在飞行

        public FlySpriteData()
        { }

        public void Init()
        {
            _nextFairyTime = float.MaxValue;
            // First fairy waits FAIRY_GAMESTART_TIME plus GameUtils.RandFloat(1, 5) minutes
            // converted to seconds, e.g. a roll of 2.5 adds 150 seconds.
            _nextFairyTime = Time.time
                + GameConst_info.GetIntValue("FAIRY_GAMESTART_TIME") //开启后一定时间出现第一个精灵
                + GameUtils.RandFloat(1, 5) * 60; //1-5分钟出现下一个精灵
            _isFairyFlying = false;
        }

        public bool IsFairyAppear()
        {
            int curLevel = Singleton<LevelData>.Instance.GetCurLevel();
            if (curLevel < GameConst_info.GetIntValue("FAIRY_OPEN_LEVEL"))
            {
                return false;
            }

            // Blocks a second fairy until the current one is clicked.
            if (_isFairyFlying == true)
            {
                return false;
            }

            // The count is only reset by OnNextDay, so once FAIRY_COUNT_MAX spawns have happened
            // no further fairy appears that day.
            if (GetFairyCount() >= GameConst_info.GetIntValue("FAIRY_COUNT_MAX"))
            {
                return false;
            }

            float time = Time.time;
            if (_nextFairyTime <= time)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 精灵出现总次数
        /// </summary>
        private int GetFairyCount()
        {
            // Stored on the shared player data rather than in this class, so the count is shared
            // with whatever else reads otherData.
            return GlobalVar.Me.otherData.fairyCount;
        }
        private void SetFairyCount(int value)
        {
            GlobalVar.Me.otherData.fairyCount = value;
        }
        private void AddFairyCount(int value = 1)
        {
            SetFairyCount(GetFairyCount() + value);
        }


        /// <summary>
        /// 返回-1：没有宝箱
        /// 返回1：普通宝箱
        /// 返回2：Boss宝箱
        /// </summary>
        public int IsBoxAppear()
        {
            // Checks run in order and the first match wins: below BOX_BOSS_OPEN_LEVEL nothing, the
            // next three levels a guaranteed normal box, the castle level nothing, past
            // BOX_SOUL_BOSS_OPEN_LEVEL a random roll, and every other level nothing.
            int curLevel = Singleton<LevelData>.Instance.GetCurLevel();

            if (curLevel < GameConst_info.GetIntValue("BOX_BOSS_OPEN_LEVEL"))
            {
                return -1;
            }

            //过了boss之后的三个关卡
            if (curLevel >= GameConst_info.GetIntValue("BOX_BOSS_OPEN_LEVEL")
                && curLevel <= GameConst_info.GetIntValue("BOX_BOSS_OPEN_LEVEL") + 2)
            {
                return 1;
            }

            //主城前不出现
            if (curLevel == GameConst_info.GetIntValue("OPEN_LEVEL_CASTLE"))
            {
                return -1;
            }

            if (Singleton<LevelData>.Instance.GetCurLevel() > GameConst_info.GetIntValue("BOX_SOUL_BOSS_OPEN_LEVEL"))
            {
                // The boss box is rolled first with no bonus; only if it fails is the normal box
                // rolled again with the rune bonus added.
                bool isAppearBoss = IsBoxAppear(0);
                if(isAppearBoss)
                {
                    return 2;
                }

                // The skill value is scaled to the 1..10000 roll used by IsBoxAppear(int), so for
                // example 0.02 adds 200, i.e. two percentage points.
                double value = Singleton<FuwenData>.Instance.GetFuwenSkillData(1, 4) * 10000;
                bool isAppearSoul = IsBoxAppear((int)value);
                if(isAppearSoul)
                {
                    return 1;
                }
            }

            return -1;
        }

        /// <summary>
        /// Chance is kept in hundredths of a percent so it can be compared directly with a roll
        /// from GameUtils.RandInt(1, 10000).
        /// </summary>
        private bool IsBoxAppear(int chanceAdd)
        {
            //第10分钟前概率为5%
            int min = (int)Time.time / 60;
            int chance = 0;
            if (min <= 10)
            {
                chance = 5;
            }
            //第10分钟后逐渐增加到25%
            else
            {
                // At minute 20 this gives 15, i.e. 1500 after scaling; from minute 30 on the 2500
                // cap applies, so a 40th-minute value of 3500 is clipped to 2500.
                chance = min - 5;
            }
            chance *= 100;
            chance = Math.Min(chance, 2500);
            // The bonus is added after the cap, so it can push the chance above 25%.
            chance += chanceAdd;
            return chance >= GameUtils.RandInt(1, 10000);
        }

        //------------------------------------------------

        /// <summary>
        /// 生成飞行中的精灵
        /// </summary>
        public void CreateSprite(GameObject parent, EM_FlySprite_Type spriteType)
        {
            GameObject spriteObj = GameUtils.Instantiate("UI/Main/", "FlySprite");
            spriteObj.transform.SetParent(parent.transform, false);
            // The component calls back into OnSpriteClick with the stored type, which is how a
            // click is routed back to this class.
            FlySpriteComp sprite = spriteObj.AddComponent<FlySpriteComp>();
            sprite.clickCallBack = OnSpriteClick;
            sprite.spriteType = (int)spriteType;

            // 精灵
            if ((int)spriteType == (int)EM_FlySprite_Type.EM_FLYSPRITE_TYPE_FAIRY)
            {
                // The local count is raised before the report is sent, so the notice in
                // GetFairyRewardValue already shows this spawn.
                AddFairyCount();
                //向服务器汇报精灵出现次数
                C2S_FightaddFairy proto = new C2S_FightaddFairy();
                proto.oseq = Singleton<NetManager>.Instance.oseq;
                proto.tm = Singleton<NetManager>.Instance.time;
                Singleton<NetManager>.Instance.Send(proto);

                _isFairyFlying = true;
            }
        }

        /// <summary>
        /// 精灵被点击
        /// </summary>
        public void OnSpriteClick(int spriteType)
        {
            SoundManager.Instance.PlaySound("ui_fairy_click");
            //宝箱
            if (spriteType > (int)EM_FlySprite_Type.EM_FLYSPRITE_TYPE_FAIRY)
            {
                // Outside a PVE level the box click only plays the sound and starts nothing.
                if (Singleton<FightManager>.Instance.isLevelPVE == true)
                {
                    StartBoxFight(spriteType);
                }
            }
            //精灵
            else
            {
                GetFairy();
            }
        }

        /// <summary>
        /// 开始宝箱战斗
        /// </summary>
        public void StartBoxFight(int spriteType)
        {
            // The running level fight is ended before the box boss fight begins.
            Singleton<FightManager>.Instance.LevelFightEnd();
            Singleton<FightManager>.Instance.BoxBossFightStart((EM_FlySprite_Type)spriteType);
        }

        /// <summary>
        /// 精灵被点击，获得奖励
        /// </summary>
        public void GetFairy()
        {
            _isFairyFlying = false;
            // Later fairies use only the 1 to 5 minute random delay, without the
            // FAIRY_GAMESTART_TIME offset used by Init.
            _nextFairyTime = Time.time + GameUtils.RandFloat(1, 5) * 60;

            C2S_FightGetFairy proto = new C2S_FightGetFairy();
            proto.oseq = Singleton<NetManager>.Instance.oseq;
            proto.tm = Singleton<NetManager>.Instance.time;
            // The 1-based reward index is computed once and then used both to apply the reward
            // locally and to tell the server which reward was chosen.
            proto.em_fairyType = GetFairyRewardIndex();
            proto.value = GetFairyRewardValue(proto.em_fairyType);
            Singleton<NetManager>.Instance.Send(proto);

            Singleton<TaskData>.Instance.AddGetBoxTimes(1);
        }

        /// <summary>
        /// 获取奖励的下标
        /// </summary>
        public int GetFairyRewardIndex()
        {
            // Weighted pick: sum all weights, roll from 1 up to the sum, then walk the weights
            // subtracting each until the roll fits. With weights 50, 30, 20 and a roll of 65, 65
            // exceeds 50, leaving 15, which fits in 30, giving index 2.
            int count = GameConst_info.GetCount("FAIRY_REWARD_WEIGHT");
            int sum = 0;
            for(int i = 0; i < count; ++i)
            {
                int rewardChange = GameConst_info.GetIntValue("FAIRY_REWARD_WEIGHT", i);
                sum += rewardChange;
            }

            int rewardRandom = GameUtils.RandInt(1, sum);
            Debuger.Log("随机到的值:" + rewardRandom);
            // Stays 0 if no weight matches, for example when FAIRY_REWARD_WEIGHT has no entries.
            int rewardIndex = 0;
            for(int i = 0; i < count; ++i)
            {
                int rewardChange = GameConst_info.GetIntValue("FAIRY_REWARD_WEIGHT", i);
                if(rewardRandom <= rewardChange)
                {
                    // Returned indexes start at 1, matching the case labels in
                    // GetFairyRewardValue, which subtracts 1 for its config lookups.
                    rewardIndex = i + 1;
                    break;
                }
                else
                {
                    rewardRandom -= rewardChange;
                }
            }
            Debuger.Log("随机到的序号:" + rewardIndex);

            return rewardIndex;
        }

        /// <summary>
        /// 获取奖励的值
        /// </summary>
        public int GetFairyRewardValue(int index)
        {
            int value = GameConst_info.GetIntValue("FAIRY_REWARD_VALUE", index-1);
            // Buff ratio is shown as a multiplier, so a configured 0.5 is displayed as 1.5.
            double addValue = GameConst_info.GetValue("FAIRY_REWARD_BUFF_RATIO", index-1) + 1;
            // Notice prefix shows the daily count against the cap, e.g. "3/10  ".
            string noticeStr1 = GetFairyCount() + "/" + GameConst_info.GetIntValue("FAIRY_COUNT_MAX") + "  ";
            string noticeStr2 = Singleton<LangData>.Instance.Get("client_lang_info_name_Common_GotItem");
            string noticeStr3 = string.Empty;

            switch (index)
            {
                case 1:
                    // For gold the config value is fed to PubDesign.GetCurLevelOffLineGold, and
                    // the resulting amount is what is added and shown.
                    BigInteger addGold = PubDesign.GetCurLevelOffLineGold(value);
                    Singleton<MoneyData>.Instance.AddGold(addGold);
                    noticeStr3 += Singleton<LangData>.Instance.Get("client_lang_info_name_Money_" + (int)EM_Money.EM_MONEY_GOLD);
                    noticeStr3 += "x" + addGold.ToNumStr();
                    break;
                case 2:
                    // Buff cases extend buff 3 or 4 by the configured value, which is also passed
                    // as the second format argument of the notice text.
                    Singleton<BuffData>.Instance.AddBuffEndTime(3, value);
                    noticeStr3 += string.Format(Singleton<LangData>.Instance.Get("client_lang_info_name_Common_BuffAttack"), addValue, value);
                    break;
                case 3:
                    Singleton<BuffData>.Instance.AddBuffEndTime(4, value);
                    noticeStr3 += string.Format(Singleton<LangData>.Instance.Get("client_lang_info_name_Common_BuffGold"), addValue, value);
                    break;
                case 4:
                    Singleton<MoneyData>.Instance.AddMoney(value);
                    noticeStr3 += Singleton<LangData>.Instance.Get("client_lang_info_name_Money_" + (int)EM_Money.EM_MONEY_MONEY);
                    noticeStr3 += "x" + value;
                    break;
            }
            // noticeStr2 is a format string whose placeholder receives the reward text built
            // above.
            Singleton<PopManager>.Instance.ShowNotice(noticeStr1 + string.Format(noticeStr2, noticeStr3));

            // Returns the raw configured value, not the computed gold amount, and GetFair sends it
            // to the server as the reward value.
            return value;
        }

        /// <summary>
        /// 每日重置
        /// </summary>
        public void OnNextDay()
        {
            // Called on the daily reset to start a fresh fairy count, which re-enables
            // IsFairyAppear after the cap was reached.
            SetFairyCount(0);
        }
    }
}

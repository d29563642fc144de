/*
 * A task panel that lists the player's tasks in a scroll view, shows the attack-rate bonus and how
 * many refreshes have been used, and lets the player claim rewards or refresh the whole list.
 * OnInit has to run first: InitTaskList creates the scroll view and the timer that the refresh and
 * reward handlers reuse later. Refresh and claim clicks send a request and show a waiting popup.
 * The matching on_S2C handlers close the popup, update the shared task data in
 * GlobalVar.Me.taskData, and redraw only what changed. A repeating timer copies each task's
 * progress counts into the task rows that currently exist.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Tornevex
{
    public class UITask : UIPanel
    {
        /// <summary>
        /// Stays null until InitTaskList runs, so the refresh and reward handlers depend on OnInit
        /// having run first.
        /// </summary>
        private ScrollViewAsync scrollViewAsync;
        /// <summary>
        /// Holds the 1-based index of the task whose reward was last requested.
        /// on_S2C_TaskGetReward reads it to find the row to redraw, so it only tracks one request
        /// at a time.
        /// </summary>
        private int sIndex;
        /// <summary>
        /// The progress timer. The refresh handlers stop it before rebuilding the list and then
        /// start it again, or register it again.
        /// </summary>
        private Timer _timer;
        /// <summary>
        /// This value is passed to every SetTimer call that drives FillProgress.
        /// </summary>
        private int dTimes = 5;
        /// <summary>
        /// When set, rows drawn through FillTaskUnit play a flip animation. The first animation to
        /// finish clears it again.
        /// </summary>
        private bool needRotate;

        protected override void InitPrefabPath()
        {
            prefab_path = "UI/Task/";
            prefab_name = "UITask";
        }

        protected override void BindListeners()
        {
            this.BindListener("btnClose", new Action<BaseEventData>(OnBtnClose), EventTriggerType.PointerClick);
        }

        protected override void OnStart()
        {
            Debuger.Log("[UITask] OnStart");
        }

        public virtual void OnInit()
        {
            SoundManager.Instance.PlayOneShot("ui_view_open");
            Debuger.Log("[UITask OnInit]");
            // The list is rebuilt when EVT_TASK_REFRESH fires. The listener is registered against
            // this panel's gameObject.
            Singleton<EventManager>.Instance.AddListener(gameObject, EM_Event.EVT_TASK_REFRESH, new Action<object>(val =>
            {
                OnNxtDayRefreshTask();
            }));
            UIPanel.BindListener(gameObject.transform.Find("gotPanel/Button"), new Action(OnRefreshTask));
            FillATKRateInfo();
            FillRefreshInfo();
            InitTaskList();
        }

        private void OnBtnClose(BaseEventData eventData)
        {
            SoundManager.Instance.PlayOneShot("ui_view_close");
            CloseSelf();
        }

        private void FillATKRateInfo()
        {
            // The ratio is shown as a percentage, so 0.25 becomes "25%". Both labels get the same
            // value.
            gameObject.transform.Find("infoPanel/rate1").GetComponent<Text>().text = Singleton<TaskData>.Instance.GetDpsAddRatio() * 100d + "%";
            gameObject.transform.Find("infoPanel/rate2").GetComponent<Text>().text = Singleton<TaskData>.Instance.GetDpsAddRatio() * 100d + "%";
        }

        private void FillRefreshInfo()
        {
            // The refresh limit comes from a config string. int.Parse throws if that string is not
            // a plain integer.
            int maxTimes = int.Parse(GameConst_info.GetString("REFRESH_TASK_TIMES", null));
            gameObject.transform.Find("infoPanel/txtTimes").GetComponent<Text>().text = Singleton<TaskData>.Instance.GetRefreshTimes() + " / " + maxTimes;
            // A refresh is offered only when every task is finished and the used count is below
            // the limit. With a limit of 3, a used count of 2 allows it and a used count of 3 does
            // not.
            bool canRefresh = Singleton<TaskData>.Instance.IsFinishAllTask() && Singleton<TaskData>.Instance.GetRefreshTimes() < maxTimes;
            gameObject.transform.Find("descPanel").gameObject.SetActive(!canRefresh);
            gameObject.transform.Find("gotPanel").gameObject.SetActive(canRefresh);
            if (canRefresh)
            {
                int cost = int.Parse(GameConst_info.GetString("REFRESH_TASK_COST", null));
                // The panel is shown whenever a refresh is allowed. The button stays clickable
                // only while the player has at least the configured cost.
                gameObject.transform.Find("gotPanel/Button").GetComponent<Button>().interactable = Singleton<MoneyData>.Instance.GetMoney() >= cost;
            }
        }

        private void OnRefreshTask()
        {
            SoundManager.Instance.PlayOneShot("ui_refresh");
            cs.C2S_TaskRefresh request = new cs.C2S_TaskRefresh
            {
                oseq = Singleton<NetManager>.Instance.oseq,
                tm = Singleton<NetManager>.Instance.time
            };
            Singleton<NetManager>.Instance.Send<cs.C2S_TaskRefresh>(request);
            Singleton<PopManager>.Instance.ShowWaiting();
        }

        public void on_S2C_TaskRefresh(cs.S2C_TaskRefresh data)
        {
            Singleton<PopManager>.Instance.CloseWaiting();
            int cost = int.Parse(GameConst_info.GetString("REFRESH_TASK_COST", null));
            // Local state changes only if the server returns 0 and CostMoney succeeds. After that,
            // the cost is deducted here, the counters go up, and the task list is replaced with
            // the server's list.
            if (data.ret == 0 && Singleton<MoneyData>.Instance.CostMoney(cost))
            {
                Singleton<TaskData>.Instance.AddRefreshTimes();
                Singleton<ShopData>.Instance.AddRefreshTaskCount();
                GlobalVar.Me.taskData.taskInfos.Clear();
                foreach (cs.TaskUnitInfo info in data.taskInfos)
                {
                    GlobalVar.Me.taskData.taskInfos.Add(info);
                }
                // The timer is stopped before the rows are rebuilt, so FillProgress does not run
                // while the list is being rebuilt.
                if (_timer != null)
                {
                    _timer.Stop();
                }
                // This is set before SetDatas, so the rebuilt rows play the flip animation as they
                // are filled.
                needRotate = true;
                FillRefreshInfo();
                scrollViewAsync.RemoveAll();
                int count = GlobalVar.Me.taskData.taskInfos.Count;
                scrollViewAsync.SetDatas(1, count);
                // The existing timer is reused if it still exists; it is registered again only if
                // TimeUtils no longer holds it.
                if (_timer == null)
                {
                    _timer = Singleton<TimeUtils>.Instance.SetTimer(gameObject, dTimes, new Timer.CallBack(FillProgress), true);
                }
                else if (!Singleton<TimeUtils>.Instance.HaveTimer(_timer))
                {
                    Singleton<TimeUtils>.Instance.AddTimer(_timer);
                }
            }
        }

        private void OnNxtDayRefreshTask()
        {
            // This runs on the day-change event. It resets the refresh count and then redraws the
            // list in the same order as the server-refresh path, without touching money or the
            // task list.
            Singleton<TaskData>.Instance.ResetRefreshTimes();
            if (_timer != null)
            {
                _timer.Stop();
            }
            needRotate = true;
            FillRefreshInfo();
            scrollViewAsync.RemoveAll();
            int count = GlobalVar.Me.taskData.taskInfos.Count;
            scrollViewAsync.SetDatas(1, count);
            if (_timer == null)
            {
                _timer = Singleton<TimeUtils>.Instance.SetTimer(gameObject, dTimes, new Timer.CallBack(FillProgress), true);
            }
            else if (!Singleton<TimeUtils>.Instance.HaveTimer(_timer))
            {
                Singleton<TimeUtils>.Instance.AddTimer(_timer);
            }
        }

        private void InitTaskList()
        {
            GameObject list = gameObject.transform.Find("list").gameObject;
            scrollViewAsync = list.AddComponent<ScrollViewAsync>();
            scrollViewAsync.SetCols(1);
            int count = GlobalVar.Me.taskData.taskInfos.Count;
            // Ids are used as 1-based indexes into taskInfos, as FillTaskUnit, GetPowerById and
            // FillProgress read taskInfos[id - 1].
            scrollViewAsync.SetDatas(1, count);
            scrollViewAsync.SetProfab((GameObject)GameUtils.LoadObject("UI/Task/", "TaskUnit"));
            scrollViewAsync.SetHandler(new ScrollViewAsync.Handler(FillTaskUnit));
            scrollViewAsync.SetCompare(new ScrollViewAsync.Compare(Compare));
            // The list is sorted with Compare. Higher status groups rank first, and within a group
            // the higher id ranks first.
            scrollViewAsync.Sort(false);
            _timer = Singleton<TimeUtils>.Instance.SetTimer(gameObject, dTimes, new Timer.CallBack(FillProgress), true);
        }

        public int Compare(object id1, object id2)
        {
            int power1 = GetPowerById(id1);
            int power2 = GetPowerById(id2);
            // This sorts in descending order of power. For example, id 3 with status 2 has power
            // 2003 and id 5 with status 1 has power 1005, so Compare(3, 5) gives -998.
            return power2 - power1;
        }

        private int GetPowerById(object oId)
        {
            int power = 0;
            // The object must be a boxed int from 1 to taskInfos.Count. Any other value throws,
            // either on the cast or on the list index.
            int id = (int)oId;
            cs.TaskUnitInfo info = GlobalVar.Me.taskData.taskInfos[id - 1];
            // Status 2 ranks above status 1, and adding the id keeps ids within a group apart. Any
            // other status gets 0, so all such tasks tie.
            if (info.status == 1)
            {
                power = id + 1000;
            }
            else if (info.status == 2)
            {
                power = id + 2000;
            }
            return power;
        }

        private void FillProgress(int times)
        {
            int count = GlobalVar.Me.taskData.taskInfos.Count;
            // The loop runs over 1-based ids. GetUnit may return no object for rows that do not
            // exist, and those are skipped.
            for (int i = 1; i <= count; i++)
            {
                GameObject unit = scrollViewAsync.GetUnit(i);
                if (unit)
                {
                    cs.TaskUnitInfo info = GlobalVar.Me.taskData.taskInfos[i - 1];
                    Task_info taskInfo = Task_info.Get(info.id);
                    // Only the progress text is refreshed here. The slider, buttons and status-3
                    // text are left as FillTaskUnit set them.
                    unit.transform.Find("txtProgress").GetComponent<Text>().text = info.num + "/" + taskInfo.goal;
                }
            }
        }

        /// <summary>
        /// The scroll view calls this for each row it fills, and on_S2C_TaskGetReward calls it
        /// directly. Either way, every part of the row is reset from the current task data.
        /// </summary>
        private void FillTaskUnit(GameObject unit, object id)
        {
            RotateUnit(unit);
            int index = (int)id;
            cs.TaskUnitInfo info = GlobalVar.Me.taskData.taskInfos[index - 1];
            Task_info taskInfo = Task_info.Get(info.id);
            unit.transform.Find("Panel_icon/imgIcon").GetComponent<Image>().sprite = GameUtils.LoadSprite(taskInfo.icon);
            unit.transform.Find("imgReward").GetComponent<Image>().sprite = GameUtils.LoadSprite(taskInfo.item.ico);
            unit.transform.Find("txtName").GetComponent<Text>().text = Singleton<LangData>.Instance.Get("task_info_name_" + info.id);
            unit.transform.Find("txtDesc").GetComponent<Text>().text = Singleton<LangData>.Instance.Get("task_info_desc_" + info.id);
            unit.transform.Find("txtProgress").GetComponent<Text>().text = info.num + "/" + taskInfo.goal;
            // A SliderComp is added the first time a row instance is filled. After that the
            // existing one is reused.
            SliderComp slider = UIPanel.FindObject(unit, "slider").GetComponent<SliderComp>();
            if (slider == null)
            {
                slider = UIPanel.FindObject(unit, "slider").AddComponent<SliderComp>();
            }
            // Progress is a float ratio, so 3 out of a goal of 10 gives 0.3.
            float progress = info.num * 1f / taskInfo.goal;
            slider.value(progress);
            unit.transform.Find("txtReward").GetComponent<Text>().text = GetRewardDesc(taskInfo.item);
            // Status 3 forces the progress text to goal/goal, shows Button_1 in place of Button,
            // and turns off the slider effect.
            if (info.status == 3)
            {
                unit.transform.Find("txtProgress").GetComponent<Text>().text = taskInfo.goal + "/" + taskInfo.goal;
                unit.transform.Find("Button").gameObject.SetActive(false);
                unit.transform.Find("Button_1").gameObject.SetActive(true);
                slider.enabledEffect(false);
            }
            else
            {
                unit.transform.Find("Button").gameObject.SetActive(true);
                unit.transform.Find("Button_1").gameObject.SetActive(false);
                if (info.status == 2)
                {
                    unit.transform.Find("Button").GetComponent<Button>().interactable = true;
                    // The claim button is bound to this row's index each time the row is filled.
                    UIPanel.BindListener(unit.transform.Find("Button"), new Action(() =>
                    {
                        OnGetReward(index);
                    }));
                }
                else
                {
                    unit.transform.Find("Button").GetComponent<Button>().interactable = false;
                }
            }
        }

        private void RotateUnit(GameObject unit)
        {
            if (unit && needRotate)
            {
                float rated = 0f;
                LeanTween.value(unit, 0f, 360f, 0.5f).setOnUpdate(new Action<float>(val =>
                {
                    // LeanTween reports the running total angle. Only the change since the last
                    // update is applied, so the row turns exactly 360 degrees about X in all.
                    float delta = val - rated;
                    unit.transform.GetComponent<RectTransform>().Rotate(delta, 0f, 0f);
                    rated = val;
                })).setOnComplete(new Action(() =>
                {
                    // The first tween to finish clears the flag. Rows filled after that moment do
                    // not rotate.
                    needRotate = false;
                }));
            }
        }

        public string GetRewardDesc(ItemDetailInfo item)
        {
            string desc = string.Empty;
            // Money shows just its count text. A buff shows localized text only for ids 3 and 4.
            // Gold shows the item name, its count and a localized description. Any other type, or
            // any other buff id, gives an empty string.
            switch (item.type)
            {
                case cs.EM_ItemType.ITEM_MONEY:
                    desc = item.countDesc;
                    break;
                case cs.EM_ItemType.ITEM_BUFF:
                    if (item.id == 3)
                    {
                        desc = Singleton<LangData>.Instance.Get("client_lang_info_name_Task_Name_1") + " x " + item.countDesc + "  " + Singleton<LangData>.Instance.Get("client_lang_info_name_Task_Desc_1");
                    }
                    if (item.id == 4)
                    {
                        desc = Singleton<LangData>.Instance.Get("client_lang_info_name_Task_Name_2") + " x " + item.countDesc + "  " + Singleton<LangData>.Instance.Get("client_lang_info_name_Task_Desc_2");
                    }
                    break;
                case cs.EM_ItemType.ITEM_GOLD:
                    desc = item.name + " x " + item.countDesc + "  " + Singleton<LangData>.Instance.Get("client_lang_info_name_Task_Desc_3");
                    break;
            }
            return desc;
        }

        private void OnGetReward(int index)
        {
            SoundManager.Instance.PlayOneShot("ui_reward_get");
            // The index is stored so the reply handler can find this row. A second claim sent
            // before the reply arrives overwrites it.
            sIndex = index;
            cs.TaskUnitInfo info = GlobalVar.Me.taskData.taskInfos[index - 1];
            BigInteger gold = Singleton<MoneyData>.Instance.GetGold();
            // The current gold is sent as text, made with ToEString, along with the task id.
            string goldText = gold.ToEString();
            cs.C2S_TaskGetReward request = new cs.C2S_TaskGetReward
            {
                oseq = Singleton<NetManager>.Instance.oseq,
                tm = Singleton<NetManager>.Instance.time,
                id = info.id,
                t_gold = goldText
            };
            Singleton<NetManager>.Instance.Send<cs.C2S_TaskGetReward>(request);
            Singleton<PopManager>.Instance.ShowWaiting();
        }

        public void on_S2C_TaskGetReward(cs.S2C_TaskGetReward data)
        {
            Singleton<PopManager>.Instance.CloseWaiting();
            // If the result is not 0, only the waiting popup is closed. The row and info panels
            // stay as they were.
            if (data.ret != 0)
            {
                return;
            }
            cs.TaskUnitInfo info = GlobalVar.Me.taskData.taskInfos[sIndex - 1];
            Task_info taskInfo = Task_info.Get(info.id);
            // The reward items of the claimed task are shown in a UIItemsTip panel.
            this.PushPanel<UIItemsTip>(new object[] { ItemUtils.GetItemDetailInfos(taskInfo.item_info), null });
            // Only the claimed row is redrawn, not the whole list. The info panels are redrawn
            // too, because a claim can change the attack rate and whether a refresh is available.
            FillTaskUnit(scrollViewAsync.GetUnit(sIndex), sIndex);
            FillATKRateInfo();
            FillRefreshInfo();
            Singleton<EventManager>.Instance.Dispatch(EM_Event.EVT_TASK_STATE_CHANGE, null);
        }
    }
}

/*
 * Shows the weapon task list in a one-column async scroll view. OnInit plays the open sound,
 * subscribes to the task refresh event and builds the list. Each row is filled by FillTaskUnit
 * from the static task table (WeaponTask_info) and the player's task state (WeaponTaskData), and
 * rows are ordered by Compare. Claiming a reward sends a request and shows a waiting popup;
 * on_S2C_WeaponTaskGetReward closes it, shows the items and refills that row. A refresh sets
 * needRotate so refilled rows spin once.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using cs;

namespace Tornevex
{
    public class UIWeaponTask : UIPanel
    {
        private ScrollViewAsync scrollViewAsync;
        /// <summary>
        /// Set by the refresh handler and read by RotateUnit; cleared when a row's spin tween
        /// completes.
        /// </summary>
        bool needRotate;

        public UIWeaponTask()
        {

        }

        protected override void InitPrefabPath()
        {
            this.prefab_path = "UI/Weapon/";
            this.prefab_name = "UIWeaponTask";
        }

        protected override void BindListeners()
        {
            this.BindListener("btnClose", OnBtnClose, EventTriggerType.PointerClick);
            this.BindListener("zan/Button", OnBtnPJ);
        }

        protected override void OnStart()
        {
            Debuger.Log("[UIWeaponTask] OnStart");
        }

        public virtual void OnInit()
        {
            SoundManager.Instance.PlayOneShot("ui_view_open");
            Debuger.Log("[UIWeaponTask OnInit]");
            // The listener is registered against this panel's GameObject, and each refresh event
            // rebuilds the list.
            Singleton<EventManager>.Instance.AddListener(this.gameObject, EM_Event.EVT_WEAPON_TASK_REFRESH,
                (val) =>  {
                    OnNxtDayRefreshTask();
                });
            InitTaskList();
        } 

        #region btn
        private void OnBtnClose(BaseEventData eventData)
        {
            SoundManager.Instance.PlayOneShot("ui_view_close");
            this.CloseSelf();
        }

        private void OnBtnPJ()
        {
            Debuger.Log("去评价");
            Lorvoto.Lorvoto.Instance.Review();
        }
        #endregion
        private void OnNxtDayRefreshTask()
        {
            needRotate = true;
            // Clears the existing rows before setting the data again, with needRotate already set
            // so the refilled rows spin.
            scrollViewAsync.RemoveAll();
            scrollViewAsync.SetDatas(1, Singleton<WeaponTaskData>.Instance.GetTaskCount());
        }

        private void InitTaskList()
        {
            var obj = gameObject.transform.Find("list").gameObject;
            scrollViewAsync = obj.AddComponent<ScrollViewAsync>();
            // Builds the view from the current task count, the WeaponTaskUnit row prefab, the fill
            // handler and the Compare ordering, then sorts.
            scrollViewAsync.SetCols(1);
            scrollViewAsync.SetDatas(1, Singleton<WeaponTaskData>.Instance.GetTaskCount());
            scrollViewAsync.SetProfab(GameUtils.LoadObject("UI/Weapon/", "WeaponTaskUnit") as GameObject);
            scrollViewAsync.SetHandler(FillTaskUnit);
            scrollViewAsync.SetCompare(Compare);
            scrollViewAsync.Sort(false);
        }

        /// <summary>
        /// Returns a positive value when id2 has more power; e.g. id 3 with status 2 gives 2003, id
        /// 5 with status 1 gives 1005, so Compare(5, 3) returns 998.
        /// </summary>
        public int Compare(object id1, object id2)
        {
            var power1 = GetPowerById(id1);
            var power2 = GetPowerById(id2);
            return power2 - power1;
        }

        /// <summary>
        /// Status 1 maps to id + 1000 and status 2 to id + 2000, so every status 2 task outranks
        /// every status 1 task for ids below 1000; any other status, completed (3) included, maps
        /// to 0.
        /// </summary>
        private int GetPowerById(object oId)
        {
            var power = 0;
            int id = (int)oId;
            var data = Singleton<WeaponTaskData>.Instance.GetTaskInfoById(id);
            if (data.status == 1)
            {
                power = id + 1000;
            }
            else if (data.status == 2)
            {
                power = id + 2000;
            }
            return power;
        }

        /// <summary>
        /// Spins the row if a refresh is pending, then writes icon, reward, localized name and
        /// description, progress text and slider from the task table and the player's state for
        /// this id.
        /// </summary>
        private void FillTaskUnit(GameObject unit, object id)
        {
            RotateUnit(unit);
            int index = (int)id;
            var data = WeaponTask_info.Get(index);
            var dataTest = Singleton<WeaponTaskData>.Instance.GetTaskInfoById(index);
            unit.transform.Find("Panel_icon/imgIcon").GetComponent<Image>().sprite = GameUtils.LoadSprite(data.icon);
            unit.transform.Find("imgReward").GetComponent<Image>().sprite = GameUtils.LoadSprite(data.item.ico);
            unit.transform.Find("txtName").GetComponent<Text>().text = Singleton<LangData>.Instance.Get("weapon_task_info_name_" + index);
            unit.transform.Find("txtDesc").GetComponent<Text>().text = Singleton<LangData>.Instance.Get("weapon_task_info_desc_" + index);
            unit.transform.Find("txtReward").GetComponent<Text>().text = " x " + data.item.countDesc;
            unit.transform.Find("txtProgress").GetComponent<Text>().text = dataTest.num + "/" + data.goal;

            // Adds a SliderComp to the row's slider object when it does not have one yet.
            var slider = FindObject(unit, "slider").GetComponent<SliderComp>();
            if (slider == null)
            {
                slider = FindObject(unit, "slider").AddComponent<SliderComp>();
            }
            // Progress fraction as a float; e.g. 7 of 10 gives 0.7.
            var value = dataTest.num * 1f / data.goal;
            slider.value(value);

            // Status 3 shows full progress, hides Button and shows Button_1, and turns off the
            // slider effect.
            if (dataTest.status == 3)
            {
                unit.transform.Find("txtProgress").GetComponent<Text>().text = data.goal + "/" + data.goal;
                unit.transform.Find("Button").gameObject.SetActive(false);
                unit.transform.Find("Button_1").gameObject.SetActive(true);
                slider.enabledEffect(false);
            }
            else
            {
                unit.transform.Find("Button").gameObject.SetActive(true);
                unit.transform.Find("Button_1").gameObject.SetActive(false);
                // Only status 2 makes the claim button clickable and binds it to request this
                // task's reward; other statuses leave it disabled.
                if (dataTest.status == 2)
                {
                    unit.transform.Find("Button").GetComponent<Button>().interactable = true;
                    BindListener(unit.transform.Find("Button"), () =>
                    {
                        OnGetReward(index);
                    });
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
                // Tweens 0 to 360 over 0.5 seconds and rotates by the change since the last
                // update, so the row makes one full turn on x; updates at 0, 90 and 200 rotate 90
                // and then 110 degrees.
                float rated = 0;
                var value = LeanTween.value(unit, 0f, 360f,0.5f).setOnUpdate((float val) =>
                {
                    float offset = val - rated;
                    unit.transform.GetComponent<RectTransform>().Rotate(offset, 0, 0);
                    rated = val;
                }).setOnComplete(() =>
                {
                    // The flag is shared by all rows, so once any row's tween completes, rows
                    // filled after that no longer spin.
                    needRotate = false;
                });
            }
        }

        private void OnGetReward(int index)
        {
            SoundManager.Instance.PlayOneShot("ui_reward_get");
            // The request carries NetManager's current oseq and time along with the task id.
            var data = new C2S_WeaponTaskGetReward
            {
                oseq = Singleton<NetManager>.Instance.oseq,
                tm = Singleton<NetManager>.Instance.time,
                id = index
            };
            Singleton<NetManager>.Instance.Send(data);

            // The waiting popup stays until on_S2C_WeaponTaskGetReward closes it.
            Singleton<PopManager>.Instance.ShowWaiting();
        }

        public void on_S2C_WeaponTaskGetReward(S2C_WeaponTaskGetReward data)
        {
            Singleton<PopManager>.Instance.CloseWaiting();
            PushPanel<UIItemsTip>(ItemUtils.GetItemDetailInfos(data.items), null);
            // Refills the claimed task's row so it shows the updated status.
            FillTaskUnit(scrollViewAsync.GetUnit(data.id), data.id);
        }
    }
}

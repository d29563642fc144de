/*
 * Shows one mine's details and starts a challenge against it. OnInit stores the mine id and
 * callback and fills the static config fields once. It then hands ShowPlayerData to a timer, which
 * keeps the owner panel, the remaining or protection time and the fight button current.
 * ShowPlayerData also caches the owner record in _mineData. OnBtnFight reads that record to either
 * attack an empty mine at once or first request the owner's info; the reply opens the opponent
 * panel.
 */
using UnityEngine;
using UnityEngine.UI;
using cs;

namespace Tornevex
{
    public class MineDetail : UIPanel
    {
        /// <summary>
        /// Id of the shown mine. It stays -1 until OnInit runs and is sent as mine_id in the attack
        /// request.
        /// </summary>
        private int _mineId = -1;
        /// <summary>
        /// Owner record cached by each ShowPlayerData run. OnBtnFight treats null as an empty mine.
        /// </summary>
        private MineInfo _mineData;
        /// <summary>
        /// Called with 1 right after an empty-mine attack is sent, or passed on to UIOppDetail for
        /// an occupied mine.
        /// </summary>
        private UIPVPFight.CallBack _callback;
        protected override void InitPrefabPath()
        {
            this.prefab_path = "UI/Mine/";
            this.prefab_name = "MineDetail";
        }

        //绑定监听事件
        protected override void BindListeners()
        {
            this.BindListener("panelDetail/btnFight", this.OnBtnFight);
            this.BindListener("panelDetail/btnCancel", this.OnBtnClose);
            this.BindListener("panelDetail/btnClose", this.OnBtnClose);
        }

        protected override void OnStart()
        {
            Debuger.Log("[MineDetail] OnStart");
            // This first state depends only on the attack count. ShowPlayerData recomputes it and
            // disables the button while the owner is protected.
            this.FindComponent<Button>("panelDetail/btnFight").interactable = Singleton<MineData>.Instance.GetLeftAttackTimes() > 0;
        }

        public virtual void OnInit(int mineId, UIPVPFight.CallBack callback)
        {
            Debuger.Log("[MineDetail OnInit]" + mineId);
            _mineId = mineId;
            _callback = callback;
            ShowConfigData(mineId);
            //定时获取矿主数据，更新统治时间
            Singleton<TimeUtils>.Instance.SetTimer(this.gameObject, 1, ShowPlayerData, true).Triggle();
        }

        private void ShowConfigData(int mineId)
        {
            MineDef_info mineInfo = Singleton<MineData>.Instance.GetMineInfoById(mineId);
            // The value from GetMineProduct is multiplied by 60 before going into the per-hour
            // text, so 5 is shown as 300.
            int product = Singleton<MineData>.Instance.GetMineProduct(mineId) * 60;
            int times = Singleton<MineData>.Instance.GetLeftAttackTimes();
            // The name key uses the mine's level, not its id, so mines of the same level share a
            // name.
            this.SetTextValue("panelDetail/panelNew/txtMineName", Singleton<LangData>.Instance.Get("mine_def_info_name_" + mineInfo.level));
            this.SetTextValue("panelDetail/panelNew/txtChanliang", string.Format(Singleton<LangData>.Instance.Get("client_lang_info_name_Mine_ProductPerHour"), product));

            this.SetImage("panelDetail/panelNew/imgMIne", mineInfo.icon);
            this.SetTextValue("panelDetail/txtFightTimes", times);
        }

        private void ShowPlayerData(int times)
        {
            _mineData = Singleton<MineData>.Instance.GetMineDataById(_mineId);
            // An owner counts only while end_time is after server time. A missing or expired
            // record shows the empty panel instead.
            bool hasPlayer = _mineData != null && _mineData.end_time > Singleton<TimeUtils>.Instance.serverTime;
            this.FindObject("panelDetail/panelPlayer").SetActive(hasPlayer);
            this.FindObject("panelDetail/panelEmpty").SetActive(!hasPlayer);

            if (hasPlayer)
            {
                this.SetTextValue("panelDetail/panelPlayer/playerName", _mineData.player_name);
                this.SetTextValue("panelDetail/panelPlayer/guildName", _mineData.guild_name);
                // A player without a guild has the flag hidden; otherwise the flag sprite path is
                // built from guild_flag.
                if (_mineData.guild_name == string.Empty)
                {
                    this.FindObject("panelDetail/panelPlayer/guildIcon").SetActive(false);
                }
                else
                {
                    this.SetImage("panelDetail/panelPlayer/guildIcon", "UGUI/UI/Guild/flag/guild_" + _mineData.guild_flag);
                }
                this.SetTextValue("panelDetail/panelPlayer/txtZhanli", _mineData.fight_value);
                //根据保护时间切换显示
                var protectTime = _mineData.protect_time - Singleton<TimeUtils>.Instance.serverTime;
                // With protect_time 1030, end_time 1600 and server time 1000, protectTime is 30,
                // so the protection branch shows 30 and the fight button is disabled.
                var leftTime = _mineData.end_time - Singleton<TimeUtils>.Instance.serverTime;
                if (protectTime > 0)
                {
                    this.FindObject("panelDetail/panelPlayer/imgTime").SetActive(false);
                    this.FindObject("panelDetail/panelPlayer/imgProtectTime").SetActive(true);
                    this.SetTextValue("panelDetail/panelPlayer/txtTime", GameUtils.Sec2HMS(protectTime));
                    this.FindComponent<Button>("panelDetail/btnFight").interactable = false;
                    this.FindObject("panelDetail/titleFightTimes").SetActive(false);
                    this.FindObject("panelDetail/txtFightTimes").SetActive(false);
                    this.FindObject("panelDetail/txtProtectDesc").SetActive(true);
                }
                else
                {
                    this.FindObject("panelDetail/panelPlayer/imgTime").SetActive(true);
                    this.FindObject("panelDetail/panelPlayer/imgProtectTime").SetActive(false);
                    this.SetTextValue("panelDetail/panelPlayer/txtTime", GameUtils.Sec2HMS(leftTime));
                    this.FindComponent<Button>("panelDetail/btnFight").interactable = Singleton<MineData>.Instance.GetLeftAttackTimes() > 0;
                    this.FindObject("panelDetail/titleFightTimes").SetActive(true);
                    this.FindObject("panelDetail/txtFightTimes").SetActive(true);
                    this.FindObject("panelDetail/txtProtectDesc").SetActive(false);
                }
            }
            else
            {
                // For an empty mine, only the remaining attack count gates the fight button.
                this.FindComponent<Button>("panelDetail/btnFight").interactable = Singleton<MineData>.Instance.GetLeftAttackTimes() > 0;
                this.FindObject("panelDetail/titleFightTimes").SetActive(true);
                this.FindObject("panelDetail/txtFightTimes").SetActive(true);
                this.FindObject("panelDetail/txtProtectDesc").SetActive(false);
            }
        }

        private void OnBtnFight()
        {
            SoundManager.Instance.PlayOneShot("ui_common_click");

            // This repeats ShowPlayerData's emptiness test and adds player_id 0, so a mine that
            // expired since the last tick is attacked as empty.
            if (_mineData == null || _mineData.player_id == 0 || _mineData.end_time <= Singleton<TimeUtils>.Instance.serverTime)
            {
                //挑战空矿
                C2S_MineAttack param = new C2S_MineAttack()
                {
                    oseq = Singleton<NetManager>.Instance.oseq,
                    tm = Singleton<NetManager>.Instance.time,

                    mine_id = _mineId,
                    player_id = 0
                };
                // The request is sent before the panel closes, and the callback gets 1 only after
                // closing.
                Singleton<NetManager>.Instance.Send<C2S_MineAttack>(param);

                this.OnBtnClose();
                _callback(1);
            }
            else
            {
                // Nothing is attacked yet; the flow continues when the reply reaches
                // on_S2C_ArenaLoadPlayerInfo.
                RequestPlayerInfo();
            }
        }

        #region Request Player Info

        private void RequestPlayerInfo()
        {
            C2S_ArenaLoadPlayerInfo param = new C2S_ArenaLoadPlayerInfo()
            {
                oseq = Singleton<NetManager>.Instance.oseq,
                tm = Singleton<NetManager>.Instance.time,

                player_id = _mineData.player_id
            };
            Singleton<NetManager>.Instance.Send<C2S_ArenaLoadPlayerInfo>(param);
        }

        public void on_S2C_ArenaLoadPlayerInfo(S2C_ArenaLoadPlayerInfo data)
        {
            // UIOppDetail gets, in this order, the fight type, the returned player info, the
            // original callback and the mine id.
            GlobalVar.LayerUI.PushPanel<UIOppDetail>(new object[] { EM_FightType.MINE, data.player_info, _callback, _mineId });
            this.OnBtnClose();
        }

        #endregion

        /// <summary>
        /// Shared by the cancel and close buttons and by both fight paths, so every exit plays the
        /// close sound.
        /// </summary>
        private void OnBtnClose()
        {
            SoundManager.Instance.PlayOneShot("ui_view_close");
            this.CloseSelf();
        }

    }
}

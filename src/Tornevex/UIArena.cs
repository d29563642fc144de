/*
 * The arena screen. OnInit asks the server for arena data and shows a waiting popup. The reply,
 * on_S2C_ArenaLoadInfo, stores the data, fills twenty fixed player rows and the player's own
 * stats, and resets the scroll visibility helper. Rows 1 to 10 show the top-ten list and rows 11
 * to 20 show opponents, both resolved through GetPlayer. Clicking a row requests that player's
 * details, and the reply opens a detail panel that can start a fight. Results return through
 * onFightEnd (local) and on_S2C_ArenaPK (server), which reloads arena data. Row models are built
 * and destroyed as rows scroll in and out of view.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Linq;
using cs;
namespace Tornevex
{
    public class UIArena : UIPanel
    {
        /// <summary>
        /// Latest server arena data, null until the first load reply arrives; GetPlayer returns
        /// null for every row while it is null.
        /// </summary>
        private S2C_ArenaLoadInfo _arenaInfo;
        /// <summary>
        /// Written by OnClickRankUnit when a details request is sent and read when the reply
        /// arrives, so it always reflects the most recent click.
        /// </summary>
        private bool _canFight = true;
        /// <summary>
        /// Rank remembered at start and after every fight; onFightEnd compares the new rank against
        /// it to decide on the rank-up popup.
        /// </summary>
        private int _curRank;
        /// <summary>
        /// Row objects keyed 1 to 20 by row number, the same numbering GetPlayer and the RawImage
        /// node names use.
        /// </summary>
        private Dictionary<int, GameObject> _playerUnits;
        /// <summary>
        /// Found or added in InitRankList, which must run before on_S2C_ArenaLoadInfo calls Reset
        /// on it.
        /// </summary>
        private ScrollUnitVisible _unitVisible;
        // Use this for initialization
        protected override void InitPrefabPath()
        {

            prefab_path = "UI/Arena/";
            prefab_name = "UIArena";
        }

        protected override void BindListeners()
        {

            //绑定按钮
            BindListener("btnClose", OnBtnClose);
            BindListener("btnRecord", OnBtnRecord);
            BindListener("btnShop", OnBtnShop);
            BindListener("panelInfo/panelReward/btnGet", OnBtnGet);
            BindListener("panelInfo/btnSupply", OnBtnBuyTimes);

        }

        protected override void OnStart()
        {
            Debuger.Log("[UIArena] OnStart");
            // Turns the PVE camera off while the arena is open; OnDestory turns it back on.
            Singleton<FightManager>.Instance.PVESetCameraEnabled(false);

            {
                ScrollViewAsync.ScrollToBottom(FindComponent<ScrollRect>("playerList"));
                _curRank = Singleton<ArenaData>.Instance.GetRank();

                _playerUnits = new Dictionary<int, GameObject>();
                // Each row's RawImage child is moved up to sit directly under Content and renamed
                // RawImage plus the row number. SetModelVisible can then find it by path from the
                // row number alone. For example, playerUnit7's child becomes Content/RawImage7.
                for (int i = 1; i <= 20; i++)
                {
                    _playerUnits[i] = FindObject("playerList/Viewport/Content/playerUnit" + i);
                    var modelNode = FindObject(_playerUnits[i], "RawImage");
                    modelNode.name = "RawImage" + i;
                    modelNode.transform.SetParent(FindObject("playerList/Viewport/Content").transform);
                }
            }
        }

        public virtual void OnInit()
        {
            Debuger.Log("[UIArena OnInit]");
            // The matching reply is on_S2C_ArenaLoadInfo, which closes the waiting popup opened
            // below.
            var cReqMsg = new C2S_ArenaLoadInfo();
            cReqMsg.oseq = Singleton<NetManager>.Instance.oseq;
            cReqMsg.tm = Singleton<NetManager>.Instance.time;
            Singleton<NetManager>.Instance.Send<C2S_ArenaLoadInfo>(cReqMsg);
            Singleton<PopManager>.Instance.ShowWaiting();
        }

        private void OnBtnClose()
        {
            SoundManager.Instance.PlayOneShot("ui_view_close");
            CloseSelf();
        }

        private void OnBtnRecord()
        {
            SoundManager.Instance.PlayOneShot("ui_common_click");
            PushPanel<UIFightRecords>(EM_FightType.ARENA, null);
        }

        private void OnBtnShop()
        {
            SoundManager.Instance.PlayOneShot("ui_common_click");
            PushPanel<UIShopArena>();
        }

        private void OnBtnGet()
        {
            SoundManager.Instance.PlayOneShot("ui_common_click");
            // The reward is granted and shown locally from the old rank's reward entry before the
            // server request is sent. ShowMyInfo then re-reads the reward state to disable the get
            // button.
            var items = ArenaReward_info.GetByRank(Singleton<ArenaData>.Instance.GetOldRank()).items;
            ItemUtils.AddItems(items);
            PushPanel<UIItemsTip>(items, null);
            Singleton<ArenaData>.Instance.SetRewardState(false);
            ShowMyInfo();

            var cReqMsg = new C2S_ArenaGetReward();
            cReqMsg.oseq = Singleton<NetManager>.Instance.oseq;
            cReqMsg.tm = Singleton<NetManager>.Instance.time;
            Singleton<NetManager>.Instance.Send<C2S_ArenaGetReward>(cReqMsg);
        }

        private void OnBtnBuyTimes()
        {
            SoundManager.Instance.PlayOneShot("ui_common_click");
            // ShowMyInfo is passed as the callback so the fight and buy counts refresh once the
            // reset finishes.
            Singleton<ArenaData>.Instance.ResetTimes(ShowMyInfo);
        }

        private void InitRankList()
        {
            // Row numbers 1 to 10 map through GetPlayer to top10list entries 0 to 9.
            for (int rank = 1; rank <= 10; rank++)
            {
                var unit = _playerUnits[rank];
                SetTopUnit(unit, rank);
            }

            // Row numbers 11 to 20 map through GetPlayer to opplist entries 0 to 9.
            for (var arenaRank = 11; arenaRank <= 20; arenaRank++)
            {
                var unit = _playerUnits[arenaRank];
                SetRankUnit(unit, arenaRank);
            }

            _unitVisible = FindObject("playerList").GetComponent<ScrollUnitVisible>();
            // The visibility callback is hooked only when the component is first added; later
            // loads reuse the same component and callback.
            if (_unitVisible == null)
            {
                _unitVisible = FindObject("playerList").AddComponent<ScrollUnitVisible>();
                _unitVisible.VisibleCallback = SetModelVisible;
            }
        }

        private void OnClickRankUnit(PlayerSimpleInfo simpleInfo, bool isOpp)
        {
            SoundManager.Instance.PlayOneShot("ui_card_click");
            var myId = Singleton<PlayerData>.Instance.GetId();
            var isMe = simpleInfo.id == myId;
            var cReqMsg = new C2S_ArenaLoadPlayerInfo();
            cReqMsg.oseq = Singleton<NetManager>.Instance.oseq;
            cReqMsg.tm = Singleton<NetManager>.Instance.time;
            cReqMsg.player_id = simpleInfo.id;
            cReqMsg.rank = simpleInfo.rank;
            Singleton<NetManager>.Instance.Send<C2S_ArenaLoadPlayerInfo>(cReqMsg);
            Singleton<PopManager>.Instance.ShowWaiting();
            // Fighting is allowed only from an opponent row that is not the local player. A
            // top-ten click passes isOpp false, so it never allows a fight.
            _canFight = isOpp && !isMe;
        }

        private void SetTopUnit(GameObject unit, int index)
        {
            var simpleInfo = GetPlayer(index);
            if (simpleInfo == null)
            {
                Debuger.Log("simpleInfo==null" + index);
                return;
            }
            // The localized name overwrites the name stored in the server data, and the row shows
            // that same object.
            simpleInfo.name = Singleton<LangData>.Instance.GetServerLang(simpleInfo.name);
            SetTextValue(unit, "name", simpleInfo.name);
            SetTextValue(unit, "rank", simpleInfo.rank);
            // The listener captures this row's data, so a click requests that player with isOpp
            // false.
            BindListener(unit, () => { OnClickRankUnit(simpleInfo,false); });

        }

        private void SetRankUnit(GameObject unit, int index)
        {
            var simpleInfo = GetPlayer(index);
            if (simpleInfo == null)
                return;
            simpleInfo.name = Singleton<LangData>.Instance.GetServerLang(simpleInfo.name);
            SetTextValue(unit, "name", simpleInfo.name);
            SetTextValue(unit, "rank", simpleInfo.rank);

            // The local player's row is tinted cyan (0,1,1). Every other row is set back to white,
            // because the same row objects are refilled on every reload.
            if (simpleInfo.id == Singleton<PlayerData>.Instance.GetId())
            {
                FindComponent<Text>(unit, "name").color = new Color(0, 1, 1);
                FindComponent<Text>(unit, "rank").color = new Color(0, 1, 1);
            }
            else
            {
                FindComponent<Text>(unit, "name").color = Color.white;
                FindComponent<Text>(unit, "rank").color = Color.white;
            }
            BindListener(unit, () => { OnClickRankUnit(simpleInfo,true); });
        }

        private void ShowRanUnitModel(ModelRole role, PlayerSimpleInfo simpleInfo)
        {
            var fashionInfo = Fashion_info.Get(simpleInfo.fashion_id, false);
            var weaponInfo = Weapon_info.Get(simpleInfo.weapon_advance_level);
            var horseInfo = Horse_info.Get(simpleInfo.horse_advance_level);

            var bodyPath = fashionInfo.m3d;
            var weaponPath = weaponInfo.m3d;
            var handPath = fashionInfo.weapon_m3d;

            // A missing horse entry leaves both horse paths empty rather than skipping SetUp.
            var horsePath = horseInfo != null ? horseInfo.m3d : string.Empty;
            var horseHandlePath = horseInfo != null ? horseInfo.weapon_m3d : string.Empty;

            role.SetUp(10, 1, bodyPath, weaponPath, handPath, horsePath, horseHandlePath, true, null, true);

            role.SetOrthographicSize(2.2f);
            role.gameObject.SetActive(true);
        }

        private void SetModelVisible(GameObject unit, bool isVisible)
        {
            // Called by ScrollUnitVisible; objects not named playerUnit, such as the moved
            // RawImage nodes, are ignored.
            if (!unit.name.Contains("playerUnit"))
                return;

            // The name suffix is the row number. For example, "playerUnit13" gives "13", which
            // selects node RawImage13 and GetPlayer(13), that is opplist[2].
            string unitIndex = unit.name.Substring("playerUnit".Length);

            //隐藏
            var node_playerHead = FindObject("playerList/Viewport/Content/RawImage" + unitIndex).GetComponent<ModelRole>();
            // An existing model is destroyed on both show and hide, so every show builds a fresh
            // ModelRole.
            if (node_playerHead != null)
            {
                node_playerHead.gameObject.SetActive(isVisible);
                GameUtils.DestroyImmediate(node_playerHead);
            }


            // A new model is added only when the row becomes visible and GetPlayer has data for
            // it.
            if (isVisible)
            {
                var index = int.Parse(unitIndex);
                var simpleInfo = GetPlayer(index);
                if (simpleInfo == null)
                    return;
                var role = FindObject("playerList/Viewport/Content/RawImage" + unitIndex).AddComponent<ModelRole>();
                role.raycastTarget = false;
                ShowRanUnitModel(role, simpleInfo);
            }
        }

        private void ShowMyInfo()
        {
            SetTextValue("panelInfo/txtFightTimes", Singleton<ArenaData>.Instance.fightTimes);
            SetTextValue("panelInfo/txtBuyTimes", Singleton<ArenaData>.Instance.GetBuyTimes());
            SetTextValue("panelInfo/txtRank", Singleton<ArenaData>.Instance.GetRank());
            SetTextValue("panelInfo/txtRankOld", Singleton<ArenaData>.Instance.GetOldRank());

            // The reward shown and claimed comes from the old rank, not the current one.
            var reward = ArenaReward_info.GetByRank(Singleton<ArenaData>.Instance.GetOldRank());
            if (reward != null)
            {
                FindObject("panelInfo/panelReward").SetActive(true);
                List<ItemDetailInfo> rewardList = reward.items;
                // The reward panel reads exactly the first two reward items, so a reward entry
                // here needs at least two.
                SetTextValue("panelInfo/panelReward/txtReward1", rewardList[0].count);
                SetTextValue("panelInfo/panelReward/txtReward2", rewardList[1].count);
                SetImage("panelInfo/panelReward/imgReward1", rewardList[0].ico);
                SetImage("panelInfo/panelReward/imgReward2", rewardList[1].ico);
            }
            else
            {
                FindObject("panelInfo/panelReward").SetActive(false);
            }
            FindComponent<Button>("panelInfo/panelReward/btnGet").interactable = Singleton<ArenaData>.Instance.RewardNotGet();
            //次数用完，并且有购买次数
            FindComponent<Button>("panelInfo/btnSupply").gameObject.SetActive(Singleton<ArenaData>.Instance.fightTimes <= 0 && Singleton<ArenaData>.Instance.GetBuyTimes() > 0);
        }

        public void on_S2C_ArenaLoadInfo(S2C_ArenaLoadInfo data)
        {
            Singleton<PopManager>.Instance.CloseWaiting();
            _arenaInfo = data;
            // InitRankList must come first because it creates _unitVisible, which the next lines
            // use.
            InitRankList();
            ShowMyInfo();
            _unitVisible.Reset();
            _unitVisible.CheckAllUnits(false);
        }

        public void on_S2C_ArenaLoadPlayerInfo(S2C_ArenaLoadPlayerInfo data)
        {
            Singleton<PopManager>.Instance.CloseWaiting();
            // The detail panel receives onFightEnd as its result callback, and 1 or 0 from
            // _canFight.
            PushPanel<UIOppDetail>(EM_FightType.ARENA, data.player_info, new UIPVPFight.CallBack(onFightEnd), _canFight ? 1 : 0);
        }
        public void on_S2C_ArenaPK(S2C_ArenaPK data)
        {
            Debuger.Log("[竞技场]服务器结果:" + data.win);
            // Arena data is requested again so the rows pick up rank changes from this fight.
            var cReqMsg = new C2S_ArenaLoadInfo();
            cReqMsg.oseq = Singleton<NetManager>.Instance.oseq;
            cReqMsg.tm = Singleton<NetManager>.Instance.time;
            Singleton<NetManager>.Instance.Send<C2S_ArenaLoadInfo>(cReqMsg);

            // The fight count is lowered locally and shown right away, before the reload reply
            // arrives.
            Singleton<ArenaData>.Instance.fightTimes--;
            ShowMyInfo();
        }

        public void onFightEnd(int winType)
        {
            Debuger.Log("[竞技场]本地结果:" + winType);
            // winType 1 is a win. A smaller rank number is better: with _curRank 15 and a new rank
            // of 12, the popup shows 12.
            if (winType == 1)
            {

                var rank = Singleton<ArenaData>.Instance.GetRank();
                if (rank < _curRank)
                {
                    // This formatted text is only logged; the popup shows the localized string
                    // with the new rank.
                    var desc = string.Format("恭喜战胜了对手,天梯排名从{0}上升{1}", _curRank, rank);
                    GlobalVar.LayerPop.PushPanel<UISuccess>(Singleton<LangData>.Instance.Get("client_lang_info_name_Arena_Rank_Up", rank));
                    Debuger.Log(desc);

                }

            }
            // Updated after every fight, win or not, so the next comparison starts from the
            // current rank.
            _curRank = Singleton<ArenaData>.Instance.GetRank();
        }

        /// <summary>
        /// Maps a row number to a player. Rows 1 to 10 give top10list[index-1] and rows 11 to 20
        /// give opplist[index-11]. For example, 3 gives top10list[2] and 14 gives opplist[3]. It
        /// returns null with no data or when the list is shorter: with six opponents, rows 17 to 20
        /// give null.
        /// </summary>
        private PlayerSimpleInfo GetPlayer(int index)
        {
            var isOpp = false;
            if (index > 10)
            {
                index -= 10;
                isOpp = true;
            }
            index -= 1;
            if (_arenaInfo == null)
                return null;
            var playerList = isOpp ? _arenaInfo.opplist : _arenaInfo.top10list;
            if (playerList != null && index >= 0 && playerList.Count > index)
            {
                return playerList[index];
            }
            return null;
        }
        public override void OnDestory()
        {
            // Re-enables the PVE camera that OnStart turned off.
            Singleton<FightManager>.Instance.PVESetCameraEnabled(true);
        }
    }
}

/*
 * Plays back a PVP fight on a panel while the PVE fight is paused in the background. OnStart
 * builds the record log, both player panels and the PVPFight component, so it must run before
 * OnInit. OnInit assigns attacker and defender sides and seeds the fight. A repeating timer then
 * counts down before the fight starts. The fight's round, hurt and game-over callbacks drive the
 * HP displays and the log. Game over pushes a victory or fail panel, whose callback closes this
 * panel and resumes PVE.
 */
using UnityEngine;
using UnityEngine.UI;
using cs;

namespace Tornevex
{
    public class UIPVPFight : UIPanel
    {
        [XLua.CSharpCallLua]
        public delegate void CallBack(int result);

        private CallBack _callback;
        
        private PVPFight _fight;
        private long _seed;
        private PVPObject _me;
        private PVPObject _opp;

        /// <summary>
        /// Once set by the skip button, hurt tweens are no longer played.
        /// </summary>
        private bool _isSkip = false;
        private Timer _timer;

        private PVPRecord _recorder;

        /// <summary>
        /// Updated by every round callback and decides which side the _round properties return.
        /// </summary>
        private bool _fightAttackerRound = true;
        private bool _isGameOver;

        private FightLogDetailInfo _fightLogDetailInfo;

/// <summary>
/// _attacker and _defender stay fixed for the whole fight, while _roundAttacher and _roundDefender
/// swap each round. For example, if the local player defends and attacker_round is false,
/// _roundAttacher is _me.
/// </summary>
private PVPObject _attacker { get { return _me.isFightAttacker ? _me : _opp; } }
private PVPObject _defender { get { return !_me.isFightAttacker ? _me : _opp; } }
private PVPObject _roundAttacher { get { return _fightAttackerRound ? _attacker : _defender; } }
private PVPObject _roundDefender { get { return !_fightAttackerRound ? _attacker : _defender; } }

        protected override void InitPrefabPath()
        {
            prefab_path = "UI/PVPFight/";
            prefab_name = "UIPVPFight";
        }

        protected override void BindListeners()
        {
            this.BindListener("btnSkip", OnBtnSkip);
        }

        protected override void OnStart()
        {
            Debuger.Log("[UIPVPFight] OnStart");
            SoundManager.Instance.PlayMusic(MusicName.bgm_fight_pvp.ToString());


            Singleton<FightManager>.Instance.PVEToBackGroud();
            Singleton<FightManager>.Instance.PVEPanse();

            // Skip stays disabled until the countdown finishes and the fight starts.
            FindComponent<Button>("btnSkip").interactable = false;

            _recorder = new PVPRecord(FindObject("panelRecord"));
            _me = new PVPObject(FindObject("panelMe"));
            _opp = new PVPObject(FindObject("panelOpp"));

            Transform fightTra = gameObject.transform.Find("panelFight/RawImage");
            _fight = fightTra.gameObject.GetComponent<PVPFight>();
            _fight = _fight != null ? _fight : fightTra.gameObject.AddComponent<PVPFight>();
        }

        public virtual void OnInit(FightLogDetailInfo data, CallBack callback = null)
        {
            Debuger.Log("[UIPVPFight OnInit]");
            _fightLogDetailInfo = data;
            _callback = callback;
            _seed = data.random_seed;
            // The local player is the attacker only if the attacker's id matches theirs; in every
            // other case they are treated as the defender.
            _me.isFightAttacker = data.attackerRoleInfo.playerInfo.id == Singleton<PlayerData>.Instance.GetId();
            FightRoleInfo roleInfo = _me.isFightAttacker ? data.attackerRoleInfo : data.defenderRoleInfo;
            _me.SetServerInfo(roleInfo);
            _opp.isFightAttacker = !_me.isFightAttacker;
            _opp.SetServerInfo(_opp.isFightAttacker ? data.attackerRoleInfo : data.defenderRoleInfo);
            InitFight();
            InitUI();
        }

        private void InitFight()
        {
            // The last argument is true when the local player is the defender.
            _fight.SetUp(15, "pvp1", _seed, GetAttacker().pvpRoleInfo, GetDefender().pvpRoleInfo, !_me.isFightAttacker);
            _fight.Action_Round = OnActionRound;
            _fight.Action_Hurt = OnActionHurt;
            _fight.Action_GameOver = OnActionGameOver;
        }

        private void OnActionRound(PVPRoundInfo roundInfo)
        {
            // The round flag must be stored first, because the recorder and the card and HP
            // updates all read the _round properties.
            _fightAttackerRound = roundInfo.attacker_round;
            _recorder.RecordRound(_roundAttacher, _roundDefender, roundInfo);

            _roundAttacher.EffectCards(roundInfo.cards);
            _roundDefender.EffectCards(roundInfo.defencer_cards);
            _roundAttacher.ShowHp1(roundInfo.left_hp);
            _roundDefender.ShowHp1(roundInfo.defencer_left_hp);
        }

        private void OnActionHurt(float time)
        {
            if (_isSkip)
            {
                return;
            }
            _roundAttacher.TweenHp2(time);
            _roundDefender.TweenHp2(time);
        }

        private void OnActionGameOver(int result)
        {
            // Repeated game-over calls are ignored, so only one result panel is ever pushed.
            if (_isGameOver)
            {
                return;
            }
            _isGameOver = true;
            // A result of 1 counts for the attacker and 2 for the defender. For example, if the
            // local player defends and result is 2, isWin is true; a result of 0 is always a loss.
            bool isWin = (result == 1 && _me.isFightAttacker) || (result == 2 && !_me.isFightAttacker);
            if (isWin)
            {
                _recorder.RecordMsg(string.Format(Singleton<LangData>.Instance.Get("client_lang_info_name_PVP_Result_1"), new object[] { }));
            }
            else
            {
                _recorder.RecordMsg(string.Format(Singleton<LangData>.Instance.Get("client_lang_info_name_PVP_Result_2"), new object[] { }));
            }
            if (isWin)
            {
                PushPanel<UIPVPVictory>(new UIPVPVictory.CallBack(delegate () { OnClose(result); }));
            }
            else
            {
                PushPanel<UIPVPFail>(new UIPVPFail.CallBack(delegate () { OnClose(result); }));
            }
            // A mismatch with the server's result is only logged; the client result still decides
            // which panel is shown.
            if (_fightLogDetailInfo.win != result)
            {
                Debuger.LogWarningFormat("[前后端战斗结果不一致]server:{0}, client:{1}", _fightLogDetailInfo.win, result);
            }

        }

        private void InitUI()
        {
            // Repeats every 0.2 seconds until it is stopped in OnTimer.
            _timer = Singleton<TimeUtils>.Instance.SetTimer(gameObject, 0.2, OnTimer, true);

            _recorder.RecordMsg(Singleton<LangData>.Instance.Get("client_lang_info_name_PVP_CountDown") + ":" + 3);
        }

        private void OnTimer(int times)
        {
            // The first count (3) is logged in InitUI. While times is below 3 this logs 3 - times,
            // so times 1 and 2 show 2 and 1, and the next call starts the fight.
            if (times < 3)
            {
                _recorder.RecordMsg(Singleton<LangData>.Instance.Get("client_lang_info_name_PVP_CountDown") + ":" + (3 - times));
                return;
            }
            Singleton<TimeUtils>.Instance.StopTimer(_timer);
            _fight.StartUp(false);
            FindComponent<Button>("btnSkip").interactable = true;
        }

        private PVPObject GetAttacker()
        {
            return _me.isFightAttacker ? _me : _opp;
        }

        private PVPObject GetDefender()
        {
            return !_me.isFightAttacker ? _me : _opp;
        }

        private void OnBtnSkip()
        {
            // Skipping after game over is ignored, so Skip is never called on a finished fight.
            if (_isGameOver)
            {
                return;
            }
            _isSkip = true;
            _fight.Skip();
        }

        private void OnClose(int result)
        {
            // The caller's callback runs before the panel closes. PVE is then restored, undoing
            // the two calls made in OnStart.
            if (null != _callback)
            {
                _callback(result);
            }

            CloseSelf();

            Singleton<FightManager>.Instance.PVEToForceGround();
            Singleton<FightManager>.Instance.PVEResume();
        }
    }
}

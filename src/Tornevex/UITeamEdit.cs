/*
 * Lets the player build a team of up to five cards for one fight type, shows the team's combined
 * stats, and on confirm stores the team and sends it to the server. OnInit loads the saved team
 * into slot-keyed temporary state (guild war starts empty), then draws the five slots, the card
 * grid and the stat totals. Grid clicks toggle a card into the lowest free slot or out of its
 * slot. Slot clicks remove the card, and a long press on a slot opens card details. OK sends one
 * of three messages (altar defence, guild war or default), runs the callback and closes the panel.
 */
namespace Tornevex
{
    using cs;
    using System;
    using System.Collections.Generic;
    using UnityEngine;
    using UnityEngine.Events;
    using UnityEngine.EventSystems;
    using UnityEngine.UI;
    using XLua;

    /// <summary>
    /// Panel for editing a team; OnInit must be called before any click handler runs, because each
    /// one reads the state it sets.
    /// </summary>
    public class UITeamEdit : UIPanel
    {
        private ScrollViewAsync scrollViewAsync;
        /// <summary>
        /// Maps slot number (1 to 5) to card id; a missing key means an empty slot, and the toggle
        /// logic keeps ids unique.
        /// </summary>
        private Dictionary<int, int> _tempIds;
        /// <summary>
        /// Selects which stored team is loaded and which message OK sends.
        /// </summary>
        private EM_FightType _fightType;
        private UITeamEdit.CallBack _callback;
        /// <summary>
        /// When set, OK takes the altar branch even if the fight type is GUILD_WAR, because that
        /// flag is tested first.
        /// </summary>
        private bool _isAltarDefence;
        /// <summary>
        /// Only used by the guild war message, but it is passed to the callback in every branch.
        /// </summary>
        private int _guildWarTeamIndex;

        protected override void InitPrefabPath()
        {
            base.prefab_path = "UI/Card/";
            base.prefab_name = "UITeamEdit";
        }

        public UITeamEdit()
        {
        }

        protected override void BindListeners()
        {
            base.BindListener("btnClose", new Action<BaseEventData>(this.OnBtnClose), EventTriggerType.PointerClick);
            base.BindListener("btnOK", new Action<BaseEventData>(this.OnBtnOK), EventTriggerType.PointerClick);
        }

        protected override void OnStart()
        {
            Debuger.Log("[UITeamEdit] OnStart");
        }

        public virtual void OnInit(EM_FightType emFightType, CallBack callback, int guildWarTeamIndex, bool isAltarDefence = false)
        {
            Debuger.Log("[UITeamEdit OnInit]队伍类型:" + emFightType);
            this._fightType = emFightType;
            this._callback = callback;
            this._isAltarDefence = isAltarDefence;
            this._guildWarTeamIndex = guildWarTeamIndex;
            List<int> list = new List<int>();
            // Guild war never loads a saved team here, so editing starts from empty slots.
            if (emFightType != EM_FightType.GUILD_WAR)
            {
                list = Singleton<CardData>.Instance.GetTeam(emFightType);
            }
            this._tempIds = new Dictionary<int, int>();
            // Slots are numbered from 1, so the first stored card lands in slot 1, the second in
            // slot 2, and so on.
            int key = 1;
            foreach (int num2 in list)
            {
                this._tempIds.Add(key, num2);
                key++;
            }
            // _tempIds must be filled first: slot views, grid check marks (via IsCardInUse) and
            // stats all read it.
            this.InitCardUsed();
            this.InitCardList();
            this.ShowTeamInfo();
        }

        private void InitCardList()
        {
            GameObject obj2 = base.gameObject.transform.Find("cardList").gameObject;
            this.scrollViewAsync = obj2.AddComponent<ScrollViewAsync>();
            // Five columns per row; each visible cell is drawn through SetCardUnit, and cells are
            // ordered with CardData.Compare.
            this.scrollViewAsync.SetCols(5);
            this.scrollViewAsync.SetDatas(Singleton<CardData>.Instance.GetSortedFullCardIds());
            this.scrollViewAsync.SetProfab((GameObject) (object) GameUtils.LoadObject("UI/Card/", "Icon_Card"));
            this.scrollViewAsync.SetHandler(new ScrollViewAsync.Handler(this.SetCardUnit));
            this.scrollViewAsync.SetCompare(new ScrollViewAsync.Compare(CardData.Compare));
            this.scrollViewAsync.Sort(false);
        }

        private void InitCardUsed()
        {
            // Slots without a card are passed null, which hides that slot's card view.
            for (int i = 1; i <= 5; i++)
            {
                object obj2 = null;
                if (this._tempIds.ContainsKey(i))
                {
                    obj2 = this._tempIds[i];
                }
                this.SetUsedUnit(i, obj2);
            }
        }

        /// <summary>
        /// Puts the card in the lowest empty slot and returns that slot number. For example, with
        /// slots 1 and 3 filled the card goes to slot 2. It returns 0 when all five are full, and
        /// callers then skip the slot update.
        /// </summary>
        private int AddCardInUse(object id)
        {
            int num2 = 0;
            for (int i = 1; i <= 5; i++)
            {
                if (!this._tempIds.ContainsKey(i))
                {
                    this._tempIds[i] = (int) id;
                    num2 = i;
                    break;
                }
            }
            return num2;
        }

        private bool IsCardInUse(object id)
        {
            // The boxed id must hold an int, or the cast throws.
            return this._tempIds.ContainsValue((int) id);
        }

        private void OnBtnClose(BaseEventData eventData)
        {
            SoundManager.Instance.PlayOneShot("ui_view_close", -1);
            base.CloseSelf();
        }

        private void OnBtnOK(BaseEventData eventData)
        {
            SoundManager.Instance.PlayOneShot("ui_common_click", -1);
            // An empty team is refused with a floating tip instead of being sent.
            if (this._tempIds.Count > 0)
            {
                // The dictionary's values become group1 to group5 in enumeration order; positions
                // past the team size are sent as 0. For example, three cards give group4 = group5
                // = 0.
                List<int> tempIds = new List<int>(this._tempIds.Values);
                if (this._isAltarDefence)
                {
                    // The altar team is stored locally under the altar type mapped from the fight
                    // type before the request is sent.
                    Singleton<SMData>.Instance.SetTeam(Singleton<SMData>.Instance.Fight2Altar(this._fightType), tempIds);
                    C2S_AltarChangeGroup protocol = new C2S_AltarChangeGroup {
                        oseq = Singleton<NetManager>.Instance.oseq,
                        tm = Singleton<NetManager>.Instance.time,
                        em_altarType = (int) Singleton<SMData>.Instance.Fight2Altar(this._fightType),
                        group1 = (tempIds.Count >= 1) ? tempIds[0] : 0,
                        group2 = (tempIds.Count >= 2) ? tempIds[1] : 0,
                        group3 = (tempIds.Count >= 3) ? tempIds[2] : 0,
                        group4 = (tempIds.Count >= 4) ? tempIds[3] : 0,
                        group5 = (tempIds.Count >= 5) ? tempIds[4] : 0
                    };
                    Singleton<NetManager>.Instance.Send<C2S_AltarChangeGroup>(protocol);
                }
                else if (this._fightType == EM_FightType.GUILD_WAR)
                {
                    // The guild war message carries the team index given to OnInit, so the server
                    // knows which of several teams changed.
                    C2S_GuildWarGroupChange change2 = new C2S_GuildWarGroupChange {
                        oseq = Singleton<NetManager>.Instance.oseq,
                        tm = Singleton<NetManager>.Instance.time,
                        index = this._guildWarTeamIndex,
                        group1 = (tempIds.Count >= 1) ? tempIds[0] : 0,
                        group2 = (tempIds.Count >= 2) ? tempIds[1] : 0,
                        group3 = (tempIds.Count >= 3) ? tempIds[2] : 0,
                        group4 = (tempIds.Count >= 4) ? tempIds[3] : 0,
                        group5 = (tempIds.Count >= 5) ? tempIds[4] : 0
                    };
                    Singleton<NetManager>.Instance.Send<C2S_GuildWarGroupChange>(change2);
                }
                else
                {
                    // Only this default branch updates the team kept in CardData.
                    Singleton<CardData>.Instance.SetTeam(tempIds);
                    C2S_ArenaChangeGroup group2 = new C2S_ArenaChangeGroup {
                        oseq = Singleton<NetManager>.Instance.oseq,
                        tm = Singleton<NetManager>.Instance.time,
                        group1 = (tempIds.Count >= 1) ? tempIds[0] : 0,
                        group2 = (tempIds.Count >= 2) ? tempIds[1] : 0,
                        group3 = (tempIds.Count >= 3) ? tempIds[2] : 0,
                        group4 = (tempIds.Count >= 4) ? tempIds[3] : 0,
                        group5 = (tempIds.Count >= 5) ? tempIds[4] : 0
                    };
                    Singleton<NetManager>.Instance.Send<C2S_ArenaChangeGroup>(group2);
                }
                // The callback runs only after a request was sent, so an empty team never triggers
                // it.
                if (this._callback != null)
                {
                    this._callback(this._guildWarTeamIndex);
                }
                base.CloseSelf();
            }
            else
            {
                Singleton<PopManager>.Instance.ShowFloatTip(Singleton<LangData>.Instance.Get("client_lang_info_name_Team_Empty"));
            }
        }

        /// <summary>
        /// Toggles a grid card: if it is already in a slot, that slot is cleared; otherwise the
        /// card takes the first free slot. A zero slot result means nothing changed.
        /// </summary>
        private void OnClickCardUnit(GameObject unit, object id)
        {
            SoundManager.Instance.PlayOneShot("ui_card_click", -1);
            int num = 0;
            if (this._tempIds.ContainsValue((int) id))
            {
                num = this.RemoveCardInUse(id);
                if (num != 0)
                {
                    this.SetUsedUnit(num, null);
                }
            }
            else
            {
                num = this.AddCardInUse(id);
                if (num != 0)
                {
                    this.SetUsedUnit(num, id);
                }
            }
            // Redraws only this card's cell, so its check mark matches the new state.
            this.scrollViewAsync.Refresh(id, false);
            this.ShowTeamInfo();
        }

        /// <summary>
        /// The index argument is replaced by the slot actually found for the id; a null id (empty
        /// slot) only refreshes the stats.
        /// </summary>
        private void OnClickUsedUnit(GameObject unit, int index, object id)
        {
            if (id != null)
            {
                index = this.RemoveCardInUse(id);
                if (index != 0)
                {
                    // Hides the slot at once; the SetUsedUnit call below also rebinds its
                    // listeners to the now empty slot.
                    unit.SetActive(false);
                    this.SetUsedUnit(index, null);
                }
                this.scrollViewAsync.Refresh(id, false);
            }
            this.ShowTeamInfo();
        }

        private void OnLongPress(GameObject unit, int index, object id)
        {
            // Opens the small detail panel for the pressed card, passing its id as an int.
            base.PushPanel<CardDetailSmall>(new object[] { (int) id });
        }

        /// <summary>
        /// Scans slots 1 to 5 for the id and frees the first match, returning that slot or 0 if no
        /// slot holds it. The int's Equals(object) is true only when id is a boxed int of the same
        /// value.
        /// </summary>
        private int RemoveCardInUse(object id)
        {
            for (int i = 1; i <= 5; i++)
            {
                if (this._tempIds.ContainsKey(i))
                {
                    int num2 = this._tempIds[i];
                    if (num2.Equals(id))
                    {
                        this._tempIds.Remove(i);
                        return i;
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// Called by the scroll view for each grid cell; it binds the toggle click, sets the check
        /// mark and marks cards used elsewhere.
        /// </summary>
        private void SetCardUnit(GameObject unit, object id)
        {
            UIPanel.BindListener(unit, () => this.OnClickCardUnit(unit, id));
            IconCardUtil component = unit.GetComponent<IconCardUtil>();
            // The card id and data source are assigned only when the component is first added.
            if (null == component)
            {
                component = unit.AddComponent<IconCardUtil>();
                component.cardId = (int) id;
                component.isUseMyCardData = true;
            }
            component.SetCheck(this.IsCardInUse(id));
            component.SetFight(false);
            if (this._isAltarDefence)
            {
                // A card already in another altar team is marked as fighting, and its Button click
                // listeners are cleared, so it cannot be picked here.
                if (Singleton<SMData>.Instance.IsCardInOtherTeam(Singleton<SMData>.Instance.Fight2Altar(this._fightType), id))
                {
                    component.SetFight(true);
                    unit.GetComponent<Button>().onClick.RemoveAllListeners();
                }
            }
            else if ((this._fightType == EM_FightType.GUILD_WAR) && Singleton<GuildWarData>.Instance.IsCardUsedOtherTeam((int) id))
            {
                component.SetFight(true);
                unit.GetComponent<Button>().onClick.RemoveAllListeners();
            }
        }

        private void SetUsedUnit(int index, object id)
        {
            // For example, index 3 resolves to "team/TeamCardUnit3/UnitCard".
            string path = "TeamCardUnit" + index;
            GameObject unit = this.FindObject("team/" + path + "/UnitCard");
            if (id != null)
            {
                unit.SetActive(true);
                Card_info card_info = Card_info.Get(id);
                BigIconCardUtil util2 = unit.GetComponent<BigIconCardUtil>();
                // The big icon is created on first use and refreshed with the new id afterwards.
                if (util2 == null)
                {
                    util2 = unit.AddComponent<BigIconCardUtil>();
                    util2.cardId = (int) id;
                }
                else
                {
                    util2.Refresh((int) id);
                }
                util2.isUseMyCardData = true;
            }
            else
            {
                unit.SetActive(false);
            }
            // The LongPress component is added once, and its listeners are cleared and re-added on
            // every call. This keeps the closures tied to the current id instead of an earlier
            // card.
            if (unit.GetComponent<LongPress>() == null)
            {
                unit.AddComponent<LongPress>();
            }
            unit.GetComponent<LongPress>().onClick.RemoveAllListeners();
            unit.GetComponent<LongPress>().onLongPress.RemoveAllListeners();
            unit.GetComponent<LongPress>().onClick.AddListener(() => this.OnClickUsedUnit(unit, index, id));
            unit.GetComponent<LongPress>().onLongPress.AddListener(() => this.OnLongPress(unit, index, id));
        }

        private void ShowTeamInfo()
        {
            // Stats are computed from the ids currently held in slots, in any order, so the totals
            // reflect the team as edited.
            int[] array = new int[this._tempIds.Count];
            this._tempIds.Values.CopyTo(array, 0);
            List<int> teamCards = new List<int>(array);
            int teamCE = Singleton<CardData>.Instance.GetTeamCE(array);
            int teamHp = (int) Singleton<CardData>.Instance.GetTeamHp(teamCards);
            int teamAp = (int) Singleton<CardData>.Instance.GetTeamAp(teamCards);
            int teamCrit = (int) Singleton<CardData>.Instance.GetTeamCrit(teamCards);
            int teamDefence = (int) Singleton<CardData>.Instance.GetTeamDefence(teamCards);
            int teamDodge = (int) Singleton<CardData>.Instance.GetTeamDodge(teamCards);
            this.SetTextValue("teamInfo/textZL", teamCE);
            this.SetTextValue("teamInfo/textSM", teamHp);
            this.SetTextValue("teamInfo/textGJ", teamAp);
            string path = "teamInfo/textZj";
            // Crit and dodge are shown as a per-card average, scaled down by 100.
            string str2 = string.Empty;
            if (teamCards.Count == 0)
            {
                str2 = "0";
            }
            else
            {
                // Integer division runs before the float cast. For example, crit 1050 with 2 cards
                // gives 1050/100 = 10, then 10/2 = 5, so "5" is shown. The zero-count branch above
                // keeps this from dividing by zero.
                int num = Mathf.CeilToInt((float) (teamCrit / 100 / teamCards.Count));
                str2 = num.ToString();
            }
            this.SetTextValue(path, str2 + string.Empty);
            string str3 = "teamInfo/textMJ";
            string str4 = string.Empty;
            if (teamCards.Count == 0)
            {
                str4 = "0";
            }
            else
            {
                // Dodge follows the same steps; for example, 730 with 3 cards gives 7, then 2.
                int num2 = Mathf.CeilToInt((float) (teamDodge / 100 / teamCards.Count));
                str4 = num2.ToString();
            }
            this.SetTextValue(str3, str4 + string.Empty);
        }

        /// <summary>
        /// Marked so XLua can pass a Lua function as this callback; it receives the guild war team
        /// index.
        /// </summary>
        [CSharpCallLua]
        public delegate void CallBack(int result);
    }
}

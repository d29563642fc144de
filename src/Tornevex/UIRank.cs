/*
 * Shows a ranking panel with three tabs (player level, arena and guild), each backed by a list
 * that is loaded from the server once. Selecting a tab activates its list container. If that tab's
 * list is still null, it sends a load request and shows a waiting popup. The matching S2C handler
 * stores the list and the player's own rank, closes the popup, updates the my-rank text and
 * attaches a ScrollViewAsync whose creator and handler build each row by its 1-based rank. Tapping
 * a row opens a player or guild detail panel, and arena rows first make another server round trip
 * that isListen gates.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using cs;

namespace Tornevex
{
  public class UIRank : UIPanel
  {
    /// <summary>
    /// Each scroll view is added as a component to its list container when that list's response
    /// arrives; it is not created before then.
    /// </summary>
    private ScrollViewAsync scrollLv;
    private ScrollViewAsync scrollArena;
    private ScrollViewAsync scrollGuild;
    /// <summary>
    /// These are the player's own ranks taken from the my_rank field of each response; FillMyRank
    /// appends them to the my-rank label.
    /// </summary>
    private int myLv;
    private int myArena;

    /// <summary>
    /// Row prefabs are loaded once in the constructor. The H variants serve ranks 1 to 3 and the
    /// others serve rank 4 onward; the p prefabs are shared by the level and arena lists, and the g
    /// prefabs are used by the guild list.
    /// </summary>
    private GameObject pUnit;
    private GameObject pUnitH;
    private GameObject gUnit;
    private GameObject gUnitH;

    private int myGuild;
    /// <summary>
    /// Each list stays null until its server response arrives, and a null list is what makes a tab
    /// selection send a request. Once a list is set, selecting that tab again only refreshes the
    /// my-rank text and never reloads it.
    /// </summary>
    private List<PlayerSimpleInfo> LLv;
    private List<PlayerSimpleInfo> LArena;
    private List<GuildSimpleInfo> LGuild;
    /// <summary>
    /// OnLvUnit clears this flag and OnArenaUnit sets it; on_S2C_ArenaLoadPlayerInfo drops any
    /// response that arrives while it is false.
    /// </summary>
    private bool isListen = true;
    /// <summary>
    /// The field is private and assigned nowhere in this class, so it keeps false and FillMyRank
    /// hides txtDesc1 and txtDesc2 on the arena tab too.
    /// </summary>
    private static bool isShowArenaRankDesc = false;

    public UIRank()
    {
      this.pUnit = (GameObject)GameUtils.LoadObject("UI/Rank/", "RankMemberUnit2");
      this.pUnitH = (GameObject)GameUtils.LoadObject("UI/Rank/", "RankMemberUnit");
      this.gUnit = (GameObject)GameUtils.LoadObject("UI/Rank/", "RankUnit2");
      this.gUnitH = (GameObject)GameUtils.LoadObject("UI/Rank/", "RankUnit");
    }

    protected override void InitPrefabPath()
    {
      this.prefab_path = "UI/Rank/";
      this.prefab_name = "UIRank";
    }

    protected override void BindListeners()
    {
      this.BindListener("btnClose", new Action<BaseEventData>(this.OnBtnClose), EventTriggerType.PointerClick);
    }

    protected override void OnStart()
    {
      Debuger.Log("[UIRank] OnStart");
    }

    /// <summary>
    /// The toggles are set before any listener is attached, so those assignments call no tab
    /// handler. The level tab is then loaded by calling OnBtnLv(true) directly.
    /// </summary>
    public virtual void OnInit()
    {
      Debuger.Log("[UIRank OnInit]");
      SoundManager.Instance.PlayOneShot("ui_view_open");
      this.FindObject("btnPanel/btnLv").GetComponent<Toggle>().isOn = true;
      this.FindObject("btnPanel/btnSport").GetComponent<Toggle>().isOn = false;
      this.FindObject("btnPanel/btnConsortia").GetComponent<Toggle>().isOn = false;
      this.FindObject("btnPanel/btnLv").GetComponent<Toggle>().onValueChanged.AddListener(new UnityEngine.Events.UnityAction<bool>(this.OnBtnLv));
      this.FindObject("btnPanel/btnSport").GetComponent<Toggle>().onValueChanged.AddListener(new UnityEngine.Events.UnityAction<bool>(this.OnBtnArena));
      this.FindObject("btnPanel/btnConsortia").GetComponent<Toggle>().onValueChanged.AddListener(new UnityEngine.Events.UnityAction<bool>(this.OnBtnGuild));
      this.OnBtnLv(true);
    }

    /// <summary>
    /// The type codes used here and in FillMyRank are 1 for level, 2 for arena and 3 for guild. The
    /// waiting popup opened by OnBtnLv is closed before the list is built.
    /// </summary>
    public void on_S2C_RankLoadLevel( S2C_RankLoadLevel data)
    {
      this.LLv = data.list;
      this.myLv = data.my_rank;
      Singleton<PopManager>.Instance.CloseWaiting();
      this.FillMyRank(1);
      this.FillLvList();
    }

    /// <summary>
    /// The arena list is filled with one row per entry, and FillArenaList builds nothing when the
    /// list is empty.
    /// </summary>
    public void on_S2C_RankLoadArena( S2C_RankLoadArena data)
    {
      this.LArena = data.list;
      this.myArena = data.my_rank;
      Singleton<PopManager>.Instance.CloseWaiting();
      this.FillMyRank(2);
      this.FillArenaList();
    }

    /// <summary>
    /// The guild rank goes into myGuild, and FillMyRank shows it under a different label key from
    /// the player ranks.
    /// </summary>
    public void on_S2C_RankLoadGuild( S2C_RankLoadGuild data)
    {
      this.LGuild = data.list;
      this.myGuild = data.my_rank;
      Singleton<PopManager>.Instance.CloseWaiting();
      this.FillMyRank(3);
      this.FillGuildList();
    }

    private void OnBtnClose( BaseEventData eventData)
    {
      SoundManager.Instance.PlayOneShot("ui_view_close");
      this.CloseSelf();
    }

    /// <summary>
    /// The label is a localized prefix followed by the stored rank. For example, with myLv = 12 it
    /// shows the prefix text and then 12. Any type other than 1, 2 or 3 returns without changing
    /// the labels.
    /// </summary>
    private void FillMyRank(int type)
    {
      if (type == 1)
      {
        this.FindObject("txtPanel/txtMyRank").GetComponent<Text>().text = Singleton<LangData>.Instance.Get("client_lang_info_name_Rank_MyRank") + (object) this.myLv;
        this.FindObject("txtPanel/txtDesc1").SetActive(false);
        this.FindObject("txtPanel/txtDesc2").SetActive(false);
      }
      else if (type == 2)
      {
        this.FindObject("txtPanel/txtMyRank").GetComponent<Text>().text = Singleton<LangData>.Instance.Get("client_lang_info_name_Rank_MyRank") + (object) this.myArena;
        this.FindObject("txtPanel/txtDesc1").SetActive(UIRank.isShowArenaRankDesc);
        this.FindObject("txtPanel/txtDesc2").SetActive(UIRank.isShowArenaRankDesc);
      }
      else
      {
        if (type != 3)
          return;
        this.FindObject("txtPanel/txtMyRank").GetComponent<Text>().text = Singleton<LangData>.Instance.Get("client_lang_info_name_Rank_Guild_Rank") + (object) this.myGuild;
        this.FindObject("txtPanel/txtDesc1").SetActive(false);
        this.FindObject("txtPanel/txtDesc2").SetActive(false);
      }
    }

    /// <summary>
    /// A toggle calls this with false when it is deselected, and then only the log and click sound
    /// run. The request carries oseq and tm from NetManager, and the reply goes to
    /// on_S2C_RankLoadLevel.
    /// </summary>
    private void OnBtnLv( bool isSelect)
    {
      Debuger.Log("[UIRank] onBtnLv");
      SoundManager.Instance.PlayOneShot("ui_tab_click");
      if (isSelect)
      {
        this.gameObject.transform.Find("rankLvList").gameObject.SetActive(true);
        this.gameObject.transform.Find("rankSportList").gameObject.SetActive(false);
        this.gameObject.transform.Find("rankConsortiaList").gameObject.SetActive(false);
        // While LLv is null, every selection sends another request. Once it is loaded, the else
        // branch only rewrites the my-rank text because the scroll view already exists.
        if (this.LLv == null)
        {
          C2S_RankLoadLevel args = new C2S_RankLoadLevel();
          args.oseq = Singleton<NetManager>.Instance.oseq;
          args.tm = Singleton<NetManager>.Instance.time;
          Singleton<NetManager>.Instance.Send<C2S_RankLoadLevel>(args);
          Singleton<PopManager>.Instance.ShowWaiting();
        }
        else
          this.FillMyRank(1);
      }
    }

    /// <summary>
    /// This mirrors OnBtnLv for the arena container. The reply goes to on_S2C_RankLoadArena.
    /// </summary>
    private void OnBtnArena( bool isSelect)
    {
      Debuger.Log("[UIRank] onBtnSport");
      SoundManager.Instance.PlayOneShot("ui_tab_click");
      if (isSelect)
      {
        this.gameObject.transform.Find("rankLvList").gameObject.SetActive(false);
        this.gameObject.transform.Find("rankSportList").gameObject.SetActive(true);
        this.gameObject.transform.Find("rankConsortiaList").gameObject.SetActive(false);
        if (this.LArena == null)
        {
          C2S_RankLoadArena args = new C2S_RankLoadArena();
          args.oseq = Singleton<NetManager>.Instance.oseq;
          args.tm = Singleton<NetManager>.Instance.time;
          Singleton<NetManager>.Instance.Send<C2S_RankLoadArena>(args);
          Singleton<PopManager>.Instance.ShowWaiting();
        }
        else
          this.FillMyRank(2);
      }
    }

    /// <summary>
    /// This mirrors OnBtnLv for the guild container. The reply goes to on_S2C_RankLoadGuild.
    /// </summary>
    private void OnBtnGuild( bool isSelect)
    {
      Debuger.Log("[UIRank] onBtnConsortia");
      SoundManager.Instance.PlayOneShot("ui_tab_click");
      if (isSelect)
      {
        this.gameObject.transform.Find("rankLvList").gameObject.SetActive(false);
        this.gameObject.transform.Find("rankSportList").gameObject.SetActive(false);
        this.gameObject.transform.Find("rankConsortiaList").gameObject.SetActive(true);
        if (this.LGuild == null)
        {
          C2S_RankLoadGuild args = new C2S_RankLoadGuild();
          args.oseq = Singleton<NetManager>.Instance.oseq;
          args.tm = Singleton<NetManager>.Instance.time;
          Singleton<NetManager>.Instance.Send<C2S_RankLoadGuild>(args);
          Singleton<PopManager>.Instance.ShowWaiting();
        }
        else
          this.FillMyRank(3);
      }
    }

    /// <summary>
    /// The level list always gets 50 rows, whatever LLv.Count is, and FillLvUnit fills any rows
    /// past the list's end with placeholders. A new component is added on each call, and this
    /// method is reached only from the response to a request sent while LLv was null.
    /// </summary>
    private void FillLvList()
    {
      var gameObject = this.gameObject.transform.Find("rankLvList").gameObject;
      this.scrollLv = gameObject.AddComponent<ScrollViewAsync>();
      this.scrollLv.SetCols(1);
      this.scrollLv.SetDatas(1, 50);
      this.scrollLv.SetCreator(new ScrollViewAsync.Creator(this.LvProCreator));
      this.scrollLv.SetHandler(new ScrollViewAsync.Handler(this.FillLvUnit));
    }

    /// <summary>
    /// Row ids are 1-based ranks. For example, ids 1, 2 and 3 get the highlighted pUnitH prefab and
    /// id 4 onward gets pUnit.
    /// </summary>
    public GameObject LvProCreator( object oId)
    {
      if ((int) oId <= 3)
        return this.pUnitH;
      return this.pUnit;
    }

    public void FillLvUnit( GameObject unit,  object oId)
    {
      int index = (int)oId;
      PlayerSimpleInfo info;
      // Only rows backed by a list entry get a click listener. For example, with 30 entries, rows
      // 31 to 50 become placeholders with rank = index, the localized robot name, max_level 20 and
      // fashion_id 1, and they cannot be tapped.
      if (index <= this.LLv.Count)
      {
        info = this.LLv[index - 1];
        UIPanel.BindListener(unit, (() =>
        {
          this.OnLvUnit(info.id);
        }));
      }
      else
      {
        info = new PlayerSimpleInfo();
        info.rank = index;
        info.name = Singleton<LangData>.Instance.Get("client_lang_info_name_Rank_Robot_Name");
        info.max_level = 20;
        info.fashion_id = 1;
      }
      // Ranks 1 to 3 each activate a single panel among Panel_1, Panel_2 and Panel_3. The level
      // text is the localized format string with max_level put into its placeholder.
      if (index <= 3)
      {
        if (index == 1)
        {
          unit.transform.Find("Panel_1").gameObject.SetActive(true);
          unit.transform.Find("Panel_2").gameObject.SetActive(false);
          unit.transform.Find("Panel_3").gameObject.SetActive(false);
          unit.transform.Find("Panel_1/txtName").GetComponent<Text>().text = info.name;
          var str2 = Singleton<LangData>.Instance.Get("client_lang_info_name_Title_Level");
          str2 = string.Format(str2, info.max_level);
          unit.transform.Find("Panel_1/txt1").GetComponent<Text>().text = str2;
          UIPanel.SetImage(unit, "Panel_1/ImgFashion/Image", Fashion_info.Get(info.fashion_id, false).icon);
        }
        else if (index == 2)
        {
          unit.transform.Find("Panel_1").gameObject.SetActive(false);
          unit.transform.Find("Panel_2").gameObject.SetActive(true);
          unit.transform.Find("Panel_3").gameObject.SetActive(false);
          unit.transform.Find("Panel_2/txtName").GetComponent<Text>().text = info.name;
          var str2 = Singleton<LangData>.Instance.Get("client_lang_info_name_Title_Level");
          str2 = string.Format(str2, info.max_level);
          unit.transform.Find("Panel_2/txt1").GetComponent<Text>().text = str2;
          UIPanel.SetImage(unit, "Panel_2/ImgFashion/Image", Fashion_info.Get(info.fashion_id, false).icon);
        }
        else if (index == 3)
        {
          unit.transform.Find("Panel_1").gameObject.SetActive(false);
          unit.transform.Find("Panel_2").gameObject.SetActive(false);
          unit.transform.Find("Panel_3").gameObject.SetActive(true);
          unit.transform.Find("Panel_3/txtName").GetComponent<Text>().text = info.name;
          var str2 = Singleton<LangData>.Instance.Get("client_lang_info_name_Title_Level");
          str2 = string.Format(str2, info.max_level);
          unit.transform.Find("Panel_3/txt1").GetComponent<Text>().text = str2;
          UIPanel.SetImage(unit, "Panel_3/ImgFashion/Image", Fashion_info.Get(info.fashion_id, false).icon);
        }
      }
      else
      {
        // Panel_4 shows info.rank rather than the row index, so real entries show the server's
        // rank and placeholders show their row number.
        unit.transform.Find("Panel_4/txtRank").GetComponent<Text>().text = info.rank.ToString();
        unit.transform.Find("Panel_4/txtName").GetComponent<Text>().text = info.name;
        var str2 = Singleton<LangData>.Instance.Get("client_lang_info_name_Title_Level");
        str2 = string.Format(str2, info.max_level);
        unit.transform.Find("Panel_4/txt1").GetComponent<Text>().text = str2;
        UIPanel.SetImage(unit, "Panel_4/ImgFashion/Image", Fashion_info.Get(info.fashion_id, false).icon);
      }
    }

    /// <summary>
    /// Clearing isListen means any arena player-info response that arrives after this is ignored,
    /// so UIOppDetail is not opened on top of the UIRankUser panel pushed here.
    /// </summary>
    private void OnLvUnit(long id)
    {
      SoundManager.Instance.PlayOneShot("ui_card_click");
      this.isListen = false;
      GlobalVar.LayerUI.PushPanel<UIRankUser>(new object[] { id });
    }

    /// <summary>
    /// An empty arena list leaves scrollArena unset, so the tab shows only its container. A
    /// non-empty list has exactly one row per entry, with no placeholders.
    /// </summary>
    private void FillArenaList()
    {
      if (this.LArena.Count <= 0)
        return;
      var gameObject = this.gameObject.transform.Find("rankSportList").gameObject;
      this.scrollArena = gameObject.AddComponent<ScrollViewAsync>();
      this.scrollArena.SetCols(1);
      this.scrollArena.SetDatas(1, this.LArena.Count);
      this.scrollArena.SetCreator(new ScrollViewAsync.Creator(this.ArenaProCreator));
      this.scrollArena.SetHandler(new ScrollViewAsync.Handler(this.FillArenaUnit));
    }

    /// <summary>
    /// This is the same rule as LvProCreator and uses the same player prefabs.
    /// </summary>
    public GameObject ArenaProCreator( object oId)
    {
      if ((int) oId <= 3)
        return this.pUnitH;
      return this.pUnit;
    }

    /// <summary>
    /// The name is passed through GetServerLang and assigned to info before it is displayed. The
    /// power text formats info.value through BigInteger.ToNumStr into the localized Title_Power
    /// string, and every arena row can be tapped.
    /// </summary>
    public void FillArenaUnit( GameObject unit,  object oId)
    {
      int index = (int) oId;
      PlayerSimpleInfo info = this.LArena[index - 1];
      info.name = Singleton<LangData>.Instance.GetServerLang(info.name);
      UIPanel.BindListener(unit, (() =>
      {
        this.OnArenaUnit(info.id);
      }));
      if (index <= 3)
      {
        if (index == 1)
        {
          unit.transform.Find("Panel_1").gameObject.SetActive(true);
          unit.transform.Find("Panel_2").gameObject.SetActive(false);
          unit.transform.Find("Panel_3").gameObject.SetActive(false);
          unit.transform.Find("Panel_1/txtName").GetComponent<Text>().text = info.name;
          var str2 = Singleton<LangData>.Instance.Get("client_lang_info_name_Title_Power");
          str2 = string.Format(str2, new BigInteger(info.value).ToNumStr());
          unit.transform.Find("Panel_1/txt1").GetComponent<Text>().text = str2;
          UIPanel.SetImage(unit, "Panel_1/ImgFashion/Image", Fashion_info.Get(info.fashion_id, false).icon);
        }
        else if (index == 2)
        {
          unit.transform.Find("Panel_1").gameObject.SetActive(false);
          unit.transform.Find("Panel_2").gameObject.SetActive(true);
          unit.transform.Find("Panel_3").gameObject.SetActive(false);
          unit.transform.Find("Panel_2/txtName").GetComponent<Text>().text = info.name;
          var str2 = Singleton<LangData>.Instance.Get("client_lang_info_name_Title_Power");
          str2 = string.Format(str2, new BigInteger(info.value).ToNumStr());
          unit.transform.Find("Panel_2/txt1").GetComponent<Text>().text = str2;
          UIPanel.SetImage(unit, "Panel_2/ImgFashion/Image", Fashion_info.Get(info.fashion_id, false).icon);
        }
        else if (index == 3)
        {
          unit.transform.Find("Panel_1").gameObject.SetActive(false);
          unit.transform.Find("Panel_2").gameObject.SetActive(false);
          unit.transform.Find("Panel_3").gameObject.SetActive(true);
          unit.transform.Find("Panel_3/txtName").GetComponent<Text>().text = info.name;
          var str2 = Singleton<LangData>.Instance.Get("client_lang_info_name_Title_Power");
          str2 = string.Format(str2, new BigInteger(info.value).ToNumStr());
          unit.transform.Find("Panel_3/txt1").GetComponent<Text>().text = str2;
          UIPanel.SetImage(unit, "Panel_3/ImgFashion/Image", Fashion_info.Get(info.fashion_id, false).icon);
        }
      }
      else
      {
        // As in the level list, the rank column uses info.rank from the server entry.
        unit.transform.Find("Panel_4/txtRank").GetComponent<Text>().text = info.rank.ToString();
        unit.transform.Find("Panel_4/txtName").GetComponent<Text>().text = info.name;
        var str2 = Singleton<LangData>.Instance.Get("client_lang_info_name_Title_Power");
        str2 = string.Format(str2, new BigInteger(info.value).ToNumStr());
        unit.transform.Find("Panel_4/txt1").GetComponent<Text>().text = str2;
        UIPanel.SetImage(unit, "Panel_4/ImgFashion/Image", Fashion_info.Get(info.fashion_id, false).icon);
      }
    }

    /// <summary>
    /// Setting isListen here re-enables on_S2C_ArenaLoadPlayerInfo for the reply to this request,
    /// which carries the tapped player's id.
    /// </summary>
    private void OnArenaUnit(long id)
    {
      this.isListen = true;
      SoundManager.Instance.PlayOneShot("ui_card_click");
      C2S_ArenaLoadPlayerInfo args = new C2S_ArenaLoadPlayerInfo();
      args.oseq = Singleton<NetManager>.Instance.oseq;
      args.tm = Singleton<NetManager>.Instance.time;
      args.player_id = id;
      Singleton<NetManager>.Instance.Send<C2S_ArenaLoadPlayerInfo>(args);
      Singleton<PopManager>.Instance.ShowWaiting();
    }

    /// <summary>
    /// The waiting popup from OnArenaUnit is closed only when the response is accepted. The detail
    /// panel gets the ARENA fight type, the returned player_info, a null and a 0, in that order.
    /// </summary>
    public void on_S2C_ArenaLoadPlayerInfo( S2C_ArenaLoadPlayerInfo data)
    {
      if (!this.isListen)
        return;
      Singleton<PopManager>.Instance.CloseWaiting();
      GlobalVar.LayerUI.PushPanel<UIOppDetail>(new object[] { EM_FightType.ARENA, data.player_info, null, 0 });
    }

    /// <summary>
    /// As with arena, an empty guild list builds no scroll view, and the row count equals the list
    /// size.
    /// </summary>
    private void FillGuildList()
    {
      if (this.LGuild.Count <= 0)
        return;
      var gameObject = this.gameObject.transform.Find("rankConsortiaList").gameObject;
      this.scrollGuild = gameObject.AddComponent<ScrollViewAsync>();
      this.scrollGuild.SetCols(1);
      this.scrollGuild.SetDatas(1, this.LGuild.Count);
      this.scrollGuild.SetCreator(new ScrollViewAsync.Creator(this.GuildProCreator));
      this.scrollGuild.SetHandler(new ScrollViewAsync.Handler(this.FillGuildUnit));
    }

    /// <summary>
    /// Guild rows use the g prefabs, with gUnitH for ranks 1 to 3.
    /// </summary>
    public GameObject GuildProCreator( object oId)
    {
      if ((int) oId <= 3)
        return this.gUnitH;
      return this.gUnit;
    }

    /// <summary>
    /// The flag sprite path is built from info.flag; for example, flag 5 loads
    /// UGUI/UI/Guild/flag/guild_5. The level number is written into txtGate.
    /// </summary>
    public void FillGuildUnit( GameObject unit,  object oId)
    {
      int index = (int) oId;
      GuildSimpleInfo info = this.LGuild[index - 1];
      UIPanel.BindListener(unit, (() =>
      {
        this.OnGuildUnit(info.id);
      }));
      unit.transform.Find("imgIcon").GetComponent<Image>().sprite = GameUtils.LoadSprite("UGUI/UI/Guild/flag/guild_" + info.flag);
      if (index <= 3)
      {
        if (index == 1)
        {
          unit.transform.Find("Panel_1").gameObject.SetActive(true);
          unit.transform.Find("Panel_2").gameObject.SetActive(false);
          unit.transform.Find("Panel_3").gameObject.SetActive(false);
          unit.transform.Find("Panel_1/txtName").GetComponent<Text>().text = info.name;
          unit.transform.Find("Panel_1/txtGate").GetComponent<Text>().text = info.level.ToString();
        }
        else if (index == 2)
        {
          unit.transform.Find("Panel_1").gameObject.SetActive(false);
          unit.transform.Find("Panel_2").gameObject.SetActive(true);
          unit.transform.Find("Panel_3").gameObject.SetActive(false);
          unit.transform.Find("Panel_2/txtName").GetComponent<Text>().text = info.name;
          unit.transform.Find("Panel_2/txtGate").GetComponent<Text>().text = info.level.ToString();
        }
        else
        {
          if (index != 3)
            return;
          unit.transform.Find("Panel_1").gameObject.SetActive(false);
          unit.transform.Find("Panel_2").gameObject.SetActive(false);
          unit.transform.Find("Panel_3").gameObject.SetActive(true);
          unit.transform.Find("Panel_3/txtName").GetComponent<Text>().text = info.name;
          unit.transform.Find("Panel_3/txtGate").GetComponent<Text>().text = info.level.ToString();
        }
      }
      else
      {
        // Unlike the player lists, the guild rank column shows the row index, not a rank field
        // from the server.
        unit.transform.Find("Panel_4/txtRank").GetComponent<Text>().text = index.ToString();
        unit.transform.Find("Panel_4/txtName").GetComponent<Text>().text = info.name;
        unit.transform.Find("Panel_4/txtGate").GetComponent<Text>().text = info.level.ToString();
      }
    }

    /// <summary>
    /// The guild id is passed along with the TYPE_GUEST mode and an empty string, and UIGuildDetail
    /// handles any further loading.
    /// </summary>
    private void OnGuildUnit( long id)
    {
      SoundManager.Instance.PlayOneShot("ui_card_click");
      GlobalVar.LayerUI.PushPanel<UIGuildDetail>(new object[] { GuildDetailType.TYPE_GUEST, id, string.Empty });
    }
  }
}

/*
 * Shows another player's detail card. OnInit(id) sends C2S_ArenaLoadPlayerInfo and shows a waiting
 * popup, and on_S2C_ArenaLoadPlayerInfo stores the returned player_info and calls InitUI. InitUI
 * fills the text fields, sets up a role model and a pet model from config lookups and, if the
 * player has partners, adds a ScrollViewAsync whose rows FillBBUnit fills from BBList. info and
 * BBList are set only after a successful reply, so InitUI and FillBBUnit depend on it having
 * arrived.
 */
using System.Collections.Generic;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine;
using cs;

namespace Tornevex
{
    public class UIRankUser : UIPanel
    {
        private ScrollViewAsync scrollViewAsync;
        private PlayerDetailInfo info;
        private List<int> BBList;

        public UIRankUser()
        {
        }

        protected override void InitPrefabPath()
        {
            prefab_path = "UI/Rank/";
            prefab_name = "UIRankUser";
        }

        protected override void BindListeners()
        {
            this.BindListener("btnClose", OnBtnClose, EventTriggerType.PointerUp);
        }

        protected override void OnStart()
        {
            Debuger.Log("[UIRankUser] OnStart");
        }

        public virtual void OnInit(long id)
        {
            Debuger.Log("[UIRankUser OnInit]");
            var req = new C2S_ArenaLoadPlayerInfo
            {
                oseq = NetManager.Instance.oseq,
                tm = NetManager.Instance.time,
                player_id = id, //玩家ID
            };
            NetManager.Instance.Send(req);
            PopManager.Instance.ShowWaiting();
        }

        void OnBtnClose(BaseEventData eventData)
        {
            SoundManager.Instance.PlayOneShot("ui_view_close");//关闭界面
            CloseSelf();
        }

        public void on_S2C_ArenaLoadPlayerInfo(S2C_ArenaLoadPlayerInfo data)
        {
            PopManager.Instance.CloseWaiting();

            if (data.ret == (int)S2C_ArenaLoadPlayerInfo.Code.Ok)
            {
                info = data.player_info;
                InitUI();
            }
        }

        public void InitUI()
        {
            // Every value comes from the stored info, and login_time is turned into a date-time
            // string through TimeUtils.
            FindObject("txt_name").GetComponent<Text>().text = info.name;//名字
            FindObject("infoPanel/txtGate").GetComponent<Text>().text = info.max_level.ToString();//关卡
            // max_dps is wrapped in a BigInteger so it can use ToNumStr formatting.
            FindObject("infoPanel/txtATK").GetComponent<Text>().text = new BigInteger(info.max_dps).ToNumStr();//攻击
            FindObject("infoPanel/txtStar").GetComponent<Text>().text = info.star_num.ToString();//星环
            FindObject("infoPanel/txtCount").GetComponent<Text>().text = info.reborn_time.ToString();//转生
            FindObject("infoPanel/txtTime").GetComponent<Text>().text = TimeUtils.ConvertTimeStampToDateTimeString(info.login_time);

            ModelRole role = FindObject("RawImage_role").GetComponent<ModelRole>();
            // Fashion_info.Get is called twice for the same fashion_id: once for the body model
            // and once for the fashion weapon model.
            string dress = Fashion_info.Get(info.fashion_id).m3d;
            string weapon = Weapon_info.Get(info.weapon_advance_level).m3d;
            string fashionweapon = Fashion_info.Get(info.fashion_id).weapon_m3d;
            var hor = Horse_info.Get(info.horse_advance_level);
            // When there is no horse entry, the horse model names are empty strings instead of
            // reading from null.
            string dress1 = hor != null ? hor.m3d : string.Empty;
            string weapon1 = hor != null ? hor.weapon_m3d : string.Empty;
            role.SetUp(10, 1, dress, weapon, fashionweapon, dress1, weapon1, true);

            ModelPet pet = FindObject("RawImage_pet").GetComponent<ModelPet>();
            string petm = Pet_info.Get(info.partner_id).m3d;
            pet.SetUp(17, petm, true);

            // An empty partner list leaves the scroll view untouched and BBList unset.
            int cnt = info.partner_list.Count;
            if (cnt > 0)
            {
                BBList = info.partner_list;
                GameObject scrollview = FindObject("infoPanel/BBList");
                scrollViewAsync = scrollview.AddComponent<ScrollViewAsync>();
                scrollViewAsync.SetRows(1);
                scrollViewAsync.SetDatas(1, cnt);
                scrollViewAsync.SetProfab((GameObject)GameUtils.LoadObject("UI/BB/", "BBIcon"));
                scrollViewAsync.SetHandler(FillBBUnit);
                // With more than five partners, the list starts scrolled to its end.
                if (cnt > 5)
                {
                    scrollViewAsync.ScrollToBottom();
                }
            }
        }

        private void FillBBUnit(GameObject unit, object id)
        {
            // Keys arrive 1-based, so key 1 maps to BBList[0] and key cnt maps to the last
            // partner.
            int index = (int)id - 1;
            int partnerId = BBList[index];
            string spriteName = Pet_info.Get(partnerId).icon;
            unit.transform.Find("imgIcon").GetComponent<Image>().sprite = GameUtils.LoadSprite(spriteName);
        }
    }
}

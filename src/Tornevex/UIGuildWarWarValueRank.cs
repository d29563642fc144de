/*
 * Ranking panel for guild war values. OnInit records the rank type (1 war value, 2 spirit, 3
 * quintessence) and the totals those types use, then sends C2S_GuildWarLoadRank. The server reply
 * reaches on_S2C_GuildWarLoadRank, which keeps it only when ret is 0 and then calls InitView.
 * InitView fills the player's own row and passes the list length to a ScrollViewAsync, which calls
 * SetUnitHandler for each row it shows. Both paths read rankType, the totals and S2C_data, so
 * OnInit must run before the reply is handled.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using cs;

namespace Tornevex
{
    public class UIGuildWarWarValueRank : UIPanel
    {
        // 为List 队伍Unit控件
        private ScrollViewAsync scrollViewAsync;

        //1 战斗力 2 驭灵 3 精华
        private int rankType= 1;
        /// <summary>
        /// Total passed to GetGuildWarSpiritNum; it is read only when rankType is 2.
        /// </summary>
        private int lnTotalValue;
        /// <summary>
        /// Total passed to GetGuildWarQuintessenceNum; it is read only when rankType is 3.
        /// </summary>
        private int jhTotalValue;

        /// <summary>
        /// Last server reply with ret 0. It stays null until such a reply arrives, and InitView
        /// draws nothing while it is null.
        /// </summary>
        private S2C_GuildWarLoadRank S2C_data;

        //----------------初始化----------------------
        protected override void InitPrefabPath()
        {
            prefab_path = "UI/GuildWar/";
            prefab_name = "UIGuildWarValueRank";
        }

        //绑定事件
        protected override void BindListeners()
        {

            this.BindListener("Btn_Close", OnBtnClose);
        }

        //初始化界面
        protected override void OnStart()
        {
            Debuger.Log("[UIGuildWarValueRank] OnStart");


        }

        /// <summary>
        /// The values are stored before the request is sent, so they are already set when the reply
        /// triggers InitView.
        /// </summary>
        public virtual void OnInit(int rankType,int lnTotalValue,int jhTotalValue)
        {
            Debuger.Log("[UIGuildWarValueRank OnInit]");

            this.rankType = rankType;
            this.lnTotalValue = lnTotalValue;
            this.jhTotalValue = jhTotalValue;

            LoadData();
        }

        void LoadData()
        {

            C2S_GuildWarLoadRank();
        }

        private void InitView()
        {
            if (S2C_data == null)
                return;

            SetTextValue("Text_MyRank", S2C_data.my_rank);

            if (rankType == 1)
            {
                SetTextValue("Text_Title_MyValue", Singleton<LangData>.Instance.Get("client_lang_info_name_GuildWar_Title_My_War_Value"));
                SetTextValue("Text_MyValue", S2C_data.my_war_value);

            } else if (rankType == 2)
            {
                SetTextValue("Text_Title_MyValue", Singleton<LangData>.Instance.Get("client_lang_info_name_GuildWar_Title_My_Ln_Value"));

                // The player's own amount comes from the total and their rank, for example
                // GuildWarData's result for (lnTotalValue, 3) at rank 3. A war value of 0 forces
                // it to 0 whatever the rank.
                int num = Singleton<GuildWarData>.Instance.GetGuildWarSpiritNum(lnTotalValue, S2C_data.my_rank);

                if (S2C_data.my_war_value == 0)
                {
                    num = 0;
                }

                SetTextValue("Text_MyValue", num);
            }
            else if (rankType == 3)
            {
                SetTextValue("Text_Title_MyValue", Singleton<LangData>.Instance.Get("client_lang_info_name_GuildWar_Title_My_Jh_Value"));

                // Same rule as type 2, using the quintessence total and lookup.
                int num = Singleton<GuildWarData>.Instance.GetGuildWarQuintessenceNum(jhTotalValue, S2C_data.my_rank);

                if (S2C_data.my_war_value == 0)
                {
                    num = 0;
                }

                SetTextValue("Text_MyValue", num);
            }

            var list = S2C_data.list;
            #region 显示List 队伍

            
            // 初始化List排名
            if (scrollViewAsync == null)
            {

                // The scroll component is added to List_Unit only on the first reply. Later
                // replies reuse it, so a second ScrollViewAsync is never added to the same object.
                GameObject UI = gameObject.transform.Find("List_Unit").gameObject;
                scrollViewAsync = UI.AddComponent<ScrollViewAsync>();//List_Unit


                Vector2 spacing = new Vector2();
                spacing.x = 0;
                spacing.y = 0;
                scrollViewAsync.SetSpacing(spacing); ;//设置单元格间距
                scrollViewAsync.SetCols(1);//垂直滑动时列表列数
            }
            // Existing cells are cleared before the new count is set, so a shorter list leaves no
            // old rows. Offset 0 makes the data index equal the list index.
            scrollViewAsync.RemoveAll();//清空所有单元
            scrollViewAsync.SetDatas(0, list.Count);//设置索引偏移和数据项数量

            // ListView需要载入单元控件
            GameObject prefeb = (GameObject)GameUtils.LoadObject(prefab_path, "Unit_GuildWarValueRank");

            scrollViewAsync.SetProfab(prefeb); //设置要显示的单元
            scrollViewAsync.SetHandler(SetUnitHandler);
            scrollViewAsync.Sort(false);//先按索引排序后刷新显示
            #endregion
        }

        /**List_ 单位设置的回调函数*/
        private void SetUnitHandler(GameObject unit, object index)
        {
            var list = S2C_data.list;
            // With offset 0, index points straight into S2C_data.list, and the shown rank is one
            // higher, so index 0 displays rank 1.
            var row_data = list[(int)index];

            int rank = (int)index + 1;

            SetTextValue(unit, "Text_Rank", rank);
            SetTextValue(unit, "Text_Name", row_data.player_name) ;

            // Both icons are hidden first, so each rank type turns on only its own icon.
            unit.transform.Find("Img_Ico").gameObject.SetActive(false);
            unit.transform.Find("Img_Ico_WarValue").gameObject.SetActive(false);

            if (rankType == 1)
            {

                SetImage(unit, "Img_Ico_WarValue", "UGUI/UI/GuildWar/ico_guildwar_arena");
                unit.transform.Find("Img_Ico_WarValue").gameObject.SetActive(true);
                SetTextValue(unit, "Text_Title_Value", Singleton<LangData>.Instance.Get("client_lang_info_name_GuildWar_Title_My_War_Value_2"));


                SetTextValue(unit, "Text_Value", row_data.war_value);


            }
            else if (rankType == 2)
            {
                unit.transform.Find("Img_Ico").gameObject.SetActive(true);

                SetImage(unit, "Img_Ico", "UGUI/UI/ico/ico_card_spirit");
                SetTextValue(unit, "Text_Title_Value", Singleton<LangData>.Instance.Get("client_lang_info_name_GuildWar_Title_My_Ln_Value_2"));
                // The own row uses my_rank, but each list row derives its amount from its list
                // position. A row whose war value is 0 shows 0.
                int num = Singleton<GuildWarData>.Instance.GetGuildWarSpiritNum(lnTotalValue, rank);

                if (row_data.war_value == 0)
                {
                    num = 0;
                }

                SetTextValue(unit, "Text_Value", num);
            }
            else if (rankType == 3)
            {

                unit.transform.Find("Img_Ico").gameObject.SetActive(true);
                SetImage(unit, "Img_Ico", "UGUI/UI/ico/ico_quintessence");
                SetTextValue(unit, "Text_Title_Value", Singleton<LangData>.Instance.Get("client_lang_info_name_GuildWar_Title_My_Jh_Value_2"));
                int num = Singleton<GuildWarData>.Instance.GetGuildWarQuintessenceNum(jhTotalValue, rank);

                if (row_data.war_value == 0)
                {
                    num = 0;
                }

                SetTextValue(unit, "Text_Value", num);

            }
        }

        //关闭界面
        private void OnBtnClose()
        {
            SoundManager.Instance.PlayOneShot("ui_view_close");
            Debuger.Log("[UIGuildWarValueRank OnBtnClose]");
            CloseSelf();
        }

        #region 协议相关
        /// <summary>
        /// The request carries only the sequence number and time. The rank type is not sent, so the
        /// reply is drawn using the rankType stored by OnInit.
        /// </summary>
        void C2S_GuildWarLoadRank()
        {
            Debuger.Log("[UIGuildWarValueRank] C2S_GuildWarLoadRank");
            var msg = new cs.C2S_GuildWarLoadRank()
            {
                oseq = Singleton<NetManager>.Instance.oseq,
                tm = Singleton<NetManager>.Instance.time
            };
            Singleton<NetManager>.Instance.Send<cs.C2S_GuildWarLoadRank>(msg);
        }

        //载入排行
        public void on_S2C_GuildWarLoadRank(cs.S2C_GuildWarLoadRank data)
        {
            Debuger.Log("[UIGuildWarValueRank] [on_S2C_GuildWarLoadRank]");

            // A non-zero ret keeps any earlier data and leaves the view as it was.
            if (data.ret == 0)
            {
                S2C_data = data;
                InitView();
            }

        }
        #endregion
    }
}

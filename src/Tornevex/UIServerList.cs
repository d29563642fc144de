/*
 * Lists servers given by the caller in a one-column ScrollViewAsync built from the ServerUnit
 * prefab, one unit per HttpServerData. UnitHandler fills each unit with the server name, a status
 * image chosen by LoginData and an optional title line. Clicking a unit makes it LoginData's
 * current server, calls the stored callback and then closes the panel.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

namespace Tornevex
{
    public class UIServerList : UIPanel
    {
        private ScrollViewAsync listAsync;
        //===============================================================
        private HttpServerData[] _servers;
        [XLua.CSharpCallLua]
        public delegate void ServerSelectCallBack();
        private ServerSelectCallBack _cbSelect;
        //===============================================================
        protected override void InitPrefabPath()
        {
            prefab_path = "UI/Login/";
            prefab_name = "UIServerList";
        }

        protected override void BindListeners()
        {
            BindListener("btnClose", OnBtnClose);
        }

        protected override void OnStart()
        {
        }

        public void OnInit(HttpServerData[] servers, ServerSelectCallBack cbSelect)
        {
            SoundManager.Instance.PlayOneShot("ui_view_open");

            Debuger.Log("[UIServerList OnInit]");
            _servers = servers;
            _cbSelect = cbSelect;

            GameObject unitPrefab = (GameObject)GameUtils.LoadObject("UI/Login/", "ServerUnit");
            GameObject panelServerList = GameObject.Find("panelServerList");
            listAsync = panelServerList.AddComponent<ScrollViewAsync>();
            listAsync.SetCols(1);
            listAsync.SetProfab(unitPrefab);
            listAsync.SetHandler(UnitHandler);
            // A null or empty server array leaves the list without units; the close button still
            // works.
            if (_servers != null && _servers.Length > 0)
            {
                listAsync.SetDatas(0, _servers.Length);
            }
        }

        void OnBtnClose()
        {
            SoundManager.Instance.PlayOneShot("ui_view_close");
            CloseSelf();
        }

        public void UnitHandler(GameObject unit, object oId)
        {
            // oId indexes _servers directly, so the unit for oId 0 shows the first array entry;
            // the unit is then renamed after server_id.
            HttpServerData server = _servers[Convert.ToInt32(oId)];

            unit.name = server.server_id.ToString();
            UIPanel.BindListener(unit, () =>
            {
                OnClickServerUnit(server);
            });
            unit.transform.Find("txtName").GetComponent<Text>().text = server.name;

            string spName = Singleton<LoginData>.Instance.GetServerStateImg(server.status);
            UIPanel.SetImage(unit, "imgState", spName);

            // The title line is blank when title, title.na or its text is missing or empty;
            // otherwise na is formatted into the servername language string.
            string userName = server.title == null || server.title.na == null || server.title.na == string.Empty ? string.Empty : server.title.na;
            if (userName != string.Empty)
            {
                unit.transform.Find("txtUserName").GetComponent<Text>().text = Singleton<LangData>.Instance.Get("client_lang_info_name_servername", userName);
            }
            else
            {
                unit.transform.Find("txtUserName").GetComponent<Text>().text = string.Empty;
            }
        }

        void OnClickServerUnit(HttpServerData server)
        {
            SoundManager.Instance.PlayOneShot("ui_card_click");

            // server.index, not the position in _servers, identifies the current server. Unlike
            // the region list, the callback runs here before CloseSelf.
            Singleton<LoginData>.Instance.SetCurServer(server.index);

            _cbSelect();

            CloseSelf();
        }
    }
}

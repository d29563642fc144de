/*
 * Shows one BB's detail panel and lets the player page through BBs by id, buy one, or set it as
 * the fighting partner. OnInit stores the starting id, the mode and a callback, and works out the
 * id range. Then InitBtn, FillUI and FillList build the buttons, the header and a four-row stat
 * list. Paging changes tmpIndex and reruns the same fills. Purchases and partner switches send a
 * request and report back through _cbFight.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Tornevex
{
    public class UIBBShow : UIPanel
    {
        /// <summary>
        /// Marked for XLua so Lua code can supply the callback. The type argument tells which
        /// action happened, and id carries the matching BB or shop id, as set in OnBuyBB,
        /// on_S2C_ShopBuy and OnBBFight.
        /// </summary>
        [XLua.CSharpCallLua]
        public delegate void SetFightCallBack(int type, int id);

        private ScrollViewAsync scrollViewAsync;
        private ModelPet        _model;

        private UIBBShow.SetFightCallBack _cbFight;           
        private int                       minId      = 20001;  //最小的BB编号
        /// <summary>
        /// OnInit replaces this with minId plus the number of card configs minus one, so the
        /// default only holds until then.
        /// </summary>
        private int                       maxId      = 20008;  //最大的BB编号
        /// <summary>
        /// Number of rows in the stat list; FillList, RefreshAllUnit and the four pIndex cases in
        /// FillBBInfo all work with it being 4.
        /// </summary>
        private int                       aCount     = 4;
        /// <summary>
        /// Id of the BB on display; every fill method reads it, and only OnInit and the two arrow
        /// handlers change it.
        /// </summary>
        private int                       tmpIndex;
        private int                       cType      = 1;      // 1是newmain 2是藏宝阁
        
        protected override void InitPrefabPath()
        {
            prefab_path = "UI/BB/";
            prefab_name = "UIBBDetail";
        }

        protected override void BindListeners()
        {
            BindListener("btnClose", OnBtnClose, EventTriggerType.PointerClick);
            BindListener("Bnt_right", ShowNxtBB);
            BindListener("Bnt_left", ShowPreBB);
            BindListener("Button", OnBBFight);
        }

        //打开初始化
        protected override void OnStart()
        {
            Debuger.Log("[UIBBShow] OnStart");
        }

        public virtual void OnInit(int id, int type, SetFightCallBack cb)
        {
            Debuger.Log("[UIBBShow OnInit]" + id);

            SoundManager.Instance.PlayOneShot("ui_view_open");

            tmpIndex      = id;
            cType         = type;
            _cbFight      = cb;

            // Ids are taken as consecutive from minId: with 8 card configs, maxId = 20001 + 8 - 1
            // = 20008.
            maxId = (int)(minId + (Singleton<PetData>.Instance.GetAllCardConfigs().Count) - 1);
            // InitBtn and FillUI need tmpIndex and maxId set first; FillList runs here because it
            // adds a new ScrollViewAsync component to the list object.
            InitBtn();
            FillUI();
            FillList();
        }

        private void OnBtnClose(BaseEventData eventData)
        {
            SoundManager.Instance.PlayOneShot("ui_view_close");
            CloseSelf();
        }

        //初始化按钮
        private void InitBtn()
        {
            // Each arrow hides at its end of the range, which keeps tmpIndex between minId and
            // maxId while paging.
            FindObject("Bnt_right").SetActive(maxId != tmpIndex);
            FindObject("Bnt_left").SetActive(minId != tmpIndex);

            // The three cases are exclusive: owned (fight button), buyable (buy button with
            // price), or neither (Text_beaty message).
            if(Singleton<PetData>.Instance.isHaveBB(tmpIndex))
            {
                FindObject("Text_beaty").SetActive(false);
                FindObject("Button").SetActive(true);
                FindObject("ButtonBuy").SetActive(false);

                // An owned BB that is already the current partner gets a disabled fight button, so
                // it cannot be switched to itself.
                if (Singleton<PetData>.Instance.GetCurPartnerId() == tmpIndex)
                {
                    FindObject("Button").GetComponent<Button>().interactable = false;
                }
                else
                {
                    FindObject("Button").GetComponent<Button>().interactable = true;
                }
            }
            else
            {
                if(Singleton<PetData>.Instance.IsNeedBuy(tmpIndex))
                {
                    FindObject("Text_beaty").SetActive(false);
                    FindObject("Button").SetActive(false);                   
                    FindObject("ButtonBuy").SetActive(true);

                    // The price comes from the shop entry linked to this BB through its shop id,
                    // not from Pet_info.
                    int id = Singleton<PetData>.Instance.GetShopIDById(tmpIndex);
                    int price = Shop_info.Get(id).price;

                    FindObject("ButtonBuy/Txt").GetComponent<Text>().text = "-" + price;

                    BindListener("ButtonBuy",OnBuyBB);

                    // Buying is enabled when money covers the price, so 500 money against a price
                    // of 500 is enough.
                    if (Singleton<MoneyData>.Instance.GetMoney() >= price)
                        FindObject("ButtonBuy").GetComponent<Button>().interactable =true;
                    else
                        FindObject("ButtonBuy").GetComponent<Button>().interactable =false;
                }
                else
                {
                    FindObject("Text_beaty").SetActive(true);                  
                    FindObject("Button").SetActive(false);
                    FindObject("ButtonBuy").SetActive(false);
                }           
            }
        }

        //左右切换BB
        private void ShowNxtBB()
        {
            SoundManager.Instance.PlayOneShot("ui_common_click");
            // There is no bounds check here; InitBtn hides this arrow once tmpIndex reaches maxId.
            tmpIndex++;
            InitBtn();
            FillUI();
            // The list already exists, so its rows are refilled in place for the new BB instead of
            // being rebuilt.
            RefreshAllUnit();
        }

        //左右切换BB
        private void ShowPreBB()
        {
            SoundManager.Instance.PlayOneShot("ui_common_click");
            tmpIndex--;
            InitBtn();
            FillUI();
            RefreshAllUnit();
        }

        //购买BB
        private void OnBuyBB()
        {
            SoundManager.Instance.PlayOneShot("ui_buy_item");
            var beautyId = Singleton<PetData>.Instance.GetShopIDById(tmpIndex);
            // Type 3 reports the purchase with the shop id before the server has replied.
            _cbFight(3, beautyId);
            cs.C2S_ShopBuy send = new cs.C2S_ShopBuy
            {
                oseq = Singleton<NetManager>.Instance.oseq,
                tm   = Singleton<NetManager>.Instance.time,
                id   = beautyId
            };
            Singleton<NetManager>.Instance.Send(send);
            // The waiting popup stays up until on_S2C_ShopBuy closes it.
            Singleton<PopManager>.Instance.ShowWaiting();
        }

        //协议
        public void on_S2C_ShopBuy(cs.S2C_ShopBuy data)
        {
            // Every reply closes the waiting popup, but only ret 0 refreshes the view; after any
            // other ret the buy button stays as it was.
            Singleton<PopManager>.Instance.CloseWaiting();
            if (data.ret == 0)
            {
                InitBtn();
                FillUI();
                // Type 2 reports a completed purchase with the BB id rather than the shop id.
                _cbFight(2, tmpIndex);
            }
        }

        //出战按钮
        private void OnBBFight()
        {
            SoundManager.Instance.PlayOneShot("ui_partner_switch");
            var oldIndex = Singleton<PetData>.Instance.GetCurPartnerId();
            // The local partner id changes before the request is sent, so the view updates without
            // waiting for a server answer.
            Singleton<PetData>.Instance.SetCurPartnerId(tmpIndex);
            cs.C2S_PartnerSwitch send = new cs.C2S_PartnerSwitch
            {
                oseq = Singleton<NetManager>.Instance.oseq,
                tm = Singleton<NetManager>.Instance.time,
                partner_id = tmpIndex
            };
            Singleton<NetManager>.Instance.Send(send);
            
            // Type 1 passes the previous partner id. InitBtn then disables the fight button,
            // because tmpIndex is now the current partner.
            _cbFight(1, oldIndex);
            InitBtn();
        }

        //刷新BB界面
        private void FillUI()
        {
            var info = Pet_info.Get(tmpIndex);

            FindObject("txt_name").GetComponent<Text>().text = Singleton<LangData>.Instance.Get("pet_info_name_" + tmpIndex);
            SetModel(info.m3d);

            // Owned BBs show their bonus text, hidden when e_add_type is 0; unowned ones show the
            // text on how to get them.
            if (Singleton<PetData>.Instance.isHaveBB(tmpIndex))
            {
                if (0 == info.e_add_type)
                {
                    FindObject("Text").SetActive(false);
                }
                else
                { 
                    FindObject("Text").SetActive(true);
                    FindObject("Text").GetComponent<Text>().text = GetAddTypeStr(tmpIndex);
                }
                
            }
            else
            {
                FindObject("Text").SetActive(true);
                FindObject("Text").GetComponent<Text>().text = Singleton<LangData>.Instance.Get("pet_info_desc_get_" + tmpIndex);
            }
        }

        public void SetModel(string icon)
        {
            // The model component is added and set up the first time only; later calls just swap
            // the pet shown.
            _model = FindComponent<ModelPet>(gameObject, "RawImage_BB");
            if (_model == null)
            {
                _model = FindObject(gameObject, "RawImage_BB").AddComponent<ModelPet>();
                _model.SetUp(17,icon,true );
            }
            else
            {
                _model.SetPet(icon);
            }       
        }

        private string GetAddTypeStr(int id)
        {
            string addtypeStr = string.Empty;
            var info = Pet_info.Get(tmpIndex);

            // Values other than 2, 4, 6 and 7 fall to default and return an empty string, which
            // FillUI then shows as empty text.
            switch ((int)info.e_add_type)
            {
                case 2:
                    addtypeStr = string.Format(Singleton<LangData>.Instance.Get("client_lang_info_name_BB_Add_Type_2"), 
                                               Singleton<PetData>.Instance.GetAddRewardStr(2,0,0));
                    break;
                case 4:
                    // Types 4, 6 and 7 derive a level count from e_level_start and e_level_off.
                    // Type 7 also passes that count to GetAddRewardStr.
                    int cnt = Singleton<PetData>.Instance.GetOnceRewardLv(info.e_level_start, info.e_level_off);
                    addtypeStr = string.Format(Singleton<LangData>.Instance.Get("client_lang_info_name_BB_Add_Type_4"), 
                                               cnt,
                                               Singleton<PetData>.Instance.GetAddRewardStr(4,info.e_add_value,0));
                    break;
                case 6:
                    int lvs1 = Singleton<PetData>.Instance.GetRewardLv(info.e_level_start, info.e_level_off);
                    addtypeStr = string.Format(Singleton<LangData>.Instance.Get("client_lang_info_name_BB_Add_Type_6"),
                                               lvs1
                                               );
                    break;
                case 7:
                    int lvs2 = Singleton<PetData>.Instance.GetRewardLv(info.e_level_start, info.e_level_off);
                    addtypeStr = string.Format(Singleton<LangData>.Instance.Get("client_lang_info_name_BB_Add_Type_7"), 
                                               lvs2, 
                                               Singleton<PetData>.Instance.GetAddRewardStr(7,info.e_add_value,lvs2)
                                              );
                    break;
                default:
                    break;
            }

            return addtypeStr;
        }

        private void FillList()
        {
            var go = FindObject("list"); 
            scrollViewAsync = go.AddComponent<ScrollViewAsync>();
            // One column, with the data range 1..aCount giving each row the id that FillBBInfo
            // switches on; RefreshAllUnit uses GetUnit(i+1) to match.
            scrollViewAsync.SetCols(1);
            scrollViewAsync.SetDatas(1, aCount);
            scrollViewAsync.SetProfab(GameUtils.LoadObject("UI/BB/", "BBDetailUnit") as GameObject);
            scrollViewAsync.SetHandler(FillBBInfo);
        }

        private void RefreshAllUnit()
        {
            for (int i = 0; i < aCount; i++)
            {
                var unit = scrollViewAsync.GetUnit(i+1);
                FillBBInfo(unit,i+1);
            }
        }

        private void FillBBInfo(GameObject unit, object id)
        {
            // The row id picks which stat is shown, while the BB itself always comes from
            // tmpIndex.
            var pIndex = (int)id;
            var info = Pet_info.Get(tmpIndex);

            if (1 == pIndex)//基础收益
            {
                unit.transform.Find("Text").GetComponent<Text>().text = Singleton<LangData>.Instance.Get("pet_info_desc_" + tmpIndex);
                if (0 == info.e_add_type)
                    unit.transform.Find("Img_Icon").gameObject.SetActive(false);
                else
                {
                    unit.transform.Find("Img_Icon").gameObject.SetActive(true); 
                    unit.transform.Find("Img_Icon").GetComponent<Image>().sprite = GameUtils.LoadSprite(Singleton<PetData>.Instance.GetAddTypeIcon((int)info.e_add_type));
                }         
            }

            if(2 == pIndex)//boss伤害
            {
                if (0 == info.e_five_element)
                {
                    unit.transform.Find("Text").GetComponent<Text>().text = Singleton<LangData>.Instance.Get("client_lang_info_name_BB_Pro_Hurt_0");
                }
                else
                {
                    var bossAdd = Singleton<PetData>.Instance.GetBossAdd(info.e_five_element, tmpIndex);
                    // bossAdd is a fraction shown as a percent: 0.25 becomes 25.
                    unit.transform.Find("Text").GetComponent<Text>().text = string.Format(Singleton<LangData>.Instance.Get("client_lang_info_name_BB_Pro_Hurt_" + info.e_five_element), (bossAdd * 100.0));
                }
                unit.transform.Find("Img_Icon").GetComponent<Image>().sprite = GameUtils.LoadSprite(Singleton<PetData>.Instance.GetElementIcon(info.e_five_element));
            }

            if(3 == pIndex)//点击的速度
            {
                var click_num = (int)info.e_click_speed;
                if (0 == click_num)
                {
                    // A row whose stat is 0 is hidden instead of left blank. It is shown again for
                    // the next BB, because units are reused while paging.
                    unit.SetActive(false);
                }              
                else
                {
                    unit.SetActive(true);
                    unit.transform.Find("Text").GetComponent<Text>().text = string.Format(Singleton<LangData>.Instance.Get("client_lang_info_name_BB_Click_Num"),click_num);                
                    unit.transform.Find("Img_Icon").GetComponent<Image>().sprite = GameUtils.LoadSprite(Singleton<PetData>.Instance.GetClickIcon());
                }          
            }

            if (4 == pIndex)//建筑上限
            {
                var upTyep = (int)info.e_up_type;
                if (0 == upTyep)
                {
                    unit.SetActive(false);
                }
                else
                {
                    unit.SetActive(true);
                    // e_up_num is divided by 100 before it goes into the text chosen by upTyep.
                    var txt = string.Format(Singleton<LangData>.Instance.Get("client_lang_info_name_BB_Up_Type_" + upTyep), info.e_up_num / 100);
                    unit.transform.Find("Text").GetComponent<Text>().text = txt;
                    unit.transform.Find("Img_Icon").GetComponent<Image>().sprite = GameUtils.LoadSprite(Singleton<PetData>.Instance.GetUpTypeIcon(upTyep));
                }
               
            }
        }
    }
}

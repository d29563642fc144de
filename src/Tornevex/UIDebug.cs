/*
 * Builds a debug panel whose scroll list holds rows that SetUnit handles for ids 1 to 7. Some rows
 * compute game values from their input fields and show them: monster HP and gold for a level,
 * offline gold, stone and soul counts, and an extra pet stone amount. Other rows trigger actions.
 * OnInit creates the ScrollViewAsync and registers SetUnit as the row handler, and SetUnit shows
 * or hides each row's inputs and panels and fills their texts. Pressing a row's btnOk runs
 * OnClickOk, which asks the list to refresh that row and then carries out the action for ids 4, 5
 * and 6.
 */
using cs;
using System;
using UnityEngine;
using UnityEngine.UI;
using XLua;

namespace Tornevex
{
    public class UIDebug : UIPanel
    {
        /// <summary>
        /// DebugComp instance attached to the panel's own GameObject when OnStart runs.
        /// </summary>
        private DebugComp _debugComp;
        /// <summary>
        /// Row list built in OnInit. OnClickOk calls Refresh on it, so OnInit must run before any
        /// Ok button is pressed.
        /// </summary>
        private ScrollViewAsync _scroll;

        protected override void InitPrefabPath()
        {
            prefab_path = "UI/Debug/";
            prefab_name = "UIDebug";
        }

        protected override void BindListeners()
        {
            
        }
        
        protected override void OnStart()
        {
            Debuger.Log("[UIDebug] OnStart");
            _debugComp = gameObject.AddComponent<DebugComp>();
        }
        
        /// <summary>
        /// Creates the list on bg/list with one column and passes 1 and 7 to SetDatas. It then
        /// loads DebugUnit as the row prefab and registers SetUnit to fill each row with its id.
        /// </summary>
        public virtual void OnInit()
        {
            GameObject scrollObj = this.FindObject("bg/list");
            _scroll = scrollObj.AddComponent<ScrollViewAsync>();
            _scroll.SetCols(1);
            _scroll.SetDatas(1, 7);
            _scroll.SetProfab((GameObject)GameUtils.LoadObject("UI/Debug/", "DebugUnit"));
            _scroll.SetHandler(SetUnit);
        }
        
        void SetUnit(GameObject unit, object oId)
        {

            // The closure captures this row's unit and id, so OnClickOk reads the inputs of the
            // same row that was pressed.
            UIPanel.BindListener(UIPanel.FindObject(unit, "btnOk"), () => {
                OnClickOk(unit, oId);
            });
            var iId = Convert.ToInt32(oId);
            var input1 = FindObject(unit, "input1");
            var input2 = FindObject(unit, "input2");
            var panel1 = FindObject(unit, "panel1");
            var panel2 = FindObject(unit, "panel2");

            // Every child starts hidden, and each id branch below turns on only the ones it uses.
            // Any id outside 1 to 7 leaves the row with all four hidden and only the button bound.
            input1.SetActive(false);
            input2.SetActive(false);
            panel1.SetActive(false);
            panel2.SetActive(false);

            //怪物数据
            if (iId == 1)
            {
                input1.SetActive(true);
                input2.SetActive(true);
                panel1.SetActive(true);
                panel2.SetActive(true);
                SetTextValue(unit, "txtTitle", "怪物数据");
                SetTextValue(unit, "panel1/name", "怪物血量");
                SetTextValue(unit, "panel2/name", "怪物金币");

                // An empty input is seeded with the current level, and text the user has already
                // typed is kept on later calls. Non-numeric text makes the int.Parse below throw.
                if (FindComponent<InputField>(unit, "input1").text == string.Empty)
                {
                    FindComponent<InputField>(unit, "input1").text = Singleton<LevelData>.Instance.GetCurLevel().ToString();
                }
                    
                var param1 = FindComponent<InputField>(unit, "input1").text;
                // For example, 50 in input1 shows GetLevelMaxHP(50, true) and GetMonsterGold(50),
                // both formatted with ToEString.
                var level = param1 != string.Empty ? int.Parse(param1) : 0;
                SetTextValue(unit, "panel1/value", Singleton<LevelData>.Instance.GetLevelMaxHP(level, true).ToEString());
                SetTextValue(unit, "panel2/value", Singleton<LevelData>.Instance.GetMonsterGold(level).ToEString());
            }

            //离线金币数据
            if (iId == 2)
            {
                input1.SetActive(true);
                input2.SetActive(true);
                panel1.SetActive(true);
                SetTextValue(unit, "txtTitle", "离线金币");
                SetTextValue(unit, "panel1/name", "离线金币");
                // panel2 stays hidden for this row, so its name and value are blanked.
                SetTextValue(unit, "panel2/name", string.Empty);

                if (FindComponent<InputField>(unit, "input1").text == string.Empty)
                {
                    FindComponent<InputField>(unit, "input1").text = Singleton<LevelData>.Instance.GetCurLevel().ToString();
                }
                
                if (FindComponent<InputField>(unit, "input2").text == string.Empty)
                {
                    FindComponent<InputField>(unit, "input2").text = "1";
                }

                var curLevelText = FindComponent<InputField>(unit, "input1").text;
                var curLevel = curLevelText != string.Empty ? int.Parse(curLevelText) : 0;
                var coefText = FindComponent<InputField>(unit, "input2").text;
                // input2 defaults to 1 and goes in as the first argument of GetOffLineGold, with
                // the level second. Level 30 and coefficient 2 give GetOffLineGold(2, 30).
                var coef = coefText != string.Empty ? int.Parse(coefText) : 0;

                SetTextValue(unit, "panel1/value", PubDesign.GetOffLineGold(coef, curLevel).ToEString());
                SetTextValue(unit, "panel2/value", string.Empty);
            }

            //soul/stone数据
            if (iId == 3)
            {
                // Only the panels are shown. Stone and soul are read straight from MoneyData, with
                // no input.
                panel1.SetActive(true);
                panel2.SetActive(true);
                SetTextValue(unit, "txtTitle", "soul/stone数据");
                SetTextValue(unit, "panel1/name", "stone数量");
                SetTextValue(unit, "panel2/name", "soul数量");
                SetTextValue(unit, "panel1/value", Singleton<MoneyData>.Instance.GetStone().ToString());
                SetTextValue(unit, "panel2/value", Singleton<MoneyData>.Instance.GetSoul().ToString());
            }

            //重新登录
            if (iId == 4)
            {
                // This row only sets a title. The relogin itself runs in OnClickOk.
                SetTextValue(unit, "txtTitle", "重新登录");
            }

            //小飞仙
            if (iId == 5)
            {
                input1.SetActive(true);
                SetTextValue(unit, "txtTitle", "小飞仙");
                // input1 defaults to 0, the value OnClickOk casts to EM_FlySprite_Type.
                if (FindComponent<InputField>(unit, "input1").text == string.Empty)
                    FindComponent<InputField>(unit, "input1").text = "0";
            }

            //反作弊
            if (iId == 6)
            {
                input1.SetActive(true);
                // input1's default text becomes the message of the exception OnClickOk throws for
                // this row.
                if (FindComponent<InputField>(unit, "input1").text == string.Empty)
                    FindComponent<InputField>(unit, "input1").text = "speed_cheating";
                SetTextValue(unit, "txtTitle", "反作弊");
            }

            // 7 宠物额外魂石计算方式
            if(iId == 7)
            {
                input1.SetActive(true);
                input2.SetActive(true);
                panel1.SetActive(true);
                SetTextValue(unit, "txtTitle", "宠物额外魂石");
                SetTextValue(unit, "panel1/name", "宠物额外魂石");
                SetTextValue(unit, "panel2/name", string.Empty);

                if (FindComponent<InputField>(unit, "input1").text == string.Empty)
                {
                    FindComponent<InputField>(unit, "input1").text = Singleton<LevelData>.Instance.GetCurLevel().ToString();
                }

                if (FindComponent<InputField>(unit, "input2").text == string.Empty)
                {
                    FindComponent<InputField>(unit, "input2").text = "1";
                }

                // input2 is seeded and parsed as for id 2, but only the level reaches PetStone.
                var curLevelText = FindComponent<InputField>(unit, "input1").text;
                var curLevel = curLevelText != string.Empty ? int.Parse(curLevelText) : 0;
                var coefText = FindComponent<InputField>(unit, "input2").text;
                var coef = coefText != string.Empty ? int.Parse(coefText) : 0;
                SetTextValue(unit, "panel1/value", PetStone(curLevel));
                SetTextValue(unit, "panel2/value", string.Empty);
            }
        }

        /// <summary>
        /// Refreshes the pressed row first, then acts on the id compared as text. The comparison
        /// matches an id boxed as the int 4 or the string "4" alike.
        /// </summary>
        void OnClickOk(GameObject unit, object oId)
        {
            _scroll.Refresh(oId, false);
            if (oId.ToString() == "4")
            {
                Singleton<ConnectManager>.Instance.ReLogin(string.Empty);
            }

            if (oId.ToString() == "5")
            {
                // Empty input counts as sprite type 0. The sprite is created under the object
                // found at UIRoot/RawImage/panelTouch.
                var param1 = FindComponent<InputField>(unit, "input1").text;
                var spriteType = param1 != string.Empty ? int.Parse(param1) : 0;
                Singleton<FlySpriteData>.Instance.CreateSprite(GameObject.Find("UIRoot/RawImage/panelTouch"), (EM_FlySprite_Type)spriteType);
            }

            if (oId.ToString() == "6")
            {
                var param1 = FindComponent<InputField>(unit, "input1").text;
                // Throws an Exception whose message is input1's text.
                throw new Exception(param1);
            }

        }
        
        //宠物精魄计算
        string PetStone(int curLv)
        {
            // Extra stone is given only on levels at or after e_level_start that sit a multiple of
            // e_level_off past it. With start 10 and step 5, levels 10, 15 and 20 qualify, while 9
            // or 12 return "0".
            int petID = 20006;
            var info = Pet_info.Get(petID);
            if (curLv >= info.e_level_start && (curLv - info.e_level_start) % info.e_level_off == 0)
            {
                BigInteger total = 0;
                long reward = Singleton<LevelData>.Instance.GetPrimalHeroSoulRewards(curLv);
                // e_add_value is scaled by 1/10000, so a reward of 3000 with e_add_value 2500
                // gives 750. The floored result is raised to 1, so a qualifying level never shows
                // 0 even when the product is below one.
                double value = reward * (double)info.e_add_value / 10000d;
                BigInteger b = (BigInteger)Math.Floor(value);
                if (b < 1)
                    b = 1;
                total = total + b;
                return total.ToString();
            }

            return "0";
               
        }
    }
}

/*
 * Shows a floating banner with a boss number. OnInit fills a localized template with the number
 * and starts a tween. The tween drops the panel 100 units, then moves it over two seconds to 50
 * units above where it started, and closes the panel when it ends.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using cs;

namespace Tornevex
{
    public class UIWarPathBossTip : UIPanel
    {
        int bossNum;

        protected override void InitPrefabPath()
        {
            prefab_path = "UI/Main/FightTip/";
            prefab_name = "UIFightTipWarPathBoss";
        }

        protected override void OnStart()
        {
           
        }

        protected override void BindListeners()
        {
            
        }

        public virtual void OnInit(int bossNum)
        {
            Debuger.Log("[UIWarPathResultTip OnInit]");
            this.bossNum = bossNum;
            var name = Singleton<LangData>.Instance.Get("client_lang_info_name_WarPath_Tip_Boss");
            name = string.Format(name, bossNum);
            SetTextValue("Text_BossNum",name);
            floatAni();
        }

        private void floatAni()
        {
            var pos = gameObject.transform.position;
            // The panel starts 100 units below its resting position, so the tween to +50 covers
            // 150 units in total.
            gameObject.transform.position = new Vector3(pos.x,pos.y-100,pos.z);
            LeanTween.move(gameObject,new Vector3(pos.x, pos.y + 50, pos.z), 2f).setEase(LeanTweenType.easeInOutSine).setOnComplete(close);
		}

        private void close()
        {
            CloseSelf();
        }
    }
}

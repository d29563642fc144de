/*
 * A UIPanel that loads the BattleTest prefab from the UI/ folder and binds no listeners. Starting
 * or initialising it only writes debug log lines, and its login handler has an empty body.
 */
using UnityEngine;
using UnityEngine.UI;
using cs;

namespace Tornevex
{
	/// <summary>
	/// 测试模块的UI
	/// </summary>
    public class PanelTest : UIPanel
    {

        protected override void InitPrefabPath()
        {
            prefab_path = "UI/";
            prefab_name = "BattleTest";
        }

        protected override void BindListeners()
        {         
        }

        public virtual void OnInit( int index , string value)
        {
            Debuger.Log("index");
        }

        /* ----------- 事件响应相关 ------- */
        public void on_S2C_Login(S2C_Login data)
        {         
            
        }

        protected override void OnStart()
        {
            Debuger.Log("OnStart");
        }

    }
}

/*
 * Sets up one test character in a scene. Start first times a single big-number power call, then
 * creates and initialises a BattleControl, builds a RolePlayer from the inspector fields and hands
 * it to the battle. After that, Update drives the battle's DoUpdate every frame.
 */
using System;
using UnityEngine;
using System.Diagnostics;
using Debug = UnityEngine.Debug;

namespace Tornevex
{
    public class RoleTest : MonoBehaviour
    {
        private BattleControl battle;

        public int roleIndex;
        public string dressName;
        public string weaponName;
        public string horseDressName;
        public string horseWeaponName;
        public string fashionWeaponName;
        public MODEL_ANIMATION roleAnimation;
        public bool up_horse;

        // Use this for initialization
        void Start()
        {
            #region Stopwatch
            // Times one PowHelper.Pow(1.07, 10960) call, and the elapsed milliseconds end up in
            // timeSpent.
            Stopwatch sw = new Stopwatch();
            //开始计时
            sw.Start();

            //测试代码
            BigInteger ss = PowHelper.Pow(1.07, 10960);

            sw.Stop();
            //结束计时
            TimeSpan ts2 = sw.Elapsed;
            double timeSpent = ts2.TotalMilliseconds;
            #endregion

            battle = new BattleControl();
            battle.Init();

            // Spawn point (0, 0, -10), turned 90 degrees about the Y axis.
            var new_pos = new Vector3(0, 0, -10);
            var rangle = new Vector3(0, 90, 0);
            Quaternion new_rot = Quaternion.Euler(rangle);

            RolePlayer player = new RolePlayer();
            player.Init(null, new_pos, new_rot, roleIndex, dressName, weaponName, horseDressName, horseWeaponName, fashionWeaponName);
            // Horse state and starting animation are applied after Init, taken from the inspector
            // values.
            player.Up_Horse = up_horse;
            player.ToAnimation(roleAnimation);
            player.Speed.cooling = 100;

            battle.M_RolePlayer = player;
        }

        // Update is called once per frame
        void Update()
        {
            if (battle != null)
            {
                battle.DoUpdate();
            }
        }
    }
}

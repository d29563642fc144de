using System;
using UnityEngine;

namespace Tornevex
{
    /// <summary>
    /// 加速器检测：游戏时间比系统时间走得快则上报
    /// </summary>
    public class AntiCheat : MonoBehaviour
    {
        const float CHECK_INTERVAL = 10f;
        const float SPEED_RATE_MAX = 1.3f;
        const int SPEED_CHEAT_TIMES_MAX = 3;

        float _lastGameTime;
        DateTime _lastSysTime;

        void Start()
        {
            ResetCheck();
        }

        void OnApplicationPause(bool pause)
        {
            ResetCheck();
        }

        void ResetCheck()
        {
            _lastGameTime = Time.time;
            _lastSysTime = DateTime.UtcNow;
        }

        void Update()
        {
            float gameDis = Time.time - _lastGameTime;
            if (gameDis < CHECK_INTERVAL)
                return;

            double sysDis = (DateTime.UtcNow - _lastSysTime).TotalSeconds;
            ResetCheck();
            if (gameDis > sysDis * SPEED_RATE_MAX)
            {
                PlayerData player = Singleton<PlayerData>.Instance;
                player.speedCheatTimes++;
                player.ReportCheat(CheatType.SpeedCheat);
                if (player.speedCheatTimes >= SPEED_CHEAT_TIMES_MAX)
                {
                    Singleton<NetManager>.Instance.IsCheating = true;
                    player.CheatWarning();
                }
            }
        }
    }
}

/*
 * Handles login-time messages. The main work is resetting the per-player data singletons and
 * installing the player object received from the server.
 */
namespace Tornevex
{
    public class LoginHandler : HandlerBase
    {
        public override void Init()
        {
        }

        //登录验证
        public void on_S2C_Login(cs.S2C_Login data)
        {
        }

        //获取玩家数据
        public void on_S2C_GetPlayerData(cs.S2C_GetPlayerData data)
        {
            // These singletons are set to null before GlobalVar.Me is replaced, so the previous
            // player's cached data is dropped before the new player is installed.
            Singleton<EquipData>.Instance = null;
            Singleton<CardData>.Instance = null;
            Singleton<FashionData>.Instance = null;
            Singleton<LevelData>.Instance = null;
            Singleton<MoneyData>.Instance = null;
            Singleton<PetData>.Instance = null;
            Singleton<PlayerData>.Instance = null;
            Singleton<FuwenData>.Instance = null;

            Singleton<AdvertisementData>.Instance = null;

            GlobalVar.Me = data.player;

            // startTime is taken when the data arrives and is paired with the server's leftTime,
            // so the remaining ad time can be measured from this moment.
            Singleton<AdvertisementData>.Instance.startTime = GameUtils.GetTimeStamp();
            Singleton<AdvertisementData>.Instance.leftTime = data.player.adData.leftTime;
        }

        //零点刷新
        public void on_S2C_TimeZeroFresh(cs.S2C_TimeZeroFresh data)
        {
        }

        void rl() {
            base.Init();
        }
    }
}

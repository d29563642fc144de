namespace Tornevex
{
    // 国战队伍状态, 与 GuildWarTeamSimpleInfo.status (int) 比较
    public class EM_GuildWarTeamStatus
    {
        public const int Alive = 1;     //空闲
        public const int Dead = 2;      //死亡
        public const int Move = 3;      //移动中
        public const int Fight = 4;     //战斗中
        public const int Free = 5;      //空闲
        public const int Waiting = 6;   //等待
        public const int Arrive = 7;    //行军到达

        public const int TEAM_INIT = 0;
        public const int TEAM_BASE_FREE = Alive;
        public const int TEAM_LOST = Dead;
        public const int TEAM_MOVING = Move;
        public const int TEAM_FIGHTING = Fight;
        public const int TEAM_CITY_FREE = Free;
        public const int TEAM_RELIFE_CD = Waiting;
        public const int TEAM_CITY_FIGHTING = Arrive;
    }
}

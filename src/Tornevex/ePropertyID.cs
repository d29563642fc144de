namespace Tornevex
{
    /// <summary>
    /// 关卡战斗中对象的属性编号(GameAttribute的键)
    /// </summary>
    public enum ePropertyID
    {
        HP = 1,                     //生命
        PHY_ATTACK = 2,             //攻击力
        CRIT = 3,                   //暴击率(万分比)
        CRIT_FACTOR = 4,            //暴击倍率
        PROTOSS_DAMAGE = 5,         //对各种族的伤害加成(万分比)
        FORMICIDAE_DAMAGE = 6,
        HERDING_DAMAGE = 7,
        EVIL_DAMAGE = 8,
        HAZARDOUS_DAMAGE = 9,
        ROLE_TYPE = 10,             //种族,见RoleType
    }
}

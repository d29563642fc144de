namespace Tornevex
{
    /// <summary>
    /// PVP卡牌技能的触发条件(卡牌技能配置 card_skill_info 中的条件编号)
    /// </summary>
    public enum PVP_CONDITION_TYPE
    {
        ON_START = 1,               //战斗开始
        HP_HIGH = 2,                //自身hp比例高于
        HP_LOW = 3,                 //自身hp比例低于
        ENEMY_HP_HIGH = 4,          //敌方hp比例高于
        ENEMY_HP_LOW = 5,           //敌方hp比例低于
        FIGHT_VALUE_LOW = 6,        //自身战斗力低于敌方比例
        ENEMY_FIGHT_VALUE_LOW = 7,  //敌方战斗力低于自身比例
        HIT = 8,                    //命中
        ENEMY_HIT = 9,              //被命中
        DODGE = 10,                 //闪避
        ENEMY_DODGE = 11,           //被闪避
        CRIT = 12,                  //暴击
        ENEMY_CRIT = 13,            //被暴击
        HURTED = 14,                //受到伤害
        ENEMY_HURTED = 15,          //对敌方造成伤害
        ATTACK_END = 16,            //攻击结束
        ENEMY_ATTACK_END = 17,      //敌方攻击结束
    }
}

namespace Tornevex
{
    /// <summary>
    /// PVP属性类型(卡牌技能配置 card_skill_info 中的属性编号)
    /// </summary>
    public enum PVP_ATTRIBUTE_TYPE
    {
        HP = 1,                     //生命
        ATTACK = 2,                 //攻击
        DEFENCE = 3,                //防御
        CRIT_RATE = 4,              //暴击率(万分比)
        CRIT_HURT_RATE = 5,         //暴击伤害(万分比)
        DODGE_RATE = 6,             //闪避率(万分比)
        AVOID_ATTACK_RATE = 7,      //免伤率(万分比)
        FIGHT_VALUE = 8,            //战斗力
    }
}

namespace Tornevex
{
    /// <summary>
    /// 守城战斗对象的属性编号与护盾类型
    /// </summary>
    public enum eAttributeType : byte
    {
        ATTR_HP_MAX = 1,            //生命上限
        ATTR_ATTACK = 2,            //攻击力
        ATTR_CRIT_PROB = 3,         //暴击率(万分比)
        ATTR_CRIT_DAMAGE = 4,       //暴击倍率
        ATTR_DEFENCE_METHOD = 10,   //护盾类型,见DEFENCE_*
        ATTR_CLEAVAGE = 18,         //对魔法免疫的伤害加成(万分比)
        ATTR_MAGIC_CLEAVAGE = 19,   //对物理免疫的伤害加成
        ATTR_MAGIC_REPONSE = 20,    //对魔法护盾的伤害加成
        ATTR_ATTACK_REPONSE = 21,   //对物理护盾的伤害加成,22为对无护盾

        DEFENCE_NONE = 0,
        DEFENCE_ATTACK = 1,
        DEFENCE_MAGIC = 2,
        DEFENCE_ATTACK_IMMUNE = 3,
        DEFENCE_MAGIC_IMMUNE = 4,
    }
}

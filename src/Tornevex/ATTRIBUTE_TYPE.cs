namespace Tornevex
{
    /// <summary>
    /// 守城怪物/伙伴属性,编号与eAttributeType一致
    /// </summary>
    public enum ATTRIBUTE_TYPE
    {
        HP = 1,
        ATTACK = 2,
    }
}

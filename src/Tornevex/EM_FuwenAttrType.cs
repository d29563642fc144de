namespace Tornevex
{
    // EVT_FUWEN 派发的符文 id: 减少每波怪物数量
    public enum EM_FuwenAttrType
    {
        SkillHarm = 13
    }
}

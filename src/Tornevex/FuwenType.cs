namespace Tornevex
{
    // 符文效果大类 (Fuwen_info.big_type), 直接作为 FuwenData.GetFuwenSkillData 的参数
    public class FuwenType
    {
        public const int ClickSkill = 1;
        public const int PetSkill = 12;
    }
}

namespace Tornevex
{
    // 符文效果小类 (Fuwen_info.small_type)
    public class FuwenTypeEffect
    {
        public const int PetLevelUpCost = 1;
        public const int Click = 6;
        public const int PetBaseCrit = 7;
        public const int PetBaseCritHurtRatio = 8;
    }
}

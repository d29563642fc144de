namespace Tornevex
{
    // 宝宝能力 (Pet_info.up_type)
    public enum EM_PetAbility_Type
    {
        Altar_uplevel_money = 2,
    }
}

namespace Tornevex
{
    /// <summary>
    /// 伙伴的上限加成类型(pet_info的up_type)
    /// </summary>
    public enum EM_PetAbility_Type
    {
        Altar_uplevel_money = 2,    //祭坛升级花费减少
    }
}

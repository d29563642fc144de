namespace Tornevex
{
    // CardData.GetCardState 的值: 1 可激活, 2 可升级, 3 可提升品质
    public enum CardState
    {
        Main2 = 1,
        Main2AndMain3 = 3
    }
}

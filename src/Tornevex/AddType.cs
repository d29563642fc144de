namespace Tornevex
{
    // 宝宝额外奖励类型 (Pet_info.add_type)
    public class AddType
    {
        public const int Click = 2;
        public const int Star = 4;
        public const int Gold = 6;
        public const int HLSoul = 7;
    }
}

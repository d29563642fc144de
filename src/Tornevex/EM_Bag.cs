namespace Tornevex
{
    // 背包分类，值同 EM_ItemType
    public enum EM_Bag
    {
        Category_ItemFragment = 5,
    }
}

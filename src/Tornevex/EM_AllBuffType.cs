namespace Tornevex
{
    /// <summary>
    /// 主界面显示的增益(道具配置中buff的id)
    /// </summary>
    public enum EM_AllBuffType
    {
        buff_card = 1,              //月卡
        buff_stone = 2,             //宝石加成
        buff_inspire = 3,           //鼓舞:攻击加成
        buff_gold = 4,              //金币加成
        card_normal = 5,            //至尊卡
        card_super = 6,             //白银卡
    }
}

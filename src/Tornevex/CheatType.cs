namespace Tornevex
{
    // 下标对应 PlayerData.CheatDesc
    public enum CheatType
    {
        DataCheat = 1,
        SpeedCheat = 2,
        TimeCheat = 3,
    }
}

namespace Tornevex
{
    // 成就状态, 与 AchievementUnitInfo.status 一致
    public enum AchieveStatus
    {
        AchieveStatus_UnComplete = 1,
        AchieveStatus_Compliting = 2,
        AchieveStatus_Complete = 3
    }
}

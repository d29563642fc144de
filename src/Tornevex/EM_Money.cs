namespace Tornevex
{
    public enum EM_Money
    {
        EM_MONEY_MONEY = 90001,
        EM_MONEY_GOLD = 90002,
    }
}

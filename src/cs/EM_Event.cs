using ProtoBuf;

namespace cs
{
  [ProtoContract(Name=@"EM_Event")]
  public enum EM_Event
  {
    [ProtoEnum(Name=@"EVT_ACHIVEMENT", Value=1)]
    EVT_ACHIVEMENT = 1,
    [ProtoEnum(Name=@"EVT_ACTIVITY_REDDOT", Value=2)]
    EVT_ACTIVITY_REDDOT = 2,
    [ProtoEnum(Name=@"EVT_ALTAR_EXP", Value=3)]
    EVT_ALTAR_EXP = 3,
    [ProtoEnum(Name=@"EVT_AUTO_FIGHT_REWARD", Value=4)]
    EVT_AUTO_FIGHT_REWARD = 4,
    [ProtoEnum(Name=@"EVT_BERYL", Value=5)]
    EVT_BERYL = 5,
    [ProtoEnum(Name=@"EVT_BUFF", Value=6)]
    EVT_BUFF = 6,
    [ProtoEnum(Name=@"EVT_CARD", Value=7)]
    EVT_CARD = 7,
    [ProtoEnum(Name=@"EVT_CARD_JUMP_CARDCOPY", Value=8)]
    EVT_CARD_JUMP_CARDCOPY = 8,
    [ProtoEnum(Name=@"EVT_CUR_LEVEL", Value=9)]
    EVT_CUR_LEVEL = 9,
    [ProtoEnum(Name=@"EVT_Chat_New", Value=10)]
    EVT_Chat_New = 10,
    [ProtoEnum(Name=@"EVT_DEFEAT", Value=11)]
    EVT_DEFEAT = 11,
    [ProtoEnum(Name=@"EVT_DOUBLE_OPEN", Value=12)]
    EVT_DOUBLE_OPEN = 12,
    [ProtoEnum(Name=@"EVT_DPS", Value=13)]
    EVT_DPS = 13,
    [ProtoEnum(Name=@"EVT_FAMILIAR", Value=14)]
    EVT_FAMILIAR = 14,
    [ProtoEnum(Name=@"EVT_FASHION", Value=15)]
    EVT_FASHION = 15,
    [ProtoEnum(Name=@"EVT_FUNCTION_OPEN", Value=16)]
    EVT_FUNCTION_OPEN = 16,
    [ProtoEnum(Name=@"EVT_FUWEN", Value=17)]
    EVT_FUWEN = 17,
    [ProtoEnum(Name=@"EVT_GAME_EXIT", Value=18)]
    EVT_GAME_EXIT = 18,
    [ProtoEnum(Name=@"EVT_GEM_CHANGE", Value=19)]
    EVT_GEM_CHANGE = 19,
    [ProtoEnum(Name=@"EVT_GOLD", Value=20)]
    EVT_GOLD = 20,
    [ProtoEnum(Name=@"EVT_GUILDWAR_PUSH_CITY_INFO", Value=21)]
    EVT_GUILDWAR_PUSH_CITY_INFO = 21,
    [ProtoEnum(Name=@"EVT_GUILDWAR_PUSH_PRODUCTION", Value=22)]
    EVT_GUILDWAR_PUSH_PRODUCTION = 22,
    [ProtoEnum(Name=@"EVT_GUILDWAR_PUSH_STAGE_STATUS", Value=23)]
    EVT_GUILDWAR_PUSH_STAGE_STATUS = 23,
    [ProtoEnum(Name=@"EVT_GUILDWAR_PUSH_START", Value=24)]
    EVT_GUILDWAR_PUSH_START = 24,
    [ProtoEnum(Name=@"EVT_GUILDWAR_PUSH_TEAM_INFO", Value=25)]
    EVT_GUILDWAR_PUSH_TEAM_INFO = 25,
    [ProtoEnum(Name=@"EVT_GUILDWAR_PUSH_TEAM_MORALE", Value=26)]
    EVT_GUILDWAR_PUSH_TEAM_MORALE = 26,
    [ProtoEnum(Name=@"EVT_GUILDWAR_PUSH_WAR_VALUE", Value=27)]
    EVT_GUILDWAR_PUSH_WAR_VALUE = 27,
    [ProtoEnum(Name=@"EVT_GUILD_CARD_SELECT", Value=28)]
    EVT_GUILD_CARD_SELECT = 28,
    [ProtoEnum(Name=@"EVT_GUILD_DETAIL_UPDATE", Value=29)]
    EVT_GUILD_DETAIL_UPDATE = 29,
    [ProtoEnum(Name=@"EVT_GUILD_INFO", Value=30)]
    EVT_GUILD_INFO = 30,
    [ProtoEnum(Name=@"EVT_GUILD_POSTION_CHANGE_UPDATE", Value=31)]
    EVT_GUILD_POSTION_CHANGE_UPDATE = 31,
    [ProtoEnum(Name=@"EVT_HOLIDAY_REDDOT", Value=32)]
    EVT_HOLIDAY_REDDOT = 32,
    [ProtoEnum(Name=@"EVT_HONOUR", Value=33)]
    EVT_HONOUR = 33,
    [ProtoEnum(Name=@"EVT_HORSE", Value=34)]
    EVT_HORSE = 34,
    [ProtoEnum(Name=@"EVT_HORSE_ADVANCE_STONE", Value=35)]
    EVT_HORSE_ADVANCE_STONE = 35,
    [ProtoEnum(Name=@"EVT_HORSE_LEVEL", Value=36)]
    EVT_HORSE_LEVEL = 36,
    [ProtoEnum(Name=@"EVT_HORSE_LEVEL_STONE", Value=37)]
    EVT_HORSE_LEVEL_STONE = 37,
    [ProtoEnum(Name=@"EVT_LEVEL_REWARD", Value=38)]
    EVT_LEVEL_REWARD = 38,
    [ProtoEnum(Name=@"EVT_LIFE", Value=39)]
    EVT_LIFE = 39,
    [ProtoEnum(Name=@"EVT_MAIL", Value=40)]
    EVT_MAIL = 40,
    [ProtoEnum(Name=@"EVT_MAIN_MENU_CLEAR", Value=41)]
    EVT_MAIN_MENU_CLEAR = 41,
    [ProtoEnum(Name=@"EVT_MAX_LEVEL", Value=42)]
    EVT_MAX_LEVEL = 42,
    [ProtoEnum(Name=@"EVT_MONEY", Value=43)]
    EVT_MONEY = 43,
    [ProtoEnum(Name=@"EVT_NEXTDAY", Value=44)]
    EVT_NEXTDAY = 44,
    [ProtoEnum(Name=@"EVT_OFFLINE_GOLD", Value=45)]
    EVT_OFFLINE_GOLD = 45,
    [ProtoEnum(Name=@"EVT_OPENSERVER_REDDOT", Value=46)]
    EVT_OPENSERVER_REDDOT = 46,
    [ProtoEnum(Name=@"EVT_PARTNER", Value=47)]
    EVT_PARTNER = 47,
    [ProtoEnum(Name=@"EVT_PARTNER_LEVEL", Value=48)]
    EVT_PARTNER_LEVEL = 48,
    [ProtoEnum(Name=@"EVT_POWER", Value=49)]
    EVT_POWER = 49,
    [ProtoEnum(Name=@"EVT_QUINTESSENCE", Value=50)]
    EVT_QUINTESSENCE = 50,
    [ProtoEnum(Name=@"EVT_REBORN", Value=51)]
    EVT_REBORN = 51,
    [ProtoEnum(Name=@"EVT_RUNIC", Value=52)]
    EVT_RUNIC = 52,
    [ProtoEnum(Name=@"EVT_S2C_BOSS_DROP", Value=53)]
    EVT_S2C_BOSS_DROP = 53,
    [ProtoEnum(Name=@"EVT_SOUL", Value=54)]
    EVT_SOUL = 54,
    [ProtoEnum(Name=@"EVT_SPRITE", Value=55)]
    EVT_SPRITE = 55,
    [ProtoEnum(Name=@"EVT_STAR", Value=56)]
    EVT_STAR = 56,
    [ProtoEnum(Name=@"EVT_STAR_CHANGE", Value=57)]
    EVT_STAR_CHANGE = 57,
    [ProtoEnum(Name=@"EVT_STAR_TRANS", Value=58)]
    EVT_STAR_TRANS = 58,
    [ProtoEnum(Name=@"EVT_STONE", Value=59)]
    EVT_STONE = 59,
    [ProtoEnum(Name=@"EVT_TASK_REFRESH", Value=60)]
    EVT_TASK_REFRESH = 60,
    [ProtoEnum(Name=@"EVT_TASK_STATE_CHANGE", Value=61)]
    EVT_TASK_STATE_CHANGE = 61,
    [ProtoEnum(Name=@"EVT_UI_DEFEND_FIGHT_START", Value=62)]
    EVT_UI_DEFEND_FIGHT_START = 62,
    [ProtoEnum(Name=@"EVT_UI_DESTROY", Value=63)]
    EVT_UI_DESTROY = 63,
    [ProtoEnum(Name=@"EVT_UI_WARPATH_FIGHT_START", Value=64)]
    EVT_UI_WARPATH_FIGHT_START = 64,
    [ProtoEnum(Name=@"EVT_WARPATH_BOSSINFO", Value=65)]
    EVT_WARPATH_BOSSINFO = 65,
    [ProtoEnum(Name=@"EVT_WARPATH_GET_REWARD", Value=66)]
    EVT_WARPATH_GET_REWARD = 66,
    [ProtoEnum(Name=@"EVT_WEAPON", Value=67)]
    EVT_WEAPON = 67,
    [ProtoEnum(Name=@"EVT_WEAPONGEM", Value=68)]
    EVT_WEAPONGEM = 68,
    [ProtoEnum(Name=@"EVT_WEAPONTASK_REFRESH", Value=69)]
    EVT_WEAPONTASK_REFRESH = 69,
    [ProtoEnum(Name=@"EVT_WEAPONTASK_STATE_CHANGE", Value=70)]
    EVT_WEAPONTASK_STATE_CHANGE = 70,
    [ProtoEnum(Name=@"EVT_WEAPON_ADVSTONE", Value=71)]
    EVT_WEAPON_ADVSTONE = 71,
    [ProtoEnum(Name=@"EVT_WEAPON_REFINEMENT", Value=72)]
    EVT_WEAPON_REFINEMENT = 72,
    [ProtoEnum(Name=@"EVT_WEAPON_TASK_REFRESH", Value=73)]
    EVT_WEAPON_TASK_REFRESH = 73
  }

}

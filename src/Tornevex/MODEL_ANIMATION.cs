namespace Tornevex
{
    /// <summary>
    /// 模型动画,StringValue为模型上的动画名
    /// </summary>
    public enum MODEL_ANIMATION
    {
        //角色
        [StringValue("idle")] IDLE,
        [StringValue("run")] RUN,
        [StringValue("gongji1")] GONGJI1,
        [StringValue("gongji2")] GONGJI2,
        [StringValue("gongji3")] GONGJI3,
        [StringValue("gongji4")] GONGJI4,
        [StringValue("gongji5")] GONGJI5,
        [StringValue("gongji6")] GONGJI6,
        [StringValue("skill2")] SKILL2,
        [StringValue("skill3")] SKILL3,
        [StringValue("special")] SPECIAL,
        [StringValue("shouji")] SHOUJI,
        [StringValue("dead")] DEAD,
        [StringValue("win")] WIN,
        [StringValue("win_idle")] WIN_IDLE,
        [StringValue("Attack_A")] NAME_Attack_A,

        //角色骑马
        [StringValue("horse_up")] HORSE_UP,
        [StringValue("horse_down")] HORSE_DOWN,
        [StringValue("horse_run")] HORSE_RUN,
        [StringValue("horse_gongji1")] HORSE_GONGJI1,
        [StringValue("horse_skill1")] HORSE_SKILL1,
        [StringValue("horse_skill2")] HORSE_SKILL2,

        //坐骑
        [StringValue("idle")] HORSE_ANIMATION_IDLE,
        [StringValue("run")] HORSE_ANIMATION_RUN,
        [StringValue("up")] HORSE_ANIMATION_UP,
        [StringValue("down")] HORSE_ANIMATION_DOWN,
        [StringValue("skill1")] HORSE_ANIMATION_HORSE_SKILL1,
        [StringValue("skill2")] HORSE_ANIMATION_HORSE_SKILL2,

        //怪物
        [StringValue("walk")] MONSTER_ANIMATION_WALK,
        [StringValue("run")] MONSTER_ANIMATION_RUN,
        [StringValue("into")] MONSTER_ANIMATION_INTO,
        [StringValue("shouji1")] MONSTER_ANIMATION_SHOUJI1,
        [StringValue("shouji2")] MONSTER_ANIMATION_SHOUJI2,
        [StringValue("shouji3")] MONSTER_ANIMATION_SHOUJI3,
        [StringValue("dead1")] MONSTER_ANIMATION_DEAD1,

        //伙伴
        [StringValue("fly_idle")] PET_ANIMATION_FLY_IDLE,
        [StringValue("fly_attack_fireball")] PET_ANIMATION_FLY_ATTACK_FIREBALL,

        //守护精灵
        [StringValue("idle")] TAIL_ANIMATION_IDLE,
        [StringValue("run")] TAIL_ANIMATION_RUN,

        //界面模型
        [StringValue("ui_dl_idle")] UI_DL_IDLE,
        [StringValue("ui_dl_idle_f")] UI_DL_IDLE_F,
        [StringValue("ui_dl_idle_f1")] UI_DL_IDLE_F1,
        [StringValue("ui_dl_idle_f2")] UI_DL_IDLE_F2,
        [StringValue("ui_dl_idle_f3")] UI_DL_IDLE_F3,
        [StringValue("ui_fashion_idle")] UI_FASHION_IDLE,
        [StringValue("ui_hero_walk")] UI_HERO_WALK,
        [StringValue("ui_horse_d_idle")] UI_HORSE_D_IDLE,
        [StringValue("ui_horse_idle_a")] UI_HORSE_IDLE_A,
        [StringValue("ui_horse_idle_b")] UI_HORSE_IDLE_B,
        [StringValue("ui_h_idle_1")] UI_H_IDLE_1,
        [StringValue("ui_h_idle_a")] UI_H_IDLE_A,
        [StringValue("ui_h_idle_b")] UI_H_IDLE_B,
        [StringValue("ui_pet_fly_idle")] UI_PET_FLY_IDLE,
    }
}

/*
 * Runs one side of a turn-based duel between two roles and reports each exchange in a
 * `PVPRoundInfo`. `cards` hold conditional skills. When a random roll succeeds and the condition
 * holds, each skill adds buff values to this role's or the opponent's temporary `attribute`.
 * `GetRealAttrValue` combines those buffs with `base_attribute`, and `Attack` consumes and removes
 * them as it resolves dodge, crit, damage and healing. The expected order is `OnFightStart` on
 * both roles, then `ApplyBaseAttribute` on both, then repeated `Attack` calls. All chance rolls
 * draw from the shared `random`, so the number and order of `HitRate` calls decide which outcome
 * each roll gets.
 */
using System.Collections;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Tornevex
{
    public class PVPRole : PVPRoleAnimation
    {
        /// <summary>
        /// Rates and percentage buffs are in units of 1/10000, so 10000 means 100% and 2500 means
        /// 25%.
        /// </summary>
        private static int RATE_BASE = 10000;
        /// <summary>
        /// Current HP. It stays 0 until `ApplyBaseAttribute` fills it from the base HP value, which
        /// also serves as max HP.
        /// </summary>
        private long hp;
        private PVPRoundInfo round_info;
        private PVPAttribute base_attribute;
        /// <summary>
        /// Temporary buff totals added by skills. `Attack` removes each type once it has been used,
        /// and `ApplyBaseAttribute` clears them all.
        /// </summary>
        private PVPAttribute attribute;
        private ArrayList cards;
        private XRandom random;

        public string role_name;

        /// <summary>
        /// `hp` is not set here, so `IsDie` reports true until `ApplyBaseAttribute` runs.
        /// </summary>
        public PVPRole(PVPFight fight, PVPRoleInfo info, XRandom random, Vector3 position, Quaternion rotation)
        {
            round_info = new PVPRoundInfo();
            base_attribute = info.attribute;
            this.fight = fight;

            role_name = info.name;
            cards = info.cards;
            attribute = new PVPAttribute();
            this.random = random;

            Init(position, rotation, info.roleIndex, info.dressName, info.weaponName, info.horseDressName, info.horseWeaponName, info.fashionWeaponName);
            TimeScale = 1.2f;
        }

        /// <summary>
        /// 打印相关属性
        /// </summary>
        public void DebugInfo()
        {
            var atk = base_attribute.Get(PVP_ATTRIBUTE_TYPE.ATTACK);
            var avoid_atk = base_attribute.Get(PVP_ATTRIBUTE_TYPE.AVOID_ATTACK_RATE);
            var crit_hurt = base_attribute.Get(PVP_ATTRIBUTE_TYPE.CRIT_HURT_RATE);
            var crit = base_attribute.Get(PVP_ATTRIBUTE_TYPE.CRIT_RATE);
            var def = base_attribute.Get(PVP_ATTRIBUTE_TYPE.DEFENCE);
            var dodge = base_attribute.Get(PVP_ATTRIBUTE_TYPE.DODGE_RATE);
            var fight = base_attribute.Get(PVP_ATTRIBUTE_TYPE.FIGHT_VALUE);
            // This local `hp` hides the field, so the log shows the base (max) HP rather than
            // current HP. `DebugHp` shows the current value.
            var hp = base_attribute.Get(PVP_ATTRIBUTE_TYPE.HP);

            Debuger.LogFormat("name:{0}, hp:{1}, atk:{2}, def:{3},crit:{4}, crit_hurt:{5}, dodge:{6}, avoid_atk:{7}, fight:{8}",
                role_name, hp, atk, def, crit, crit_hurt, dodge, avoid_atk, fight);
        }
        /// <summary>
        /// 打印HP
        /// </summary>
        public void DebugHp()
        {
            Debuger.LogFormat("name:{0}, hp:{1}", role_name, hp);
        }

        /// <summary>
        /// 是否已经死亡
        /// </summary>
        public bool IsDie()
        {
            // Damage can drive `hp` below zero for the moment, but `Attack` clamps the defender's
            // `hp` at 0 before the round ends.
            return hp <= 0;
        }

        /// <summary>
        /// 是不是比率
        /// </summary>
        /// <returns></returns>
        public bool IsRate(PVP_ATTRIBUTE_TYPE attrType)
        {
            // These four types are flat additions to a rate. For example, a base dodge of 1500
            // plus a buff of 500 gives 2000, which is 20%.
            if (attrType == PVP_ATTRIBUTE_TYPE.AVOID_ATTACK_RATE ||
                attrType == PVP_ATTRIBUTE_TYPE.CRIT_HURT_RATE ||
                attrType == PVP_ATTRIBUTE_TYPE.CRIT_RATE ||
                attrType == PVP_ATTRIBUTE_TYPE.DODGE_RATE)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 是否是直接替换
        /// </summary>
        /// <returns></returns>
        public bool IsReplace(PVP_ATTRIBUTE_TYPE attrType)
        {
            // For crit hurt, a positive buff replaces the base value instead of adding to it.
            if (attrType == PVP_ATTRIBUTE_TYPE.CRIT_HURT_RATE)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 获取实际的属性值
        /// </summary>
        /// <param name="attrType"></param>
        /// <returns></returns>
        public long GetRealAttrValue(PVP_ATTRIBUTE_TYPE attrType)
        {
            // For crit hurt: base 15000 and buff 20000 give 20000, and a buff of 0 falls back to
            // 15000.
            if(IsReplace(attrType))
            {
                if (attribute.Get(attrType) > 0)
                    return attribute.Get(attrType);
                else
                    return base_attribute.Get(attrType);
            }
            else if (IsRate(attrType))
            {
                return base_attribute.Get(attrType) + attribute.Get(attrType);
            }
            else
            {
                // Other stats scale the base by the buff percentage. For example, attack 500 with
                // buff 2000 gives 500 + 500*2000/10000 = 600.
                return base_attribute.Get(attrType) + base_attribute.Get(attrType) * attribute.Get(attrType) / RATE_BASE;
            }
        }

        /// <summary>
        /// 追加一个技能效果
        /// </summary>
        /// <param name="card"></param>
        private void AppendBuff(PVPRoundInfo round_info, bool is_defence, Card_info card, PVPRole defencer)
        {
            // A buff with `target` 1 goes to this role, and any other `target` goes to `defencer`,
            // even when this role is the defending side of the exchange.
            foreach (CardSkillBuff buff in card.t_skill.t_buffs)
            {
                if (buff.target == 1)
                {
                    attribute.Add(buff.attrType, buff.attrValue);
                }
                else
                {
                    defencer.attribute.Add(buff.attrType, buff.attrValue);
                }
            }
            // Records the card on the attacker's or the defender's list of the shared round
            // report.
            if (is_defence)
            {
                round_info.AddDefenceCard(card);
            }
            else
            {
                round_info.AddCard(card);
            }
        }

        /// <summary>
        /// 根据rate计算技能是否发生
        /// </summary>
        /// <returns></returns>
        private bool HitRate(long rateX10000)
        {
            // Succeeds when a draw below `RATE_BASE` falls under the rate. Each call uses up one
            // draw whether or not anything comes of it.
            return random.nextInt(RATE_BASE) < rateX10000;
        }

        /// <summary>
        /// 向目标追加BUFF
        /// </summary>
        private void AppendBuffByType(PVPRoundInfo round_info, bool is_defence, PVPRole defencer, params PVP_CONDITION_TYPE[] values)
        {
            foreach (Card_info card in cards)
            {
                var type = card.t_skill.t_condition.type;
                var value = card.t_skill.t_condition.value;

                // The roll happens for every card before the condition type is checked, so each
                // call uses one draw per card. If a type appears twice in `values`, the card's
                // buffs are applied twice.
                if (HitRate(card.t_skill.t_condition.rate))
                    foreach (var _type in values)
                    {
                        if (_type == type)
                        {
                            switch (type)
                            {
                                case PVP_CONDITION_TYPE.HP_HIGH: //如果hp比例高于 0-10000
                                    // HP ratios are compared by cross-multiplying instead of
                                    // dividing. For example, with max 8000, hp 5000 and value
                                    // 5000: 50,000,000 > 40,000,000, so the buff applies.
                                    if (hp * RATE_BASE > base_attribute.Get(PVP_ATTRIBUTE_TYPE.HP) * (long)value)
                                    {
                                        AppendBuff(round_info, is_defence, card, defencer);
                                    }
                                    break;
                                case PVP_CONDITION_TYPE.HP_LOW:
                                    if (hp * RATE_BASE < base_attribute.Get(PVP_ATTRIBUTE_TYPE.HP) * (long)value)
                                    {
                                        AppendBuff(round_info, is_defence, card, defencer);
                                    }
                                    break;
                                case PVP_CONDITION_TYPE.ENEMY_HP_HIGH:
                                    if (defencer.hp * RATE_BASE > defencer.base_attribute.Get(PVP_ATTRIBUTE_TYPE.HP) * (long)value)
                                    {
                                        AppendBuff(round_info, is_defence, card, defencer);
                                    }
                                    break;
                                case PVP_CONDITION_TYPE.ENEMY_HP_LOW:
                                    if (defencer.hp * RATE_BASE < defencer.base_attribute.Get(PVP_ATTRIBUTE_TYPE.HP) * (long)value)
                                    {
                                        AppendBuff(round_info, is_defence, card, defencer);
                                    }
                                    break;
                                case PVP_CONDITION_TYPE.FIGHT_VALUE_LOW:
                                    // Holds when this role's base fight value is under
                                    // `value`/10000 of the opponent's. For example, 900 against
                                    // 1000 with value 10000 applies.
                                    if (base_attribute.Get(PVP_ATTRIBUTE_TYPE.FIGHT_VALUE) * RATE_BASE < defencer.base_attribute.Get(PVP_ATTRIBUTE_TYPE.FIGHT_VALUE) * (long)value)
                                    {
                                        AppendBuff(round_info, is_defence, card, defencer);
                                    }
                                    break;
                                case PVP_CONDITION_TYPE.ENEMY_FIGHT_VALUE_LOW:
                                    if (defencer.base_attribute.Get(PVP_ATTRIBUTE_TYPE.FIGHT_VALUE) * RATE_BASE < base_attribute.Get(PVP_ATTRIBUTE_TYPE.FIGHT_VALUE) * (long)value)
                                    {
                                        AppendBuff(round_info, is_defence, card, defencer);
                                    }
                                    break;
                                // Any other matching type, such as `HIT` or `CRIT`, has no extra
                                // test beyond the roll.
                                default:
                                    AppendBuff(round_info, is_defence, card, defencer);
                                    break;
                            }
                        }
                    }
            }
        }

        private void OnMiss(PVPRole defencer)
        {
            
        }

        /// <summary>
        /// An HP buff is a heal equal to that fraction of max HP. It records the actual gain after
        /// capping, not the nominal amount.
        /// </summary>
        private void RecoverHp(PVPRoundInfo round_info, bool is_defence)
        {
            //获取武将回复血量的值
            var hp_value = attribute.Get(PVP_ATTRIBUTE_TYPE.HP);
            if (hp_value > 0)
            {
                //计算增加血量之后的值
                //对比最大的hp
                var max_hp = base_attribute.Get(PVP_ATTRIBUTE_TYPE.HP);
                var old_hp = hp;

                // Max 8000 and buff 500 give 400. With hp at 7800, the result is capped at 8000
                // and the recorded change is 200.
                var add_value = base_attribute.Get(PVP_ATTRIBUTE_TYPE.HP) * hp_value / RATE_BASE;
                hp = System.Math.Min(hp + add_value, max_hp);

                var hp_change = hp - old_hp;
                if (is_defence)
                {
                    round_info.defencer_recover_hp = hp_change;
                }
                else
                {
                    round_info.recover_hp = hp_change;
                }
            }
        }

        //进行一轮战斗
        public PVPRoundInfo Attack(PVPRole defencer)
        {
            // The same `round_info` instance is reset and returned on every call, and the
            // defender's triggers also write into it. A caller that needs an earlier round must
            // copy it first.
            round_info.Next();

            //计算出播放的动画
            round_info.animation = NextAttackAnimation();

            //如果有hp高于百分比的，提前生效
            AppendBuffByType(round_info, false, defencer, new PVP_CONDITION_TYPE[] { 
                PVP_CONDITION_TYPE.HP_HIGH,
                PVP_CONDITION_TYPE.HP_LOW,
                PVP_CONDITION_TYPE.ENEMY_HP_HIGH,
                PVP_CONDITION_TYPE.ENEMY_HP_LOW,
                PVP_CONDITION_TYPE.FIGHT_VALUE_LOW,
                PVP_CONDITION_TYPE.ENEMY_FIGHT_VALUE_LOW
            });

            //获得该武将的闪避率
            var dodge_rate = defencer.GetRealAttrValue(PVP_ATTRIBUTE_TYPE.DODGE_RATE);
            //清理本次回合的闪避率
            defencer.attribute.Remove(PVP_ATTRIBUTE_TYPE.DODGE_RATE);
            // HP and fight-value conditions are applied before this roll, so they can raise the
            // dodge rate that was just read. The defender's temporary dodge is used up whether or
            // not the dodge succeeds.
            if (HitRate(dodge_rate))
            {
                //如果闪避，那么applyBuff带给对方和自己
                round_info.is_miss = true;
                // On a miss the attacker's attack and crit buffs are discarded. The defender's
                // `DEFENCE` and `AVOID_ATTACK_RATE` buffs and both sides' HP buffs remain, and no
                // healing happens.
                attribute.Remove(PVP_ATTRIBUTE_TYPE.ATTACK);
                attribute.Remove(PVP_ATTRIBUTE_TYPE.CRIT_HURT_RATE);
                attribute.Remove(PVP_ATTRIBUTE_TYPE.CRIT_RATE);
                // The attacker's triggers come before the defender's, and the "end" triggers come
                // last. Both sides still write into this role's `round_info`.
                AppendBuffByType(round_info, false, defencer, new PVP_CONDITION_TYPE[] { PVP_CONDITION_TYPE.ENEMY_DODGE });
                defencer.AppendBuffByType(round_info, true, this, new PVP_CONDITION_TYPE[] { PVP_CONDITION_TYPE.DODGE });
                AppendBuffByType(round_info, false, defencer, new PVP_CONDITION_TYPE[] { PVP_CONDITION_TYPE.ATTACK_END });
                defencer.AppendBuffByType(round_info, true, this, new PVP_CONDITION_TYPE[] { PVP_CONDITION_TYPE.ENEMY_ATTACK_END });

                OnMiss(defencer);
            }
            else
            {
                //如果不闪避，那么applyBuff带给对方和自己
                round_info.is_miss = false;
                // Hit triggers fire before the crit rate is read, so they can raise it for this
                // same attack.
                AppendBuffByType(round_info, false, defencer, new PVP_CONDITION_TYPE[] { PVP_CONDITION_TYPE.HIT });
                defencer.AppendBuffByType(round_info, true, this, new PVP_CONDITION_TYPE[] { PVP_CONDITION_TYPE.ENEMY_HIT });

                //获取是否暴击
                var crit_rate = GetRealAttrValue(PVP_ATTRIBUTE_TYPE.CRIT_RATE);
                attribute.Remove(PVP_ATTRIBUTE_TYPE.CRIT_RATE);
                var crited = false;
                if (HitRate(crit_rate))
                {
                    round_info.is_crit = true;

                    //applyBuff暴击生效，带给自己和对方
                    crited = true;
                    // Crit triggers fire before damage is computed, so they can add attack or
                    // crit-hurt buffs that take effect in this hit.
                    AppendBuffByType(round_info, false, defencer, new PVP_CONDITION_TYPE[] { PVP_CONDITION_TYPE.CRIT });
                    defencer.AppendBuffByType(round_info, true, this, new PVP_CONDITION_TYPE[] { PVP_CONDITION_TYPE.ENEMY_CRIT });
                }
                else
                {
                    round_info.is_crit = false;
                }

                //计算伤害
                var atk = GetRealAttrValue(PVP_ATTRIBUTE_TYPE.ATTACK);
                var def = defencer.GetRealAttrValue(PVP_ATTRIBUTE_TYPE.DEFENCE);
                var avoid_atk = defencer.GetRealAttrValue(PVP_ATTRIBUTE_TYPE.AVOID_ATTACK_RATE);

                // For example, attack 600, defence 200 and avoid 1000 give 400*9000/10000 = 360.
                // If defence is at least attack, the result is zero or negative.
                var hurt = (atk - def) * (RATE_BASE - avoid_atk) / RATE_BASE;
                if (crited)
                {
                    //ADD 计算伤害系数
                    var crit_hurt_ex = GetRealAttrValue(PVP_ATTRIBUTE_TYPE.CRIT_HURT_RATE);
                    // Crit hurt is a multiplier in 1/10000 units, so 15000 turns 360 into 540. A
                    // crit-hurt value below 10000 would lower the damage.
                    hurt = hurt * crit_hurt_ex / RATE_BASE;
                }

                // The minimum of 10 is applied after the crit multiplier, so every hit that lands
                // does at least 10 damage, including negative raw results.
                hurt = System.Math.Max(hurt, 10);

                round_info.hurt = hurt;

                attribute.Remove(PVP_ATTRIBUTE_TYPE.ATTACK);
                attribute.Remove(PVP_ATTRIBUTE_TYPE.CRIT_HURT_RATE);
                defencer.attribute.Remove(PVP_ATTRIBUTE_TYPE.DEFENCE);
                defencer.attribute.Remove(PVP_ATTRIBUTE_TYPE.AVOID_ATTACK_RATE);

                // HP is deducted before the hurt triggers fire. Conditions in these trigger lists
                // are not re-tested against the new HP, since those lists only contain the hurt
                // types.
                defencer.hp -= hurt;
                AppendBuffByType(round_info, false, defencer, new PVP_CONDITION_TYPE[] { PVP_CONDITION_TYPE.ENEMY_HURTED });
                defencer.AppendBuffByType(round_info, true, this, new PVP_CONDITION_TYPE[] { PVP_CONDITION_TYPE.HURTED });


                //applyBuff攻击结束
                AppendBuffByType(round_info, false, defencer, new PVP_CONDITION_TYPE[] { PVP_CONDITION_TYPE.ATTACK_END });
                defencer.AppendBuffByType(round_info, true, this, new PVP_CONDITION_TYPE[] { PVP_CONDITION_TYPE.ENEMY_ATTACK_END });


                //计算回血
                RecoverHp(round_info, false);
                // Healing runs after all triggers so that their HP buffs count. The defender heals
                // from a possibly negative `hp` before being clamped at 0, so a heal can bring it
                // back above zero.
                defencer.RecoverHp(round_info, true);

                //检测双方手里hp
                defencer.hp = System.Math.Max(0, defencer.hp);

                // HP buffs are used up by this round's healing and must not carry over into the
                // next round.
                attribute.Remove(PVP_ATTRIBUTE_TYPE.HP);
                defencer.attribute.Remove(PVP_ATTRIBUTE_TYPE.HP);
            }
        
            // This is filled on both the hit and miss paths. The attacker's `hp` is not clamped
            // here.
            round_info.defencer_left_hp = defencer.hp;
            round_info.left_hp = hp;

            return round_info;
        }

        /// <summary>
        /// 追加Buff
        /// </summary>
        private void AppendBuffOnStart(ArrayList buffs, PVPRole defencer)
        {
            // Uses the same target split as `AppendBuff`, but does not record the card in a round
            // report.
            foreach (CardSkillBuff buff in buffs)
            {
                if (buff.target == 1)
                {
                    attribute.Add(buff.attrType, buff.attrValue);
                }
                else
                {
                    defencer.attribute.Add(buff.attrType, buff.attrValue);
                }
            }
        }

        /// <summary>
        /// 应用初始BUFF
        /// </summary>
        public void ApplyBaseAttribute()
        {
            // Makes the accumulated buffs permanent, using the same replace, rate and percentage
            // rules as `GetRealAttrValue`. For example, base HP 8000 with a buff of 1000 becomes
            // 8800.
            foreach (var attr in attribute.Attrs)
            {
                if (IsReplace(attr.Key))
                {
                    if (attr.Value > 0)
                    {
                        base_attribute.Set(attr.Key, attr.Value);
                    }
                }
                else
                if (IsRate(attr.Key))
                {
                    base_attribute.Set(attr.Key, base_attribute.Get(attr.Key) + attr.Value);
                }
                else
                {
                    base_attribute.Set(attr.Key, base_attribute.Get(attr.Key) + base_attribute.Get(attr.Key) * attr.Value / RATE_BASE);
                }
            }
            // A role starts the fight at its new max HP.
            hp = base_attribute.Get(PVP_ATTRIBUTE_TYPE.HP);
            // Clearing here stops the folded start buffs from also counting as temporary buffs
            // during `Attack`.
            attribute.Clear();
        }

        /// <summary>
        /// 当战斗开始的时候触发的Buff
        /// </summary>
        public void OnFightStart(PVPRole defencer)
        {
            // Start buffs can target the opponent, so both roles should run this before either
            // calls `ApplyBaseAttribute`. Otherwise buffs added after that call stay temporary and
            // are removed by `Attack`.
            foreach (Card_info card in cards)
            {
                // The roll is made for every card before the `ON_START` check, so cards of other
                // types still use up draws.
                if (HitRate(card.t_skill.t_condition.rate))
                {
                    var type = card.t_skill.t_condition.type;
                    if (type == PVP_CONDITION_TYPE.ON_START)
                    {
                        AppendBuffOnStart(card.t_skill.t_buffs, defencer);
                    }
                }
            }
        }
    }
}

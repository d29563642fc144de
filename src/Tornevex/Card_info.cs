/*
 * Holds one card's configuration row, keyed by id, and prepares derived fields once loaded.
 * assemble converts the plain crit, damage, defence, dodge, talent and talent_final values into
 * their EncryptInt counterparts and links the card's CardSkill_info by skill_id. The static
 * methods read rows from GameConfigManager's map.
 */
using System;

namespace Tornevex
{
    [Serializable]
    [ConfigAnnotation(FileName = "dbc/card_info", StructType = "map", IDName = "id")]
    public class Card_info : GameConfigBase
    {
        public string avatar;
        public int crit;
        public EncryptInt e_crit;
        public int damage;
        public EncryptInt e_damage;
        public int defence;
        public EncryptInt e_defence;
        public int dodge;
        public EncryptInt e_dodge;
        public int en_id;
        public int en_num;
        public string icon;
        public int id;
        public int job;
        public int magic;
        public int max_hp;
        public int mt_id;
        public int skill_id;
        public int talent;
        public EncryptInt e_talent;
        public int talent_final;
        public EncryptInt e_talent_final;
        public int type;

        [NonSerialized]
        public CardSkill_info t_skill;

        /// <summary>
        /// Accepts any value that Convert.ToInt32 can convert, such as a boxed int or the string
        /// "12".
        /// </summary>
        public static Card_info Get(object id)
        {
            return Singleton<GameConfigManager>.Instance.GetConfigByKey<Card_info>(Convert.ToInt32(id));
        }

        public static System.Collections.Generic.Dictionary<object, Card_info> GetAll()
        {
            return Singleton<GameConfigManager>.Instance.GetConfigMap<Card_info>();
        }

        /// <summary>
        /// Scans the whole map and returns the first card whose magic equals magicId, or null if
        /// none does; magicId is converted again for each row.
        /// </summary>
        public static Card_info GetByMagic(object magicId)
        {
            foreach (var item in Card_info.GetAll())
            {
                Card_info t = item.Value;
                if (t.magic == Convert.ToInt32(magicId))
                    return t;
            }
            return null;
        }
        public override bool assemble()
        {
            e_crit = (EncryptInt)crit;

            e_damage = (EncryptInt)damage;

            e_defence = (EncryptInt)defence;

            e_dodge = (EncryptInt)dodge;

            e_talent = (EncryptInt)talent;

            e_talent_final = (EncryptInt)talent_final;

            // Reads CardSkill_info through the manager; DbcLoader.LoadAll loads CardSkill_info
            // earlier than Card_info.
            t_skill = CardSkill_info.Get(skill_id);

            return true;
        }
    }
}

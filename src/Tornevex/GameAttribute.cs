/*
 * Holds attribute values as a map from an integer code to an EncryptBigInteger, with codes from
 * the constants below. Add accumulates into a code, Set overwrites it, and Get reads it, giving 0
 * for absent codes. The GameAttribute overload of Add merges another set into this one.
 */
using System.Collections.Generic;

namespace Tornevex
{
    public class GameAttribute
    {
        public const int Hp = 1;
        public const int Speed = 11;
        public const int AttackDestance = 12;
        public const int AttackPerSec = 13;
        public const int SSRPutOn = 14;
        public const int SuperSSRPutOn = 15;
        public const int SSRResistence = 16;
        public const int SuperSSRResistence = 17;

        Dictionary<int, EncryptBigInteger> attrs;

        public GameAttribute()
        {
            attrs = new Dictionary<int, EncryptBigInteger>();
        }

        public void Add(int attrType, BigInteger value)
        {
            // Codes of zero or below are ignored here and read back as 0 from Get; Set does not
            // apply this check.
            if(attrType <= 0) return;

            if(attrs.ContainsKey(attrType))
            {
                attrs[attrType] = attrs[attrType].Value + value;
                
            }
            else{
                attrs.Add(attrType, value);
            }

        }

        public void Set(int attrType, BigInteger value)
        {
            attrs[attrType] = value;
        }

        public void Set(AttributeType attrType, BigInteger value)
        {
            Set((int)attrType, value);
        }

        public GameAttribute Add(GameAttribute attr)
        {
            if(null != attr)
            {
                // Each code in attr is summed into this instance, and codes present only here stay
                // unchanged; returning this lets calls be chained.
                foreach(var pair in attr.attrs)
                {
                    var type = pair.Key;
                    var value = pair.Value;

                    Add(type, value.Value);
                }
            }

            return this;
        }

        public BigInteger Get(int attrType)
        {
            if(attrType <= 0) return new BigInteger(0L);
            
            if(attrs.ContainsKey(attrType))
            {
                var attr = attrs[attrType];
                return attr.Value;
            }

            return new BigInteger(0L);
        }

        public GameAttribute clone()
        {
            GameAttribute attr = new GameAttribute();
            foreach(var data in attrs)
            {
                // Each value is rebuilt as a newly constructed BigInteger from its string form
                // through ToEString.
                attr.Set(data.Key, new BigInteger(data.Value.Value.ToEString()));
            }

            return attr;
        }
    }
}

/*
 * Keeps a string beside a copy with every char XORed by a key. On each read it re-derives that
 * copy to detect edits made to either field.
 */
using UnityEngine;
using System.Text;
using System;

namespace Tornevex
{
    public struct EncryptString
    {
        public const char _key = 'k';
        private string _value;
        private string _encryptValue;

        public EncryptString(string v)
        {
            _value = v;
            _encryptValue = Encrypt(_value);
        }

        public static implicit operator EncryptString(string value)
        {
            return new EncryptString(value);
        }

        public string Value
        {
            get
            {
                Validate();
                return _value;
            }
            set{
                _value = value;
                _encryptValue = Encrypt(_value);
            }
        }

        public bool Validate()
        {
            // The null pair is tested first, so a default struct passes without reaching Encrypt,
            // which calls ToCharArray on its argument.
            bool check = (_value == null && _encryptValue == null) || _encryptValue == Encrypt(_value);
            if(!check) throw new System.Exception("data_cheating");
            return check;
        }


        /// <summary>
        /// The output has one char per input char, so length is preserved and an empty string
        /// yields an empty string.
        /// </summary>
        public static string Encrypt(string str)
        {
            StringBuilder sb = new StringBuilder();
            char[] chas = str.ToCharArray();

            foreach(char cha in chas)
            {
                char ch = (char) (cha ^ EncryptString._key);
                sb.Append(ch);
            }

            return sb.ToString();
        }

        public override string ToString ()
        {
            return Value;
        }
    }
}

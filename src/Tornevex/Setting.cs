/*
 * One shared settings object, made on the first GetInstance call and reused after, with high speed
 * off by default.
 */
using UnityEngine;

namespace Tornevex
{
    public class Setting
    {
        public bool highSpeed = false;

        static Setting _instance = null;

        public static Setting GetInstance()
        {
            if (_instance == null)
            {
                _instance = new Setting();
            }
            return _instance;
        }
    }
}

/*
 * Holds one player's PVP role data: server name, attributes, collected cards, model index, and
 * dress and weapon names for the role, horse and fashion weapon.
 */
using Newtonsoft.Json;
using System.Collections;
using System.Security.Cryptography;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Tornevex
{
    public class PVPRoleInfo
    {
        public string name;  //玩家服务器名字
        public PVPAttribute attribute;
        public ArrayList cards;
        public int roleIndex;//第1个模型，第2个模型
        public string dressName;
        public string weaponName;
        public string horseDressName;
        public string horseWeaponName;
        public string fashionWeaponName;

        public PVPRoleInfo()
        {
            cards = new ArrayList();
        }

        public void AddCard(Card_info card)
        {
            // Cards is a public field that callers may set to null, so it is recreated here before
            // adding.
            if (cards == null)
            {
                cards = new ArrayList();
            }
            cards.Add(card);
        }
    }
}

using System.Collections.Generic;
using Tornevex;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Tornevex.Tests
{
    // A PVP fight is replayed from the seed the server sends and the two sides' attributes: PVPFight's
    // own round logic (XRandom for who starts, dodge, crit and card skills) gives the same rounds again.
    public class PVPFightTests
    {
        const string Stage = "pvp1";

        class Replay
        {
            public readonly List<string> rounds = new List<string>();
            public int gameOver = -1;
        }

        static PVPRoleInfo Side(string name, long hp, long attack, long defence)
        {
            PVPAttribute attribute = new PVPAttribute();
            attribute.Set(PVP_ATTRIBUTE_TYPE.HP, hp);
            attribute.Set(PVP_ATTRIBUTE_TYPE.ATTACK, attack);
            attribute.Set(PVP_ATTRIBUTE_TYPE.DEFENCE, defence);
            attribute.Set(PVP_ATTRIBUTE_TYPE.CRIT_RATE, 2000);
            attribute.Set(PVP_ATTRIBUTE_TYPE.CRIT_HURT_RATE, 15000);
            attribute.Set(PVP_ATTRIBUTE_TYPE.DODGE_RATE, 1500);
            attribute.Set(PVP_ATTRIBUTE_TYPE.FIGHT_VALUE, hp / 10 + attack);

            // a card skill: on a hit, half of the time, own attack +20%
            Card_info card = new Card_info();
            card.t_skill = new CardSkill_info();
            card.t_skill.condition = (int)PVP_CONDITION_TYPE.HIT + "_0_5000";
            card.t_skill.buffs = "1_" + (int)PVP_ATTRIBUTE_TYPE.ATTACK + "_2000";
            card.t_skill.assemble();

            PVPRoleInfo info = new PVPRoleInfo();
            info.name = name;
            info.roleIndex = 1;
            info.dressName = "role2-sz3";
            info.attribute = attribute;
            info.AddCard(card);
            return info;
        }

        static Replay Fight(long seed)
        {
            PlayerLoop.Reset();
            UnityEngine.SceneManagement.SceneManager.Register(Stage, () =>
            {
                GameObject stage = new GameObject(Stage);
                new GameObject("Camera", typeof(Camera)).transform.SetParent(stage.transform, false);
                new GameObject("Plane", typeof(MeshFilter)).transform.SetParent(stage.transform, false);
            });
            new GameObject("Main Camera", typeof(Camera));

            Replay replay = new Replay();
            PVPFight fight = new GameObject("RawImage", typeof(RectTransform)).AddComponent<PVPFight>();
            fight.Action_Round = r => replay.rounds.Add(string.Join(" ", r.attacker_round, r.is_miss, r.is_crit, r.hurt, r.left_hp, r.defencer_left_hp));
            fight.Action_GameOver = type => replay.gameOver = type;
            fight.SetUp(14, Stage, seed, Side("strong", 200000, 6000, 500), Side("weak", 60000, 2500, 200));
            fight.StartUp(true);
            for (int i = 0; i < 300 && replay.gameOver < 0; i++)
            {
                PlayerLoop.Frame();
            }
            return replay;
        }

        [Fact]
        public void SameSeedAndSidesGiveTheSameRoundsAndTheStrongerSideWins()
        {
            Replay first = Fight(20240611L);
            Replay second = Fight(20240611L);

            Assert.True(first.rounds.Count > 2);
            Assert.Equal(first.rounds, second.rounds);
            Assert.Equal(first.gameOver, second.gameOver);
            Assert.Equal(1, first.gameOver);    // 1: the defender fell, the attacker ("strong") won
        }

        [Fact]
        public void XRandomRepeatsFromItsSeed()
        {
            XRandom a = new XRandom(42L), b = new XRandom(42L);
            for (int i = 0; i < 100; i++)
            {
                int n = a.nextInt(10000);
                Assert.Equal(n, b.nextInt(10000));
                Assert.InRange(n, 0, 9999);
            }
            // java.util.Random(42).nextInt(10) starts 0, 3, 8
            XRandom java = new XRandom(42L);
            Assert.Equal(new[] { 0, 3, 8 }, new[] { java.nextInt(10), java.nextInt(10), java.nextInt(10) });
        }
    }
}

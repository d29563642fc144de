/*
 * A test panel that turns debug logging on at start and shows one of three model preview scenes
 * under its root, chosen by testType, filled with hard-coded sample data. The scenes are the hero
 * altar, the hold-ground wave with a pet, and a two-role PVP fight. OnStart calls InitGame, which
 * calls TestModelImage. Each branch activates its own child object and sets up the component on
 * that child's RawImage, and the other two children are deactivated. A testType outside 0–2 hides
 * all three.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Tornevex
{

    public class UIGameTest : UIRoot
    {
        /// <summary>
        /// Inspector-set names passed as the string arguments to ModelAltar.SetUp; holdground and
        /// pvp go to the HoldGround and PVPFight SetUp calls below.
        /// </summary>
        public string altar;
        public string altarGameObject;
        public string holdground;
        public string pvp;

        /// <summary>
        /// 0 shows the altar, 1 the hold-ground scene, 2 the PVP fight; any other value shows none.
        /// </summary>
        public int testType;

        public UIGameTest()
        {

        }

        /// <summary>
        /// Sets the prefab location fields inherited from UIRoot, here folder "UI/" and name
        /// "GameTest".
        /// </summary>
        protected override void InitPrefabPath()
        {
            this.prefab_path = "UI/";
            this.prefab_name = "GameTest";
        }
        
        protected override void BindListeners()
        {
        }

        /// <summary>
        /// Enables debug output before InitGame, which sets the same flag again and then builds the
        /// preview.
        /// </summary>
        protected override void OnStart()
        {
            Debuger.IsDebug = true;
            this.InitGame();
        }

        /// <summary>
        /// The three checks are independent, so exactly one scene is activated for testType 0, 1 or
        /// 2, and each unselected scene is deactivated.
        /// </summary>
        public void TestModelImage()
        {
            //ModelAltar
            if (this.testType == 0)
            {
                this.rootGameObject.transform.Find("Altar").gameObject.SetActive(true);
                var altarParent = this.rootGameObject.transform.Find("Altar/RawImage");
                // When the RawImage child is missing, the scene stays active but no component is
                // set up.
                if (altarParent != null)
                {
                    var ma = altarParent.gameObject.GetComponent<ModelAltar>();
                    ma.SetUp(13, this.altar, this.altarGameObject);
                    // Adds five heroes by name, in this order, after SetUp has configured the
                    // altar.
                    ma.AddHero("hero1");
                    ma.AddHero("hero2");
                    ma.AddHero("hero6");
                    ma.AddHero("hero4");
                    ma.AddHero("hero5");
                }
            }
            else
            {
                this.rootGameObject.transform.Find("Altar").gameObject.SetActive(false);
            }

            if (this.testType == 1)
            {
                this.rootGameObject.transform.Find("Holdground").gameObject.SetActive(true);
                //ModelHoldGround
                var altarParent = this.rootGameObject.transform.Find("Holdground/RawImage");
                if (altarParent != null)
                {
                    var ma = altarParent.gameObject.GetComponent<HoldGround>();
                    ma.SetUp(14, this.holdground);
                    
                    // Wave data starts at 0 kills with a maximum count of 30 and holds the two
                    // monster entries built below.
                    var data = new HoldGroundLevelWave();
                    data.kill_count = 0;
                    data.max_count = 30;

                    // The array size of 2 matches the two entries filled below; m and att are
                    // reassigned to new objects, so the two entries share no instance.
                    var ms = new HoldGroundMonsterInfo[2];
                    var m = new HoldGroundMonsterInfo();
                    m.name = "monster1";
                    m.speed_multiply = 1f;
                    var att = new GameAttribute();
                    att.Add((int)ATTRIBUTE_TYPE.HP, 3000);
                    m.attribute = att;
                    ms[0] = m;

                    m = new HoldGroundMonsterInfo();
                    m.name = "monster2";
                    // monster2 moves at half of monster1's speed multiplier and has 5000 HP
                    // against monster1's 3000.
                    m.speed_multiply = 0.5f;
                    att = new GameAttribute();
                    att.Add((int)ATTRIBUTE_TYPE.HP, 5000);
                    m.attribute = att;
                    ms[1] = m;

                    data.monsters = ms;
                    // The wave is set after SetUp has run on the component.
                    ma.SetUpWave(data);

                    // The pet gets a fresh attribute set holding only ATTACK 100, separate from
                    // the monsters' HP sets.
                    att = new GameAttribute();
                    att.Add((int)ATTRIBUTE_TYPE.ATTACK, 100);
                    ma.SetUpPet(att, "pet1");
                }
            }
            else
            {
                this.rootGameObject.transform.Find("Holdground").gameObject.SetActive(false);
            }

            if (this.testType == 2)
            {
                this.rootGameObject.transform.Find("PVP").gameObject.SetActive(true);
                //PVPFight
                var otherParent = this.rootGameObject.transform.Find("PVP/RawImage");
                if (otherParent != null)
                {
                    // A new random value is drawn on each run and passed into PVPFight.SetUp
                    // together with both roles.
                    var ran = GameUtils.RandInt(1000000);
                    var ma = otherParent.gameObject.GetComponent<PVPFight>();
                    // The two roles carry identical attributes and cards and differ only in name,
                    // dress and fashion weapon.
                    var data1 = new PVPRoleInfo();
                    data1.name = "IM_A";
                    data1.roleIndex = 1;
                    data1.dressName = "role2-sz5";
                    data1.horseDressName = "horse1";
                    data1.fashionWeaponName = "sz5_weapon";
                    data1.horseWeaponName = "horse_weapon2";
                    data1.weaponName = "role2-weapon1";
                    var dataAtt1 = new PVPAttribute();
                    dataAtt1.Set(PVP_ATTRIBUTE_TYPE.ATTACK, 16161);
                    dataAtt1.Set(PVP_ATTRIBUTE_TYPE.DEFENCE, 283);
                    dataAtt1.Set(PVP_ATTRIBUTE_TYPE.DODGE_RATE, 2000);
                    dataAtt1.Set(PVP_ATTRIBUTE_TYPE.HP, 158291);
                    dataAtt1.Set(PVP_ATTRIBUTE_TYPE.CRIT_RATE, 2000);
                    dataAtt1.Set(PVP_ATTRIBUTE_TYPE.CRIT_HURT_RATE, 20000);
                    dataAtt1.Set(PVP_ATTRIBUTE_TYPE.FIGHT_VALUE, 44444);
                    data1.attribute = dataAtt1;
                    // Adds cards with ids 50001 through 50005, five cards, looked up through
                    // Card_info.Get.
                    for (int i = 50001; i < 50006; i++)
                    {
                        data1.AddCard(Card_info.Get(i));
                    }

                    var data2 = new PVPRoleInfo();
                    data2.name = "IM_B";
                    data2.roleIndex = 1;
                    data2.dressName = "role2-sz3";
                    data2.horseDressName = "horse1";
                    data2.fashionWeaponName = "sz3_weapon";
                    data2.horseWeaponName = "horse_weapon2";
                    data2.weaponName = "role2-weapon1";
                    var dataAtt2 = new PVPAttribute();
                    dataAtt2.Set(PVP_ATTRIBUTE_TYPE.ATTACK, 16161);
                    dataAtt2.Set(PVP_ATTRIBUTE_TYPE.DEFENCE, 283);
                    dataAtt2.Set(PVP_ATTRIBUTE_TYPE.DODGE_RATE, 2000);
                    dataAtt2.Set(PVP_ATTRIBUTE_TYPE.HP, 158291);
                    dataAtt2.Set(PVP_ATTRIBUTE_TYPE.CRIT_RATE, 2000);
                    dataAtt2.Set(PVP_ATTRIBUTE_TYPE.CRIT_HURT_RATE, 20000);
                    dataAtt2.Set(PVP_ATTRIBUTE_TYPE.FIGHT_VALUE, 44444);
                    data2.attribute = dataAtt2;
                    // The second role gets the same five card ids as the first.
                    for (int i = 50001; i < 50006; i++)
                    {
                        data2.AddCard(Card_info.Get(i));
                    }
                    
                    // SetUp receives both fully built roles before StartUp is called on the same
                    // component.
                    ma.SetUp(14, this.pvp,ran, data1, data2, false);
                    ma.StartUp(false);
                }
            }
            else
            {
                this.rootGameObject.transform.Find("PVP").gameObject.SetActive(false);
            }

        }
        
        /// <summary>
        /// Runs from OnStart once the panel has started.
        /// </summary>
        private void InitGame()
        {
            Debuger.IsDebug = true;
            this.TestModelImage();
        }

    }
}

/*
 * Serializable wave data holds the stage, id, boss flag, counts and the monster list. GetAttribute
 * builds a per-monster attribute from a cached base. The base sets key 1 from FightManager's max
 * HP for this wave id. Each call clones that base and sets key 10 to the named monster's
 * fiveElement. Any exception falls back to fixed values and a log line.
 */
using System;

namespace Tornevex {
    [Serializable]
    public class LevelWave {
        public string stageName;
        public int id;
        public bool boss;
        public int max_count;
        public int kill_count;
        public LevelWaveMonster[] monsters;
        public string poolMonsters;
        [NonSerialized]
        public GameAttribute _attribute;

        public GameAttribute GetAttribute(string name) {
            try {
                GameAttribute attribute;
                // The base is built once and reused by later calls; being NonSerialized, it is not
                // saved with the wave.
                if (_attribute == null) {
                    _attribute = new GameAttribute();
                    _attribute.Set(1, Singleton<FightManager>.Instance.GetCurLevelMaxHP(id));
                }
                // Cloning keeps the per-monster key 10 out of the shared cache.
                attribute=_attribute.clone();
                attribute.Set(10, (BigInteger)monsters[GetMonsterIndex(name)].fiveElement);
                return attribute;
            }
            catch (Exception) {
                //Test Mode，怪物数据没有在关卡数据中配置
                _attribute = new GameAttribute();
                // A null or empty monsters array, or a failure in FightManager, lands here. This
                // replaces the cache, so later successful calls also start from 60.
                _attribute.Set(1, (BigInteger)60);
                GameAttribute result=_attribute.clone();
                result.Set(10, (BigInteger)5);
                Debuger.Log("Error: Get Monster Attribute in Mock mode");
                return result;
            }
        }

        private int GetMonsterIndex(string name) {
            for(int i = 0; i < monsters.Length; ++i) {
                if (monsters[i].name == name) {
                    return i;    
                }
            }
            // An unmatched name falls back to index 0 and gets the first monster's fiveElement.
            return 0;
        }
    }

    [Serializable]
    public class LevelWaveMonster {
        public string name;
        public int fiveElement;
        public float height;
    }
}

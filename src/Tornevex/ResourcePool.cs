/*
 * Hands out GameObjects, reusing pooled instances where a pool is registered and otherwise loading
 * a prefab through GameUtils.LoadObject and instantiating a fresh copy. All pools live in one
 * dictionary keyed either by the sample GameObject itself or by the string path + name. A Get or
 * Destroy call only reaches a pool if it builds the same key AddPool used. Objects go back through
 * DestroyGameObject or DestroyCoin, which return them with Set or destroy them when no pool
 * exists. ClearPool and ClearPools empty and drop pools by type or all at once.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace Tornevex
{

    /// <summary>
    /// 资源池
    /// </summary>
    public class ResourcePool : Singleton<ResourcePool>
    {

        /// <summary>
        /// GameObject 对象池
        /// </summary>
        private Dictionary<System.Object, GameObjectPool> gameObjectPools = new Dictionary<System.Object, GameObjectPool>();

        /// <summary>
        /// 指定GameObject 添加对象池
        /// </summary>
        /// <param name="vObject">样本</param>
        /// <param name="capacity">池總量</param>
        /// <param name="worldPositionStays"> 是否在World中保持不变 </param>
        public GameObjectPool AddPool(GameObject vObject,int capacity, PoolType type = PoolType.DEFAULT, bool worldPositionStays = true)
        {
            // Returns null rather than replacing an existing pool, so a second AddPool for the
            // same sample leaves the first pool and its capacity in place.
            if (vObject != null && !gameObjectPools.ContainsKey(vObject))
            {
              
                GameObjectPool pool = new GameObjectPool(vObject, capacity, worldPositionStays);
                pool.type = type;
                gameObjectPools.Add(vObject, pool);

                return pool;
            }

            return null;
        }

        /// <summary>
        /// 指定GameObject 添加对象池
        /// </summary>
        /// <param name="path">加载路径</param>
        /// <param name="name">加载的名称</param>
        /// <param name="capacity">池總量</param>
        /// <param name="worldPositionStays"> 是否在World中保持不变 </param>
        public GameObjectPool AddPool(string path, string name, int capacity, PoolType type = PoolType.DEFAULT, bool worldPositionStays = true)
        {
            // The key is the plain concatenation, so path must end with its separator to match the
            // keys built by GetMonster, GetCoin and GetGameObject. For example, "prefabs/common/"
            // + "Coin1".
            var key = path + name;
            if (path != null && !gameObjectPools.ContainsKey(key))
            {
                // The prefab is loaded once here and becomes the pool's sample.
                GameObject vObject = GameUtils.LoadObject(path,name) as GameObject;
                GameObjectPool pool = new GameObjectPool(vObject, capacity, worldPositionStays);
                pool.type = type;
                gameObjectPools.Add(key, pool);

                return pool;
            }

            return null;
        }

        public GameObject GetRole(int index,string dress,Vector3 position, Quaternion rotation)
        {
            // Role folders are numbered from 1, so index 0 loads from the role1 folder. The result
            // is never pooled.
            Object obj = GameUtils.LoadObject("prefabs/char/fight/role"+(index+1)+"/",dress);
            return Object.Instantiate(obj,position,rotation) as GameObject;
        }

        public GameObject GetWeapon(int index, string name, Vector3 position, Quaternion rotation)
        {
            var sample = GameUtils.LoadObject("prefabs/char/common/role" + (index + 1) + "/", name);

            if (sample != null)
            {
                return Object.Instantiate(sample, position, rotation) as GameObject;
            }

            return null;
        }
        
        public GameObject GetWeapon1(int index, string name, Vector3 position, Quaternion rotation)
        {
            // Same lookup as GetWeapon, but the prefab name gets a "_1" suffix, so "axe" loads
            // "axe_1".
            var sample = GameUtils.LoadObject("prefabs/char/common/role" + (index + 1) + "/", name + "_1");

            if (sample != null)
            {
                return Object.Instantiate(sample, position, rotation) as GameObject;
            }

            return null;
        }
        
        public GameObject GetHorseWeapon(string name,Vector3 position, Quaternion rotation)
        {
            var sample = GameUtils.LoadObject("prefabs/char/common/horse_weapon/", name);

            // Unity's implicit bool test on the loaded object makes the method return null when
            // nothing was loaded.
            if (sample)
            {
                return Object.Instantiate(sample, position, rotation) as GameObject;
            }

            return null;
        }
        
        public GameObject GetFashionWeapon(string name,Vector3 position, Quaternion rotation)
        {
            var sample = GameUtils.LoadObject("prefabs/char/common/fashion/", name);

            if (sample)
            {
                return Object.Instantiate(sample, position, rotation) as GameObject;
            }

            return null;
        }
        
        public GameObject GetHorse(string name,Vector3 position, Quaternion rotation)
        {
            var sample = GameUtils.LoadObject("prefabs/char/fight/horse/", name);

            if (sample)
            {
                return Object.Instantiate(sample, position, rotation) as GameObject;
            }

            return null;
        }

        public GameObject GetEffect(GameObject vObject, Vector3 position, Quaternion rotation)
        {
            // Position and rotation are applied after taking the object, so a reused pooled effect
            // is moved to the new spot.
            GameObject gameObject = GetEffect(vObject);
            if(gameObject != null)
            {
                gameObject.transform.position = position;
                gameObject.transform.rotation = rotation;
            }
            return gameObject;
        }

        public GameObject GetEffect(GameObject vObject)
        {
            // Only a pool keyed by this very sample object is used. Pools registered by path
            // string are not found here.
            if (gameObjectPools.ContainsKey(vObject))
            {
                var pool = gameObjectPools[vObject];
                return pool.Get();
            }

            // With no pool, the copy is a plain instance that no pool tracks.
            return GameObject.Instantiate(vObject);
        }

        public GameObject GetPet(string name,Vector3 position, Quaternion rotation)
        {
            // Pets are always freshly instantiated and never pooled.
            var sample = GameUtils.LoadObject("prefabs/char/fight/pet/", name);
            return Object.Instantiate(sample, position, rotation) as GameObject;
        }

        public GameObject GetCoin(Vector3 position, Quaternion rotation)
        {
            // Must equal the key AddPool("prefabs/common/", "Coin1") produces for coins to be
            // pooled.
            var key = "prefabs/common/Coin1";

            if (gameObjectPools.ContainsKey(key))
            {
                var pool = gameObjectPools[key];

                var go = pool.Get();

                go.transform.position = position;
                go.transform.rotation = rotation;

                // A pooled coin is reused, so Born is called on each one taken from the pool. The
                // fallback instance below is returned without that call.
                var coin = go.GetComponent<CoinScript>();
                coin.Born();

                return go;
            }

            var sample = GameUtils.LoadObject("prefabs/common/", "Coin1");
            return Object.Instantiate(sample, position, rotation) as GameObject;
        }

        public void DestroyCoin(GameObject gameObject)
        {
            // Pairs with GetCoin: the same key decides between returning the coin for reuse and
            // destroying it.
            var key = "prefabs/common/Coin1";

            if (gameObjectPools.ContainsKey(key))
            {
                var pool = gameObjectPools[key];

                pool.Set(gameObject);
            }
            else
            {
                GameUtils.Destroy(gameObject);
            }

        }

        public GameObject GetMonster(string name, Vector3 position, Quaternion rotation)
        {
            // Keyed as folder + name, matching AddPool("prefabs/char/fight/monster/", name).
            var key = "prefabs/char/fight/monster/" + name;

            if (gameObjectPools.ContainsKey(key))
            {
                var pool = gameObjectPools[key];

                var go = pool.Get();

                go.transform.position = position;
                go.transform.rotation = rotation;

                return go;
            }

            var sample = GameUtils.LoadObject("prefabs/char/fight/monster/", name);
            return Object.Instantiate(sample, position, rotation) as GameObject;
        }

        public GameObject GetGameObject(string path, string name, Vector3 position, Quaternion rotation)
        {
            var key = path + name;

            if (gameObjectPools.ContainsKey(key))
            {
                var pool = gameObjectPools[key];

                var go = pool.Get();

                go.transform.position = position;
                go.transform.rotation = rotation;

                return go;
            }

            var sample = GameUtils.LoadObject(path, name);
            return Object.Instantiate(sample, position, rotation) as GameObject;
        }

        public GameObject GetGameObject(string path, string name)
        {
            // Unlike the overload above, a pooled object keeps whatever position and rotation it
            // had, while a fresh copy takes the prefab's own.
            var key = path + name;

            if (gameObjectPools.ContainsKey(key))
            {
                var pool = gameObjectPools[key];
                
                var go = pool.Get();

                return go;
            }

            var sample = GameUtils.LoadObject(path, name);
            return Object.Instantiate(sample) as GameObject;
        }

        public GameObject GetGameObject(GameObject vObject, Vector3 position, Quaternion rotation)
        {
            // Looks up pools by sample object, as AddPool(GameObject, ...) registers them.
            if (gameObjectPools.ContainsKey(vObject))
            {
                var pool = gameObjectPools[vObject];

                var go = pool.Get();

                go.transform.position = position;
                go.transform.rotation = rotation;

                return go;
            }

            return Object.Instantiate(vObject, position, rotation);
        }

        /// <summary>
        /// sample must be the key the object's pool was added under, either the prefab object or
        /// the path + name string. Any other value destroys the object instead of pooling it.
        /// </summary>
        public void DestroyGameObject(object sample, GameObject gameObject)
        {
            if (gameObjectPools.ContainsKey(sample))
            {
                var pool = gameObjectPools[sample];

                pool.Set(gameObject);
            }
            else
            {
                GameUtils.Destroy(gameObject);
            }
        }

        /// <summary>
        /// 清除指定类型的池
        /// </summary>
        public void ClearPool(PoolType type)
        {
            // Keys are collected first because removing entries from a Dictionary while
            // enumerating it throws.
            var keys = new ArrayList();
            foreach (var pair in gameObjectPools)
            {
                if (pair.Value.type == type)
                {
                    keys.Add(pair.Key);
                }
            }

            foreach (var key in keys)
            {
                var pool = gameObjectPools[key];
                // Each pool clears its own objects before its entry is removed.
                pool.Clear();
                gameObjectPools.Remove(key);
            }
        }
        
        public void ClearPools()
        {
            // The loop only reads the dictionary and empties it afterwards, so every pool is
            // cleared before all entries go.
            foreach (KeyValuePair<object,GameObjectPool> pair in gameObjectPools)
            {
                pair.Value.Clear();
            }
            gameObjectPools.Clear();
        }
    }
}

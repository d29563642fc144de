/*
 * Keeps deactivated copies of one sample object on a stack, so they can be handed out and returned
 * instead of instantiated each time. All pools share one static parent, created by the first
 * constructor, which holds the idle copies. Get detaches a copy to the scene root and activates
 * it; Set reattaches it and deactivates it. Get adds a new copy when the stack runs dry.
 */
using System;
using System.Collections;
using UnityEngine;

namespace Tornevex
{
    public class GameObjectPool
    {
        private Stack pool;
        private GameObject sample;
        public PoolType type;
        static private GameObject poolParent = null;

        // 是否维持对象坐标,如果false，请注意3D设置
        private bool worldPositionStays;

        public GameObjectPool(GameObject sample, int capacity, bool worldPositionStays = true)
        {
            this.worldPositionStays = worldPositionStays;
            if (poolParent == null)
            {
                poolParent = new GameObject("pooling");
            }
            this.sample = sample;
            pool = new Stack();
            Add(capacity);
        }

        private void Add(int count = 1)
        {
            for (int i = 0; i < count; i++)
            {
                GameObject go = UnityEngine.Object.Instantiate(sample) as GameObject;
                if (poolParent != null)
                {
                    go.transform.SetParent(poolParent.transform, worldPositionStays);
                }
                go.SetActive(false);
                pool.Push(go);
            }
        }

        public GameObject Get()
        {
            GameObject go = null;
            // Entries that compare equal to null, such as copies destroyed while idle, are popped
            // and dropped until a live one turns up.
            while(pool.Count>0)
            {
                go = pool.Pop() as GameObject;
                if(go != null)
                {
                    break;
                }
            }

            if (go == null && pool.Count == 0)
            {
                Add(1);
                go = pool.Pop() as GameObject;
            }
            go.SetActive(true);
            // pool is not a real parent, so set pool to null
            go.transform.SetParent(null, worldPositionStays);

            return go;
        }

        public void Set(GameObject gameObject)
        {
            if (gameObject == null)
            {
                Debuger.Log("set null to pool.");
                return;
            }

            if (poolParent != null)
            {
                gameObject.transform.SetParent(poolParent.transform, worldPositionStays);
            }
            // Nothing checks whether the object is already in the stack, so each object should be
            // returned once; pushing it twice lets two Get calls hand out the same object.
            pool.Push(gameObject);
            gameObject.SetActive(false);

        }

        public void Clear()
        {
            while (pool.Count > 0)
            {
                GameObject go = pool.Pop() as GameObject;
                // Only idle copies are destroyed; handed-out objects are not tracked and stay in
                // the scene.
                GameUtils.Destroy(go);
            }
            sample = null;
        }
    }
}

/*
 * Provides one lazily created instance per type argument T, built with T's parameterless
 * constructor on the first read of Instance; for reference types, a lock and a second null check
 * stop concurrent first reads from each creating one.
 */
namespace Tornevex
{
    public class Singleton<T> where T : new()
    {
        private static T instance = default(T);
        private static readonly object _lock = new object();
        /// <summary>
        /// instance 在此实例化
        /// </summary>
        public static T Instance
        {
            get
            {
                if (null == instance)
                {
                    lock (_lock)
                    {
                        if (null == instance)
                        {
                            instance = new T();
                        }
                    }
                }
                return instance;
            }
            // The setter replaces the shared instance without taking the lock.
            set
            {
                instance = value;
            }
        }
    }
}

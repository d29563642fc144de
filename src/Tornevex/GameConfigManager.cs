/*
 * Keeps one GameConfigStorage per config type in a type-keyed dictionary and serves lists, maps
 * and single entries from it. A Load overload should run before lookups. The first Load for a type
 * wins, and later Loads for that type are ignored. A lookup for a type never loaded logs a warning
 * and registers an empty storage, so the warning repeats only if that entry becomes null.
 */
using System;
using System.Collections.Generic;
using System.Text;
using XLua;

namespace Tornevex
{
	[Hotfix]
	public class GameConfigManager : Singleton<GameConfigManager>
	{
		private Dictionary<Type, object> storages = new Dictionary<Type, object>();
		public bool isBinary;
		public byte[] encryptKey = Encoding.UTF8.GetBytes("ENCRYPTION_KEY_PLACEHOLDER_32CHR");

		public void Load<T>()
		{
			Type type = typeof(T);
			if (!storages.ContainsKey(type))
			{
				storages.Add(type, new GameConfigStorage<T>());
			}
		}

		public void Load<T>(string fileName, bool isBinary)
		{
			Type type = typeof(T);
			if (!storages.ContainsKey(type))
			{
				storages.Add(type, new GameConfigStorage<T>(fileName, isBinary));
			}
		}

		public void Load<T>(string fileName)
		{
			Type type = typeof(T);
			if (!storages.ContainsKey(type))
			{
				storages.Add(type, new GameConfigStorage<T>(fileName));
			}
		}

		private GameConfigStorage<T> GetStorage<T>()
		{
			Type type = typeof(T);
			if (storages.ContainsKey(type))
			{
				GameConfigStorage<T> existing = (GameConfigStorage<T>)storages[type];
				if (existing != null)
				{
					return existing;
				}
			}
			Debuger.LogWarning("cfg Error: " + type.ToString() + " not init on load");
			GameConfigStorage<T> storage = new GameConfigStorage<T>();
			storages.Add(type, storage);
			return storage;
		}

		public T[] GetConfigList<T>()
		{
			return GetStorage<T>().ConfigList;
		}

		public Dictionary<object, T> GetConfigMap<T>()
		{
			return GetStorage<T>().ConfigMap;
		}

		/// <summary>
		/// Returns default(T) when the list is null or the index is at or past its end, for example
		/// index 3 on a three-entry list.
		/// </summary>
		public T GetConfigByIndex<T>(int index)
		{
			T[] list = GetConfigList<T>();
			if (list != null && list.Length > index)
			{
				return list[index];
			}
			return default(T);
		}

		/// <summary>
		/// A null map or an absent key yields default(T).
		/// </summary>
		public T GetConfigByKey<T>(object key)
		{
			Dictionary<object, T> map = GetConfigMap<T>();
			if (map != null && map.ContainsKey(key))
			{
				return map[key];
			}
			return default(T);
		}
	}
}

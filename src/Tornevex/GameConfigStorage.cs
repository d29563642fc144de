using System;
using System.Collections.Generic;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json;
using UnityEngine;

namespace Tornevex
{
	//一张配置表：文件中的JSON行，assemble后按IDName建索引
	public class GameConfigStorage<T>
	{
		private T[] configList = new T[0];
		private Dictionary<object, T> configMap;

		public T[] ConfigList
		{
			get { return configList; }
		}

		public Dictionary<object, T> ConfigMap
		{
			get { return configMap; }
		}

		public GameConfigStorage() : this(null, Singleton<GameConfigManager>.Instance.isBinary)
		{
		}

		public GameConfigStorage(string file) : this(file, Singleton<GameConfigManager>.Instance.isBinary)
		{
		}

		public GameConfigStorage(string file, bool isBinary)
		{
			ConfigAnnotation annotation = (ConfigAnnotation)Attribute.GetCustomAttribute(typeof(T), typeof(ConfigAnnotation));
			if (string.IsNullOrEmpty(file))
			{
				file = annotation.FileName;
			}
			if (annotation.StructType == "map")
			{
				configMap = new Dictionary<object, T>();
			}

			int split = file.LastIndexOf('/') + 1;
			TextAsset asset = GameUtils.LoadObject(file.Substring(0, split), file.Substring(split)) as TextAsset;
			if (asset == null)
			{
				Debuger.LogError("cfg Error: " + file + " not found for " + typeof(T).ToString());
				return;
			}
			string json = isBinary ? Decrypt(asset.bytes) : asset.text;
			configList = JsonConvert.DeserializeObject<T[]>(json) ?? new T[0];

			for (int i = 0; i < configList.Length; i++)
			{
				GameConfigBase config = configList[i] as GameConfigBase;
				if (config != null && !config.assemble())
				{
					Debuger.LogWarning("cfg Error: " + file + " row " + i + " not assembled");
				}
			}

			if (configMap != null)
			{
				FieldInfo field = typeof(T).GetField(annotation.IDName);
				foreach (T config in configList)
				{
					configMap[field.GetValue(config)] = config;
				}
			}
		}

		//二进制表：用GameConfigManager的密钥AES解密出JSON
		private static string Decrypt(byte[] data)
		{
			using (Aes aes = Aes.Create())
			{
				aes.Key = Singleton<GameConfigManager>.Instance.encryptKey;
				return Encoding.UTF8.GetString(aes.DecryptEcb(data, PaddingMode.PKCS7));
			}
		}
	}
}

/*
 * Serializable shapes for the remote update JSON, parsed with JsonUtility: config entries,
 * locations and a device whitelist. The lookups here are what AssetManager uses to choose its
 * location and entry.
 */
using UnityEngine;
using System;
using Newtonsoft.Json;

namespace Tornevex
{
    [Serializable]
    public class UpdateConfigs
    {
        public UpdateConfig[] configs;
        public UpdateConfigLocation[] locations;
        public string[] whiteList;

        /// <summary>
        /// Exact match of a device id against whiteList. Returns false when the list is absent.
        /// </summary>
        public bool Contains(string white)
        {
            if (whiteList == null)
            {
                return false;
            }
            foreach (string device in whiteList)
            {
                if (device.Equals(white))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Returns the location whose name equals the argument, else the first location. It returns
        /// null only when there are no locations.
        /// </summary>
        public UpdateConfigLocation GetLocationByName(string name)
        {
            if (locations != null && locations.Length > 0)
            {
                for (int i = 0; i < locations.Length; i++)
                {
                    if (locations[i].name == name)
                    {
                        return locations[i];
                    }
                }
                return locations[0];
            }
            return null;
        }

        /// <summary>
        /// Lowercases the country and returns the first location whose Contains accepts it, else
        /// the first location. It returns null only when there are no locations.
        /// </summary>
        public UpdateConfigLocation GetLocationByCountry(string country)
        {
            if (locations != null && locations.Length > 0)
            {
                country = country.ToLower();
                for (int i = 0; i < locations.Length; i++)
                {
                    if (locations[i].Contains(country))
                    {
                        return locations[i];
                    }
                }
                return locations[0];
            }
            return null;
        }

        /// <summary>
        /// Returns the first entry with exactly this name, or null. Duplicates after the first are
        /// never reached.
        /// </summary>
        public UpdateConfig GetConfig(string name)
        {
            if (configs != null && configs.Length > 0)
            {
                foreach (UpdateConfig config in configs)
                {
                    if (config.name == name)
                    {
                        return config;
                    }
                }
            }
            return null;
        }
    }

    [Serializable]
    public class UpdateConfig
    {
        public string name;
        public string resourceUrl;
        /// <summary>
        /// Compared with the resourceVer stored in PlayerPrefs. A higher remote value triggers a
        /// download.
        /// </summary>
        public int resourceVer;
        /// <summary>
        /// App versions below this must install a new package from updateUrl.
        /// </summary>
        public int minVerion;
        /// <summary>
        /// From this app version up, the entry named shName replaces this one.
        /// </summary>
        public int shVersion;
        public string shName;

        public string gatewayUrl;
        public bool ipv6;

        public string updateUrl;
        public string reviewPostUrl;
        public string sharePostUrl;
        public string noticeUrl;
        public string faqUrl;
        public string lorvotoUrl;
        /// <summary>
        /// Archives smaller than this many bytes download without a tip.
        /// </summary>
        public int silentBytes;
        public bool exceptionQuit;

        public bool slientReport;
        public bool fiveStarOpen;

        public bool changeLocation;

        public string admob_appid;
        public bool admob_enable;
        public bool admob_test;
        public string admob_rwd_1001;
        public string admob_rwd_1002;
    }
}

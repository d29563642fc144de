/*
 * Exposes loading_tip_info rows keyed by id. Get fetches one row by key, and GetAll returns the
 * manager's whole dictionary of rows keyed as object.
 */
namespace Tornevex
{
    using System;
    using System.Collections.Generic;

    [Serializable, ConfigAnnotation(FileName="dbc/loading_tip_info", StructType="map", IDName="id")]
    public class LoadingTip_info : GameConfigBase
    {
        public int id;

        public static LoadingTip_info Get(object id)
        {
            return Singleton<GameConfigManager>.Instance.GetConfigByKey<LoadingTip_info>(id);
        }

        public static Dictionary<object, LoadingTip_info> GetAll()
        {
            return Singleton<GameConfigManager>.Instance.GetConfigMap<LoadingTip_info>();
        }
    }
}

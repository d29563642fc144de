/*
 * Config row for an attendant (value, type, model and icon) fetched by id through
 * GameConfigManager.
 */
using System;
namespace Tornevex
{
    [Serializable]
    [ConfigAnnotation(FileName = "dbc/attendant_info", StructType = "map", IDName = "id")]
    public class Attendant_info : GameConfigBase
    {
        #region 变量
        public int id;
        public int add_value;
        public int type;
        public string m3d;
        public string icon;
        #endregion

        public static Attendant_info Get(int id)
        {
            return GameConfigManager.Instance.GetConfigByKey<Attendant_info>(id);
        }
        /// <summary>
        /// Takes the id of the entry at index 0 of the loaded Attendant_info config, so which row
        /// counts as first depends on the manager's ordering.
        /// </summary>
        public static int GetFirstId()
        {
            return GameConfigManager.Instance.GetConfigByIndex<Attendant_info>(0).id;
        }

        public override bool assemble()
        {
            return true;
        }

    }

}

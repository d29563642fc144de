/*
 * Config row for an achievement, looked up by id through GameConfigManager; assemble parses
 * item_info into one ItemDetailInfo and copies type into the encrypted t_type field.
 */
using System;
namespace Tornevex
{
    [Serializable]
    [ConfigAnnotation(FileName = "dbc/achievement_info", StructType = "map", IDName = "id")]
    public class Achievement_info : GameConfigBase
    {
        #region 变量
        public int id;
        public int type;
        private EncryptInt t_type;

        public int index;
        public string icon;
        public string target;
        public string item_info;
        [NonSerialized] public ItemDetailInfo item;
        #endregion

        public static Achievement_info Get(int id)
        {
            return GameConfigManager.Instance.GetConfigByKey<Achievement_info>(id);
        }

        /// <summary>
        /// Both derived fields are filled only here, so item and t_type stay unset until assemble
        /// runs.
        /// </summary>
        public override bool assemble()
        {
            item = ItemUtils.GetItemDetailInfo(item_info);
            this.t_type = type;
            return true;
        }
    }
}

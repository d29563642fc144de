/*
 * Config row keyed by id holding a lang string and a familiar_id, fetched through
 * GameConfigManager; assemble derives nothing and just reports success.
 */
using System;
namespace Tornevex
{
    [Serializable]
    [ConfigAnnotation(FileName = "dbc/attendant_lang_info", StructType = "map", IDName = "id")]
    public class AttendantLang_info : GameConfigBase
    {
        #region 变量
        public int id;
        public string lang;
        public int familiar_id;
        #endregion

        public static AttendantLang_info Get(int id)
        {
            return GameConfigManager.Instance.GetConfigByKey<AttendantLang_info>(id);
        }
        public override bool assemble()
        {
            return true;
        }
    }

}
